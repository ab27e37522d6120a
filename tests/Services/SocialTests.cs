/*
 * Exercises Facebook sign-in and lyric sharing with no Facebook session available, so only the
 * paths for a player who is not logged in run. The login test builds the settings' Facebook button
 * and checks the failure dialog and the cleared login state. The sharing test installs the share
 * dialog and the lyric image prefabs through Screens.ShareDialog, checks that offering to share
 * writes the image, and reads the system share call from the log.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Services
{
    /// <summary>Facebook and sharing: sign-in is never had here, so the not-logged-in paths run.</summary>
    [Collection(StartedProgram.Collection)]
    public class SocialTests
    {
        readonly StartedProgram program;

        public SocialTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void A_Facebook_login_from_the_settings_button_ends_not_logged_in()
        {
            GameObject go = Screens.Child(null, "btn_Facebook");
            go.SetActive(false);
            // Added while the object is inactive, so the button's start-up runs only after fbText
            // is set.
            StarFacebookLoginButton button = go.AddComponent<StarFacebookLoginButton>();
            button.fbText = Screens.Make<Text>(go, "Text");
            go.SetActive(true);
            try
            {
                // One frame lets the button write its label before the first check.
                Screens.Frames(program, 1);
                Assert.Equal("SIGN IN", button.fbText.text);

                // The checks follow Click with no frames run, so the failure is reported within
                // the call.
                button.Click();

                Assert.Equal("Logging into Facebook failed", StarDialogManager.Instance.GetBodyText());
                Assert.False(StarFacebookManager.inLoginFlow);
                Assert.False(FB.IsLoggedIn);
                Assert.True(string.IsNullOrEmpty(NetworkUserProxy.Instance.FacebookLoginId));
                // Another frame lets any label update the failure triggers run; the label must
                // still read SIGN IN.
                Screens.Frames(program, 1);
                Assert.Equal("SIGN IN", button.fbText.text);
            }
            finally
            {
                StarDialogManager.Instance.Hide();
                Object.Destroy(go);
            }
        }

        [Fact]
        public void Sharing_lyrics_writes_the_share_image_and_hands_it_to_the_system_share_without_Facebook()
        {
            // the share dialog and the lyric image it renders, as their prefabs hold them
            GameObject prefabs = Screens.ShareDialog();
            StarSocialUtil social = StarGameManager.Instance.GetComponent<StarSocialUtil>();
            string image = Path.Combine(StarGameManager.Instance.persistentDataPath, "testpng.png");
            // Deleted first, so that File.Exists below proves the offer wrote the image.
            File.Delete(image);
            string shared = null;
            // The hand-off to the system share shows only as this log line, which must name the
            // image file.
            Application.LogCallback log = (text, stack, type) => { if (text.StartsWith("AJavaTools: nothing to share")) shared = text; };
            Application.logMessageReceived += log;
            try
            {
                StarShareRapDialogController.RapShareData rap = new StarShareRapDialogController.RapShareData();
                rap.version = StarShareRapDialogController.RapShareData.EVersion.WriteOrModifyLyrics;
                rap.rapTitle = "First Rap";
                rap.rapLyrics = "line one";
                rap.zenmetorId = NetworkUserProxy.Instance.ZenmetorId;
                // The image is checked straight after the call, so it must be written before
                // OfferToShareLyrics returns.
                social.OfferToShareLyrics(rap);
                Assert.True(File.Exists(image));

                // Finds the copy of the dialog that the offer spawned from the installed prefab.
                Object.FindObjectOfType<StarShareRapDialogController>().OnShareClicked();
                Assert.Contains(image, shared);
            }
            finally
            {
                Application.logMessageReceived -= log;
                Screens.RemoveShareDialog(prefabs);
            }
        }
    }
}
