/*
 * Checks the reward-video path with no ad network available. The free-gems button and the
 * out-of-currency popup are built in code, and a video is requested through both. The popup must
 * then show only its disabled video button, while premium currency stays unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Services
{
    /// <summary>Ads: reward videos for free premium currency, with no ad network on this machine.</summary>
    [Collection(StartedProgram.Collection)]
    public class AdsTests
    {
        readonly StartedProgram program;

        public AdsTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void A_reward_video_asked_for_ends_unwatched_and_pays_nothing()
        {
            StarVideoAds ads = StarGameManager.Instance.GetComponent<StarVideoAds>();
            // Premium currency before the requests, to show that nothing was paid.
            int prem = StarPlayerInfo.Instance.m_Prem;

            // the free-gems button, and the out-of-currency popup with its two video buttons
            GameObject freeGems = Screens.Child(null, "FreeGems", typeof(Button), typeof(FreeGemsTriggers));
            // Wired by hand so that Invoke below runs the same handler a tap would.
            freeGems.GetComponent<Button>().onClick.AddListener(freeGems.GetComponent<FreeGemsTriggers>().OnShowV4VC);
            GameObject go = Screens.Child(null, "NeedCurrencyPopup");
            // Made inactive before AddComponent, so the popup's Awake waits until its buttons are
            // set and the object is activated.
            go.SetActive(false);
            StarNeedCurrencyPopup popup = go.AddComponent<StarNeedCurrencyPopup>();
            popup.videoButton = Screens.Make<Button>(go, "Video");
            popup.videoButtonDisabled = Screens.Make<Button>(go, "VideoDisabled");
            try
            {
                freeGems.GetComponent<Button>().onClick.Invoke();
                Screens.Frames(program, 3);
                go.SetActive(true);
                popup.ShowV4VCVideo();
                Screens.Frames(program, 3);

                // With no offers, the popup hides the video button and shows the disabled one.
                Assert.False(ads.HasVideoOffers());
                Assert.False(popup.videoButton.gameObject.activeSelf);
                Assert.True(popup.videoButtonDisabled.gameObject.activeSelf);
                Assert.Equal(prem, StarPlayerInfo.Instance.m_Prem);
            }
            finally
            {
                Object.Destroy(freeGems);
                Object.Destroy(go);
            }
        }
    }
}
