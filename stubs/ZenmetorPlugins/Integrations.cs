// Stands in for the glue between plug-ins (PlayHaven with billing, analytics with billing and with
// social sign-in). With no analytics instance and no PlayHaven on this machine, there is nothing
// to pass on: they record nothing.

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
    public static AInAppPurchaseZenmetorAnalyticsIntegration Integrate(IZenmetorAnalytics analytics)
    {
        return new AInAppPurchaseZenmetorAnalyticsIntegration();
    }

    public void HandleLogPurchaseRequested(string sku)
    {
    }
}

public class ASocialZenmetorAnalyticsIntegration
{
    public static ASocialZenmetorAnalyticsIntegration Integrate(IZenmetorAnalytics analytics)
    {
        return new ASocialZenmetorAnalyticsIntegration();
    }

    public void LogSignIn()
    {
    }

    public void LogSignOut()
    {
    }
}
