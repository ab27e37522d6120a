/*
 * This is the rewarded counterpart of the interstitial clip. The first expiry from the adaptor
 * unsubscribes the clip, sets isExpired and raises expired. Each Show call makes a new ShowFunc
 * bound to the clip's currency, which waits for either a close or a play failure, whichever comes
 * first. The coroutine starter argument is not kept.
 */
using System;
using Zenmetor.AOps;
using Zenmetor.AOps.OperationBase;
using Zenmetor.UnityAOps.Coroutines;

namespace Zenmetor.VideoService
{
	/// <summary>
	/// A loaded reward video for one currency. Show plays it through the adaptor and finishes once
	/// it is closed, or with an exception when it fails to play; the adaptor's expiry marks it
	/// expired.
	/// </summary>
	public class MoPubRewardedVideoClip : IVideoClip
	{
		private IVideoServiceMoPubAdaptor _moPubAdaptor;
		private string _currency;
		private bool _isExpired;

		public event Action expired;

		public MoPubRewardedVideoClip (IVideoServiceMoPubAdaptor moPubAdaptor, string currency, ICoroutineStarter coroutineStarter)
		{
			_moPubAdaptor = moPubAdaptor;
			_currency = currency;
			_moPubAdaptor.onRewardedVideoExpiredEvent += RewardedVideoExpiredHandler;
		}

		public bool isExpired
		{
			get { return _isExpired; }
		}

		public IOperation Show ()
		{
			return new ShowFunc (_moPubAdaptor, _currency);
		}

		private void RewardedVideoExpiredHandler (string adUnitId)
		{
			_moPubAdaptor.onRewardedVideoExpiredEvent -= RewardedVideoExpiredHandler;
			_isExpired = true;
			if (expired != null) {
				expired ();
			}
		}

		private class ShowFunc : FuncBase<bool>
		{
			private IVideoServiceMoPubAdaptor _moPubAdaptor;

			public ShowFunc (IVideoServiceMoPubAdaptor moPubAdaptor, string currency)
			{
				_moPubAdaptor = moPubAdaptor;
				_moPubAdaptor.onRewardedVideoClosedEvent += RewardedVideoClosedHandler;
				_moPubAdaptor.onRewardedVideoFailedToPlayEvent += RewardedVideoFailedToPlayHandler;
				// Against VideoServiceMoPubAdaptor this call answers with a failure to play on the
				// next frame, so the operation ends with the exception rather than true.
				_moPubAdaptor.showRewardedVideo (currency);
			}

			private void RewardedVideoClosedHandler (string adUnitId)
			{
				// Both handlers are dropped first, so a later close or failure from the adaptor
				// cannot finish this operation again.
				FinishShow ();
				FinishWithResult (true);
			}

			private void RewardedVideoFailedToPlayHandler (string errMessage)
			{
				FinishShow ();
				// The adaptor's error message is not carried into the exception.
				FinishWithException (new Exception ("Failed to play rewarded video"));
			}

			private void FinishShow ()
			{
				_moPubAdaptor.onRewardedVideoClosedEvent -= RewardedVideoClosedHandler;
				_moPubAdaptor.onRewardedVideoFailedToPlayEvent -= RewardedVideoFailedToPlayHandler;
			}

			protected override void CancelImplementation ()
			{
				if (!isFinished) {
					FinishShow ();
					FinishWithException (new OperationCanceledException ("The reward video was not waited for"));
				}
			}
		}
	}
}
