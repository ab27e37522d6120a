/*
 * Shows or hides an input blocker panel and keeps a static count of active blocks, shared across
 * all instances. Blocking always pauses the reward manager's auto-trigger. Unblocking resumes it
 * only when the count drops below one, so overlapping blockers keep rewards paused until the last
 * one lifts.
 */
using UnityEngine;

using pellaNo;
using pellaNo.Manager;

public class StarInputBlocker : MonoBehaviour {

	
	public GameObject inputBlockerPanel;
	
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Not clamped: an extra EnableBackgroundInput drives it below zero, and calls made without a
	/// panel leave it unchanged.
	/// </summary>
	private static int numBlocking = 0; 

	public void EnableBackgroundInput() {
		if (inputBlockerPanel != null) {
            inputBlockerPanel.SetActive(false);
            --numBlocking;
			if(gtRewardManager.Exists() && numBlocking < 1)
			{
				gtRewardManager.Instance.PauseRewardAutotrigger(false);
			}
        } else {
            gtLogger.d("No input blocker, must be disabling something and not enabling anything.");
        }
	}
	
	public void DisableBackgroundInput() {
        if (inputBlockerPanel != null) {
            inputBlockerPanel.SetActive(true);
            ++numBlocking;
			if(gtRewardManager.Exists() )
			{
				gtRewardManager.Instance.PauseRewardAutotrigger(true);
			}
        } else {
            gtLogger.d("No input blocker, must be disabling something and not enabling anything.");   
        }
	}
}
