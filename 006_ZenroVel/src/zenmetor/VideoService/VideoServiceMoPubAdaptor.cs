using System;
using System.Collections;
using Zenmetor.UnityAOps.Coroutines;

namespace Zenmetor.VideoService
{
	/// <summary>
	/// Stands in for the adaptor over the MoPub ad plug-in, which is not in the repo. No ad network
	/// is reached from this machine: every ad request fails on the next frame, as the plug-in reports
	/// a request that no network fills, and an ad asked to show fails to play. Nothing is loaded, so
	/// nothing ever expires or is dismissed.
	/// </summary>
	public class VideoServiceMoPubAdaptor : IVideoServiceMoPubAdaptor
	{
		private ICoroutineStarter _coroutineStarter;
		private string _interstitialAdUnitId;
		private string _rewardAdUnitId;

		public VideoServiceMoPubAdaptor (ICoroutineStarter coroutineStarter, string interstitialAdUnitId, string rewardAdUnitId)
		{
			_coroutineStarter = coroutineStarter;
			_interstitialAdUnitId = interstitialAdUnitId;
			_rewardAdUnitId = rewardAdUnitId;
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
			_coroutineStarter.StartCoroutine (NextFrame (() => onInterstitialFailedEvent, "No ad network for " + _interstitialAdUnitId));
		}

		public void showInterstitialAd ()
		{
		}

		public void requestRewardedVideo (string currency)
		{
			_coroutineStarter.StartCoroutine (NextFrame (() => onRewardedVideoFailedEvent, "No ad network for " + getAdUnitForCurrency (currency)));
		}

		public void showRewardedVideo (string currency)
		{
			_coroutineStarter.StartCoroutine (NextFrame (() => onRewardedVideoFailedToPlayEvent, "No video loaded for " + getAdUnitForCurrency (currency)));
		}

		/// <summary>
		/// One reward ad unit serves every currency.
		/// </summary>
		public string getAdUnitForCurrency (string currency)
		{
			return _rewardAdUnitId;
		}

		public void testUpdateAdID (string interstitialAdUnitId)
		{
			_interstitialAdUnitId = interstitialAdUnitId;
		}

		public void testUpdateRewardAdID (string rewardAdUnitId)
		{
			_rewardAdUnitId = rewardAdUnitId;
		}

		/// <summary>
		/// The handlers are read when the answer comes, so those added after the request hear it.
		/// </summary>
		private IEnumerator NextFrame (Func<Action<string>> handlers, string message)
		{
			yield return null;
			Action<string> handler = handlers ();
			if (handler != null) {
				handler (message);
			}
		}
	}
}
