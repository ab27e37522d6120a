/*
 * Turns ad loads from a MoPub adaptor into asynchronous funcs that finish with a playable video
 * clip or an exception. Each request method builds a func whose constructor subscribes to the
 * adaptor's load events and immediately asks the adaptor to load, so the work starts on
 * construction. The first matching load or failure event unsubscribes both handlers and finishes
 * the func; cancelling an unfinished func does the same with an OperationCanceledException. The
 * adaptor and coroutine starter are handed on to the resulting clip.
 */
using System;
using UnityEngine;
using Zenmetor.AOps;
using Zenmetor.AOps.OperationBase;
using Zenmetor.UnityAOps.Coroutines;

namespace Zenmetor.VideoService
{
	public class MoPubVideoService : IVideoService
	{
		private IVideoServiceMoPubAdaptor _moPubAdaptor;
		private ICoroutineStarter _coroutineStarter;

		public MoPubVideoService (IVideoServiceMoPubAdaptor moPubAdaptor, ICoroutineStarter coroutineStarter)
		{
			_moPubAdaptor = moPubAdaptor;
			_coroutineStarter = coroutineStarter;
		}

		public IFunc<IVideoClip> RequestNonRewarded ()
		{
			return new RequestNonRewardedFunc (_moPubAdaptor, _coroutineStarter);
		}

		public IFunc<IVideoClip> RequestRewarded (string currency)
		{
			return new RequestRewardedFunc (_moPubAdaptor, currency, _coroutineStarter);
		}
		
		/// <summary>
		/// Passes the interstitial ad unit id straight to the adaptor; the dummy adaptor ignores
		/// it.
		/// </summary>
		public void testUpdateAdID(string interstitialAdUnitId)
		{
			_moPubAdaptor.testUpdateAdID ( interstitialAdUnitId );
		}

		public void testUpdateRewardAdID(string rewardAdUnitId)
		{
			_moPubAdaptor.testUpdateRewardAdID ( rewardAdUnitId );
		}

		private class RequestNonRewardedFunc : FuncBase<IVideoClip>
		{
			private IVideoServiceMoPubAdaptor _moPubAdaptor;
			private ICoroutineStarter _coroutineStarter;

			public RequestNonRewardedFunc (IVideoServiceMoPubAdaptor moPubAdaptor, ICoroutineStarter coroutineStarter)
			{
				_moPubAdaptor = moPubAdaptor;
				_coroutineStarter = coroutineStarter;
				// Handlers are attached before the request because the dummy adaptor reads its
				// event delegates when the request starts, so a handler added afterwards would
				// miss the result.
				_moPubAdaptor.onInterstitialLoadedEvent += InterstitialDidLoadHandler;
				_moPubAdaptor.onInterstitialFailedEvent += InterstitialDidFailToLoadHandler;
				_moPubAdaptor.requestInterstitialAd ();
			}

			private void InterstitialDidLoadHandler (string adUnitId)
			{
				// Unsubscribing first stops this func from reacting to later loads started by
				// other requests.
				FinishRequest ();
				FinishWithResult (new MoPubInterstitialVideoClip (_moPubAdaptor, _coroutineStarter));
			}

			private void InterstitialDidFailToLoadHandler (string errMessage)
			{
				FinishRequest ();
				// The adaptor's error message is dropped, so callers only see a generic exception.
				FinishWithException (new Exception ("Failed to load interstitial"));
			}

			private void FinishRequest ()
			{
				_moPubAdaptor.onInterstitialLoadedEvent -= InterstitialDidLoadHandler;
				_moPubAdaptor.onInterstitialFailedEvent -= InterstitialDidFailToLoadHandler;
			}

			protected override void CancelImplementation ()
			{
				// Only an unfinished request is cancelled; a finished one keeps its result or
				// exception.
				if(!isFinished)
				{
					FinishRequest ();
					FinishWithException (new OperationCanceledException("RequestNonRewardedFunc can not be cancelled"));
				}
			}
		}

		private class RequestRewardedFunc : FuncBase<IVideoClip>
		{
			private IVideoServiceMoPubAdaptor _moPubAdaptor;
			private string _currency;
			private ICoroutineStarter _coroutineStarter;

			public RequestRewardedFunc (IVideoServiceMoPubAdaptor moPubAdaptor, string currency, ICoroutineStarter coroutineStarter)
			{
				_moPubAdaptor = moPubAdaptor;
				_currency = currency;
				_coroutineStarter = coroutineStarter;
				// All pending rewarded funcs share these adaptor events: a load finishes those whose
				// currency maps to the loaded ad unit, a fail finishes every one of them.
				_moPubAdaptor.onRewardedVideoLoadedEvent += RewardedVideoLoadedHandler;
				_moPubAdaptor.onRewardedVideoFailedEvent += RewardedVideoFailedToLoadHandler;
				_moPubAdaptor.requestRewardedVideo (currency);
			}

			private void RewardedVideoLoadedHandler (string adUnitId)
			{
				// Ignores loads for other currencies' ad units; with the dummy adaptor the
				// reported id and the mapped id are both empty strings, so every load matches.
				if (adUnitId != _moPubAdaptor.getAdUnitForCurrency (_currency))
					return;
				FinishRequest ();
				FinishWithResult (new MoPubRewardedVideoClip (_moPubAdaptor, _currency, _coroutineStarter));
			}

			private void RewardedVideoFailedToLoadHandler (string errMessage)
			{
				FinishRequest ();
				FinishWithException (new Exception ("Failed to load rewarded video"));
			}

			private void FinishRequest ()
			{
				_moPubAdaptor.onRewardedVideoLoadedEvent -= RewardedVideoLoadedHandler;
				_moPubAdaptor.onRewardedVideoFailedEvent -= RewardedVideoFailedToLoadHandler;
			}

			protected override void CancelImplementation ()
			{
				if(!isFinished)
				{
					FinishRequest ();
					FinishWithException (new OperationCanceledException("RequestRewardedFunc can not be cancelled"));
				}
			}
		}
	}
}
