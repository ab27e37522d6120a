/*
 * Each clip listens for the adaptor's expiry from the moment it is built. The first expiry
 * unsubscribes the clip, sets isExpired and raises expired, so this happens once. Each Show call
 * makes a new ShowFunc, which waits for the adaptor's dismissal and then finishes with true. The
 * coroutine starter argument is not kept.
 */
using System;
using Zenmetor.AOps;
using Zenmetor.AOps.OperationBase;
using Zenmetor.UnityAOps.Coroutines;

namespace Zenmetor.VideoService
{
	/// <summary>
	/// A loaded interstitial. Show plays it through the adaptor and finishes once it is dismissed;
	/// the adaptor's expiry marks it expired.
	/// </summary>
	public class MoPubInterstitialVideoClip : IVideoClip
	{
		private IVideoServiceMoPubAdaptor _moPubAdaptor;
		private bool _isExpired;

		public event Action expired;

		public MoPubInterstitialVideoClip (IVideoServiceMoPubAdaptor moPubAdaptor, ICoroutineStarter coroutineStarter)
		{
			_moPubAdaptor = moPubAdaptor;
			_moPubAdaptor.onInterstitialExpiredEvent += InterstitialExpiredHandler;
		}

		public bool isExpired
		{
			get { return _isExpired; }
		}

		public IOperation Show ()
		{
			return new ShowFunc (_moPubAdaptor);
		}

		private void InterstitialExpiredHandler (string adUnitId)
		{
			_moPubAdaptor.onInterstitialExpiredEvent -= InterstitialExpiredHandler;
			_isExpired = true;
			if (expired != null) {
				expired ();
			}
		}

		private class ShowFunc : FuncBase<bool>
		{
			private IVideoServiceMoPubAdaptor _moPubAdaptor;

			public ShowFunc (IVideoServiceMoPubAdaptor moPubAdaptor)
			{
				_moPubAdaptor = moPubAdaptor;
				// The handler is subscribed before showInterstitialAd is called, so a dismissal
				// raised during that call still reaches it.
				_moPubAdaptor.onInterstitialDismissedEvent += InterstitialDismissedHandler;
				_moPubAdaptor.showInterstitialAd ();
			}

			private void InterstitialDismissedHandler (string adUnitId)
			{
				_moPubAdaptor.onInterstitialDismissedEvent -= InterstitialDismissedHandler;
				FinishWithResult (true);
			}

			protected override void CancelImplementation ()
			{
				// Once a dismissal has finished the operation, cancelling changes nothing and the
				// result stays true.
				if (!isFinished) {
					_moPubAdaptor.onInterstitialDismissedEvent -= InterstitialDismissedHandler;
					FinishWithException (new OperationCanceledException ("The interstitial was not waited for"));
				}
			}
		}
	}
}
