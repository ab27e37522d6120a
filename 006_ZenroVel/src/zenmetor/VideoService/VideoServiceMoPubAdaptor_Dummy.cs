/*
 * Stands in for a real MoPub adaptor by simulating each ad call with a coroutine that waits
 * PROCESS_TIME seconds and then raises one adaptor event with an empty string. Loads and rewarded
 * playback succeed or fail at random, while showing an interstitial always ends with its dismissed
 * event. The expired events are declared but not raised by this class.
 */
using System;
using UnityEngine;
using System.Collections;
using Zenmetor.UnityAOps.Coroutines;

namespace Zenmetor.VideoService
{
	public class VideoServiceMoPubAdaptor_Dummy : IVideoServiceMoPubAdaptor
	{
		private ICoroutineStarter _coroutineStarter;
		/// <summary>
		/// Delay in seconds before each simulated outcome.
		/// </summary>
		private float PROCESS_TIME = 1f;


		public VideoServiceMoPubAdaptor_Dummy (ICoroutineStarter coroutineStarter)
		{
			_coroutineStarter = coroutineStarter;
		}

		public event Action<string> onInterstitialDismissedEvent;
		public event Action<string> onInterstitialLoadedEvent;
		public event Action<string> onInterstitialFailedEvent;
		public event Action<string> onInterstitialExpiredEvent;

		public event Action<string> onRewardedVideoLoadedEvent;
		public event Action<string> onRewardedVideoFailedEvent;
		public event Action<string> onRewardedVideoClosedEvent;
		public event Action<string> onRewardedVideoFailedToPlayEvent;
		public event Action<string> onRewardedVideoExpiredEvent;

		public void requestInterstitialAd ()
		{
			// The event delegates are passed by value, so only handlers subscribed before this
			// call receive the outcome.
			_coroutineStarter.StartCoroutine (UnstableProcessEmulationCoroutine (onInterstitialLoadedEvent, onInterstitialFailedEvent));
		}

		public void showInterstitialAd ()
		{
			_coroutineStarter.StartCoroutine (ProcessEmulationCoroutine (onInterstitialDismissedEvent));
		}

		public void requestRewardedVideo (string currency)
		{
			_coroutineStarter.StartCoroutine (UnstableProcessEmulationCoroutine (onRewardedVideoLoadedEvent, onRewardedVideoFailedEvent));
		}

		public void showRewardedVideo (string currency)
		{
			_coroutineStarter.StartCoroutine (UnstableProcessEmulationCoroutine (onRewardedVideoClosedEvent, onRewardedVideoFailedToPlayEvent));
		}

		public string getAdUnitForCurrency (string currency)
		{
			// Always empty, matching the empty ad unit id that the simulated load reports.
			return String.Empty;
		}

		// No-op for Dummy Adaptor
		public void testUpdateAdID(string interstitialAdUnitId)
		{
		}
		
		// No-op for Dummy Adaptor
		public void testUpdateRewardAdID(string rewardAdUnitId)
		{
		}
		
		private IEnumerator UnstableProcessEmulationCoroutine (Action<string> success, Action<string> fail)
		{
			yield return new WaitForSeconds (PROCESS_TIME);
			var gen = new System.Random ();
			// Next(100) gives 0 to 99, so values 0 to 49 succeed: a 50 percent chance.
			if (gen.Next (100) < 50) {
				// The null checks cover events that had no subscribers when the request started.
				if (success != null) {
					success (String.Empty);
				}
			} else {
				if (fail != null) {
					fail (String.Empty);
				}
			}
		}

		private IEnumerator ProcessEmulationCoroutine (Action<string> onFinish)
		{
			yield return new WaitForSeconds (PROCESS_TIME);
			if (onFinish != null) {
				onFinish (String.Empty);
			}
		}
	}
}
