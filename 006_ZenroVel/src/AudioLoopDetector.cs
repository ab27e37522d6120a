/*
 * Watches a looping AudioSource on each physics step. It raises PreAudioLoop once playback comes
 * within two fixed steps of the clip end, and PostAudioLoop once time has wrapped back under that
 * window; justLooped lets each event fire only once per loop.
 */
using UnityEngine;

public class AudioLoopDetector : MonoBehaviour {

	public pellaNo.gtEventHandler eventHandler = new pellaNo.gtEventHandler();

	public AudioSource loopingPlayback;
	bool justLooped;
	float twoXfixedtime;
	
	// Use this for initialization
	void Start () {
		justLooped = false;
		// Computed once here, so later changes to fixedDeltaTime do not reach it; at 0.02 s the
		// window is 0.04 s.
		twoXfixedtime = Time.fixedDeltaTime*2;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(loopingPlayback.isPlaying)
		{
			if(justLooped && loopingPlayback.time < twoXfixedtime)
			{
				justLooped = false;
				eventHandler.RaiseEvent(pellaNo.EAudioLoopEvent.PostAudioLoop);
			}
			else if(loopingPlayback.time < Time.fixedDeltaTime)
			{
				justLooped = false;
			}

			if(!justLooped && loopingPlayback.time + twoXfixedtime >= loopingPlayback.clip.length)
			{
				justLooped = true;
				eventHandler.RaiseEvent(pellaNo.EAudioLoopEvent.PreAudioLoop);
			}
		}
		else
		{
			justLooped = false;
		}
	}
}
