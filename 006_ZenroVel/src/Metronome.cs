/*
 * Plays the AudioSource once per beat at BPM through a coroutine, pitching the first beat of each
 * bar higher. Play starts the coroutine only when one is not already running, and Stop ends it.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class Metronome : MonoBehaviour
{
	AudioSource player;
	/// <summary>
	/// Read on every beat, so a BPM change takes effect from the next wait; 120 BPM gives 0.5 s.
	/// </summary>
	float delay_seconds{get { return 60f/BPM;}}
	bool isPlaying = false;
	public int timeSignature = 4;
	public int BPM = 60;

    void Start()
    {
		player = GetComponent<AudioSource>();
    }

    void Update()
    {
    }

	public void Play()
	{
		if(isPlaying)
			return;

		isPlaying = true;
		StartCoroutine(tickMetronome());
	}

	public void Stop()
	{
		isPlaying = false;
		StopAllCoroutines();
	}

	public IEnumerator tickMetronome()
	{
		int counter = 0;

		// loop forever
        while (true)
        {
			// With timeSignature 4, the pitches run 1.5, 1, 1, 1, then repeat.
			player.pitch = counter == 0 ? 1.5f : 1f;
			player.Play();
			++counter;
			if(counter >= timeSignature)
			{
				counter = 0;
			}
            yield return new WaitForSeconds(delay_seconds);
        }
	}

}
