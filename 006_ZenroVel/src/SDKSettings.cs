/*
 * Keeps a set of string identifiers and tokens for external SDKs in one shared settings asset. The
 * class has no logic of its own. It only stores values, so nothing here reads, picks between or
 * checks any field, including the phone and tablet pair and the production and QA pair.
 */
using UnityEngine;

[ProjectConfigSection]
public class SDKSettings : SingletonAsset<SDKSettings>
{
    /// <summary>
    /// Each initializer only sets the value a newly created instance starts with, and nothing in
    /// this class replaces or validates it.
    /// </summary>
    public string iTunesAppID = "YOUR_ITUNES_APP_ID";
    public string AdColonyAppID = "YOUR_ADCOLONY_APP_ID";
    public string AdColonyZoneID_Prem = "YOUR_ADCOLONY_ZONE_ID";
    public string AdColonyMoPubZoneID = "YOUR_ADCOLONY_MOPUB_ZONE_ID";
    public string FyberAppID_Prem = "YOUR_FYBER_APP_ID";
    public string FyberClientToken_Prem = "YOUR_FYBER_CLIENT_TOKEN";
    public string HelpShiftAPIKey = "YOUR_HELPSHIFT_API_KEY";
    public string HelpShiftDomain = "support.example";
    public string HelpShiftAppID = "YOUR_HELPSHIFT_APP_ID";
    public string MoPubAdUnitID_PlayHaven_Phone = "YOUR_MOPUB_PHONE_AD_UNIT_ID";
    public string MoPubAdUnitID_PlayHaven_Tablet = "YOUR_MOPUB_TABLET_AD_UNIT_ID";
    public string MoPubRewardAdUnitID = "YOUR_MOPUB_REWARD_AD_UNIT_ID";
    public string PlayHavenToken = "YOUR_PLAYHAVEN_TOKEN";
    public string PlayHavenSecret = "YOUR_PLAYHAVEN_SECRET";
    public string ZenmetorAnalyticsToken_Prod_iOS = "YOUR_ANALYTICS_TOKEN_PROD";
    public string ZenmetorAnalyticsToken_QA_iOS = "YOUR_ANALYTICS_TOKEN_QA";
    public string AdjustToken_App = "YOUR_ADJUST_APP_TOKEN";
    public string AdjustToken_TutorialComplete = "YOUR_ADJUST_TUTORIAL_TOKEN";
    public string AdjustToken_Purchase = "YOUR_ADJUST_PURCHASE_TOKEN";
}
