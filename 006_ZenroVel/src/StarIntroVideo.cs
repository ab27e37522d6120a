/*
 * Plays intro videos from a feed held as three parallel variable-table lists (name, date, URL) and
 * records each played video by setting a variable of its name to 1. PlayIntroVideo, run as a
 * coroutine during scene loading, picks the first unseen released video, plays it, then advances
 * the load stage; it also advances the stage when there is nothing to play. ReplayLastIntroVideo
 * replays the newest watched video in the leading run of watched entries.
 */
using System.Collections;
using UnityEngine;
using pellaNo;
using pellaNo.Objects;
using ZenroVel.Scripting.Actions;

public class StarIntroVideo : MonoBehaviour 
{
	public class IntroVideoObject
	{
		public string videoName = string.Empty;
		public string videoUrl = string.Empty;
	}

	public static IEnumerator PlayIntroVideo()
	{
		IntroVideoObject video = GetCurrentVideo();
		if(video == null)
		{
			StarProjectLoadScene.NextLoadStage();
			yield break;
		}

		// A URL containing "NONE", or an empty one, plays the video by name alone.
		if(video.videoUrl.Contains("NONE") || string.IsNullOrEmpty(video.videoUrl))
		{
			yield return StarGameManager.Instance.StartCoroutine(StarVideoTools.PlayVideo(video.videoName, string.Empty));
		}
		else
		{
			yield return StarGameManager.Instance.StartCoroutine(StarVideoTools.PlayVideo(video.videoName, video.videoUrl));
		}

		gtVariableTable.SetValue(video.videoName,1);
		StarProjectLoadScene.NextLoadStage();
	}

	public static IEnumerator ReplayLastIntroVideo()
	{
		string videoName = GetLastVideo();
		if(videoName == string.Empty)
		{
			gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(string.Empty,
				"Sorry, no videos were found.");
			yield break;
		}
		
		StarGameManager.Instance.StartCoroutine(StarVideoTools.PlayVideo(videoName, string.Empty));
	}

	private static IntroVideoObject GetCurrentVideo()
	{
		IntroVideoObject bestVideo = new IntroVideoObject();
		
		string videoName = string.Empty;
		string videoDate = string.Empty;
		string videoUrl = string.Empty;

		int listSize = gtVariableTable.ListManager.GetListSize("video_feed:video_name");
		for(int i=0; i<listSize;i++)
		{
			videoName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("video_feed:video_name"),i);
			videoDate = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("video_feed:video_date"),i);
			videoUrl = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("video_feed:video_url"),i);

			//Have we seen the video?
			if(gtVariableTable.GetValue(videoName.ToLower()) == 1)
			{
				videoName = string.Empty; //We have so skip it.
				continue;
			}

			// The scan stops at the first unseen entry: if its date is still in the future nothing
			// is returned, so later entries are never reached. For [A seen, B not yet out, C] the
			// result is null.
			if(!string.IsNullOrEmpty(videoDate))
			{
				//Do not display the videos that are not yet out.
				if( gtHelpers.IsPastStringDate(videoDate) == false)
				{
					break;
				}
			}

			bestVideo.videoName = videoName;
			bestVideo.videoUrl = videoUrl;
			break;
		}
		
		if(bestVideo.videoName == string.Empty)
		{
			return null;
		}
		
		return bestVideo;
	}

	private static string GetLastVideo()
	{
		string videoName = string.Empty;
		
		int listSize = gtVariableTable.ListManager.GetListSize("video_feed:video_name");
		//Go through the list until we find a video
		//we have not seen and return the one before it
		for(int i=0; i<listSize;i++)
		{
			string tempVideoName = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("video_feed:video_name"), i);

			//Have we seen the video?
			if(gtVariableTable.GetValue(tempVideoName.ToLower()) == 1)
			{
				videoName = tempVideoName;
				continue;
			}

			// For [A seen, B seen, C unseen] the loop stops at C and returns B; if the first entry
			// is unseen the result is an empty string.
			break;
		}
		
		return videoName;
	}
}
