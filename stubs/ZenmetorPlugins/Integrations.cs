// Stands in for the glue between plug-ins (PlayHaven with billing, analytics with billing and with
// social sign-in). There is no PlayHaven on this machine, so that glue passes nothing on; the
// analytics glue hands what it is told (a purchase requested, a sign-in, a sign-out) to the
// analytics instance it was made with, which keeps it on this machine.

using System.Collections.Generic;
using Zenmetor.Plugins.ZenmetorAnalytics;

public class PlayhavenAInAppPurchaseIntegration
{
    public static PlayhavenAInAppPurchaseIntegration Integrate(AAdsManager.AdNetwork playhaven)
    {
        return new PlayhavenAInAppPurchaseIntegration();
    }
}

public class AInAppPurchaseZenmetorAnalyticsIntegration
{
    private IZenmetorAnalytics analytics;

    public static AInAppPurchaseZenmetorAnalyticsIntegration Integrate(IZenmetorAnalytics analytics)
    {
        return new AInAppPurchaseZenmetorAnalyticsIntegration { analytics = analytics };
    }

    public void HandleLogPurchaseRequested(string sku)
    {
        if (analytics != null)
        {
            analytics.LogEvent("purchase_requested", sku, string.Empty, string.Empty, 0, 0, new Dictionary<string, object>());
        }
    }
}

public class ASocialZenmetorAnalyticsIntegration
{
    private IZenmetorAnalytics analytics;

    public static ASocialZenmetorAnalyticsIntegration Integrate(IZenmetorAnalytics analytics)
    {
        return new ASocialZenmetorAnalyticsIntegration { analytics = analytics };
    }

    public void LogSignIn()
    {
        if (analytics != null)
        {
            analytics.LogEvent("sign_in", string.Empty, string.Empty, string.Empty, 0, 0, new Dictionary<string, object>());
        }
    }

    public void LogSignOut()
    {
        if (analytics != null)
        {
            analytics.LogEvent("sign_out", string.Empty, string.Empty, string.Empty, 0, 0, new Dictionary<string, object>());
        }
    }
}
