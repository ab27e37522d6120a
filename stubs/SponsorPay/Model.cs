// Stands in for the SponsorPay SDK's reply classes that 006's SponsorPay/Delegates.cs names. No
// SponsorPay offer is requested here, so none of them is ever made.

namespace SponsorPay
{
    public class SuccessfulCurrencyResponse
    {
    }

    public class RequestError
    {
    }
}
