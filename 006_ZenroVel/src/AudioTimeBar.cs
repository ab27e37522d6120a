/*
 * Each frame, scales a bar's width to how far the AudioSource has played, e.g. a 400-wide
 * background at 30 s of a 120 s clip gives 100.
 */
using UnityEngine;

public class AudioTimeBar : MonoBehaviour {
    public RectTransform barBG;
    public RectTransform timeBar;
    public AudioSource player;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (player.clip != null)
        {
            timeBar.sizeDelta = new Vector2(barBG.sizeDelta.x * (player.time / player.clip.length), timeBar.sizeDelta.y);
        }
	}

    public void ResetPosition()
    {
        timeBar.sizeDelta = new Vector2(0, timeBar.sizeDelta.y);
    }
}
