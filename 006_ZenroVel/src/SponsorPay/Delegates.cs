/*
 * Declares callback shapes for interstitial, offer-wall, brand-engage and currency results. Most
 * report with a bool or a message string. The coin-delta handler carries a double amount and a
 * transaction id string, while the successful-currency handler and ErrorHandler receive typed
 * response and error objects. NativeExceptionHandler passes only a message.
 */
using System.Collections.Generic; // Due to SponsorPay.SPCallback

namespace SponsorPay
{
    public delegate void InterstitialRequestResponseReceivedHandler( bool offersAvailable );
    public delegate void InterstitialRequestErrorReceivedHandler( string message );
    public delegate void InterstitialStatusCloseHandler( string closeReason );
    public delegate void InterstitialStatusErrorHandler( string message );
    public delegate void OfferWallResultHandler( string message );
    public delegate void BrandEngageRequestResponseReceivedHandler( bool offersAvailable );
    public delegate void BrandEngageRequestErrorReceivedHandler( string message );
    public delegate void BrandEngageResultHandler( string message );
    public delegate void DeltaOfCoinsResponseReceivedHandler( double deltaOfCoins, string transactionId );
    public delegate void SuccessfulCurrencyResponseReceivedHandler( SuccessfulCurrencyResponse response );

    public delegate void ErrorHandler( RequestError error );

    public delegate void NativeExceptionHandler( string message );
}
