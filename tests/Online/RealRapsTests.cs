/*
 * Tests a full real rap flow on the RealRaps scene, which RealRapsScene.Make builds whenever it
 * loads. The test takes the paid beat's refused subscription, then records over a free beat. It
 * checks the WAV file saved from the take, uploads the take under a name, finds it in the feed,
 * and plays the downloaded clip in the overlay.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;
using Object = UnityEngine.Object;

namespace ZenroVel.Tests.Online
{
    /// <summary>Real raps, recorded over a beat, uploaded and found.</summary>
    [Collection(StartedProgram.Collection)]
    public class RealRapsTests
    {
        readonly StartedProgram program;

        public RealRapsTests(StartedProgram program)
        {
            this.program = program;
            // Runs for every test instance, because xUnit creates one instance for each fact.
            Beatbook.Hook();
        }

        [Fact]
        public void A_rap_recorded_over_a_beat_is_saved_as_wav_uploaded_and_found_on_the_profile()
        {
            // The returned handler is kept so that finally can detach it from sceneLoaded, which
            // stops later tests from rebuilding this scene.
            var onLoad = Scenes.OnLoad("RealRaps", RealRapsScene.Make);
            try
            {
                Beatbook.Open(program, BeatBookManager.feedPageID);
                Object.FindObjectOfType<BeatbookFeedTopPanel>().OnRecordNewRealRapClick();
                // Frames run until the beat cards have loaded their info, with "Beat01_Main"
                // marking that the list is filled.
                Assert.True(program.RunUntil(() => Object.FindObjectsOfType<RapBeatOption>().Any(o => o.beatInfo != null && o.beatInfo.trackName == "Beat01_Main")));

                RealRapsNavigation nav = Object.FindObjectOfType<RealRapsNavigation>();
                // the subscribers' beat offers Subscribe in place of Next; its window's purchase is refused
                RapBeatOption paid = Object.FindObjectsOfType<RapBeatOption>().First(o => o.beatInfo != null && o.beatInfo.trackName == "Beat02_Main");
                Assert.False(paid.beatInfo.isFree);
                paid.OnTrackClicked();
                // Selecting the paid beat swaps the forward button for the subscribe button once
                // its audio has loaded.
                Assert.True(program.RunUntil(() => paid.isLoaded() && nav.subscribeButton.gameObject.activeSelf && !nav.forwardButton.gameObject.activeSelf));
                nav.subscribeButton.onClick.Invoke();
                RapSubscriptionWindow window = Object.FindObjectOfType<RapSubscriptionWindow>();
                int opened = Time.frameCount;
                // At least one frame passes between opening the window and clicking subscribe.
                Assert.True(program.RunUntil(() => Time.frameCount > opened));
                window.transform.Find("BtnSubscribe").GetComponent<Button>().onClick.Invoke();
                // The purchase counts as refused once no transaction is processing and the dialog
                // header reads "Purchase failed".
                Assert.True(program.RunUntil(() => !StarIAPValidator.Instance.IAPTransactionProcessing && StarDialogManager.Instance.GetHeaderText() == "Purchase failed"));
                Assert.False(StarIAPValidator.Instance.isSubscriber());
                StarDialogManager.Instance.Hide();
                window.transform.Find("BtnNoThanks").GetComponent<Button>().onClick.Invoke();
                // Clicking "no thanks" removes the window from the scene entirely, not just hides
                // it.
                Assert.Null(Object.FindObjectOfType<RapSubscriptionWindow>());

                Object.FindObjectsOfType<RapBeatOption>().First(o => o.beatInfo != null && o.beatInfo.isFree).OnTrackClicked();
                // The first free beat is used, and forward becomes interactable only after its
                // audio has loaded.
                Assert.True(program.RunUntil(() => RapBeatOption.selectedOption.isLoaded() && nav.forwardButton.interactable));
                nav.forwardButton.onClick.Invoke();
                RecordingControls controls = Object.FindObjectOfType<RecordingControls>();
                controls.playbackButton.onClick.Invoke();
                // A single click starts recording, and the label then changes from "STOP
                // RECORDING" to "PLAY" with no second click, so the take stops on its own.
                Assert.True(program.RunUntil(() => controls.actionLabel.text == "STOP RECORDING"));
                Assert.True(program.RunUntil(() => controls.actionLabel.text == "PLAY"));
                nav.forwardButton.onClick.Invoke();

                string wav = Path.Combine(StarGameManager.Instance.persistentDataPath, "recorded_rap.wav");
                Assert.True(File.Exists(wav));
                AudioClip saved = Object.FindObjectOfType<MicrophoneRecorder>().playbackSrc.clip;
                // The size expected here is a 44-byte header plus two bytes per sample; for
                // example, a clip of 8000 samples gives a file of 16044 bytes.
                Assert.Equal(44 + saved.samples * 2, new FileInfo(wav).Length);

                Object.FindObjectOfType<RapInfoEditor>().rapName.text = "First Take";
                nav.forwardButton.onClick.Invoke();
                // The third forward click uploads the take, and the song item with the typed name
                // shows that the upload was found.
                Assert.True(program.RunUntil(() => Object.FindObjectsOfType<BeatBookSongScrollItem>().Any(i => i.entryData != null && i.entryData.feed.name == "First Take")));

                // found in the feed, it plays in the overlay: the recorded clip, downloaded
                string rap = Object.FindObjectsOfType<BeatBookSongScrollItem>().First(i => i.entryData != null && i.entryData.feed.name == "First Take").entryData.feed.id;
                Beatbook.Open(program, BeatBookManager.feedPageID);
                // The "recent" tab is selected so the new rap can be listed in the feed.
                GameObject.Find("recent").GetComponent<RadioButton>().OnClicked();
                Assert.True(program.RunUntil(() => SocialTests.FeedItem(rap) != null));
                SocialTests.FeedItem(rap).OnPlaySongClicked();
                RealRapPlaySongOverlay overlay = null;
                // The overlay is captured inside the condition, and the wait lasts until its
                // source holds a clip.
                Assert.True(program.RunUntil(() => (overlay = Object.FindObjectOfType<RealRapPlaySongOverlay>()) != null && overlay.playbackSource.clip != null));
                // Equal lengths show that the overlay plays the recorded clip.
                Assert.Equal(saved.length, overlay.playbackSource.clip.length);
                Assert.True(overlay.playbackSource.isPlaying);
                overlay.OnDoneClick();
            }
            finally
            {
                // Detaching here runs even when an assertion fails.
                UnityEngine.SceneManagement.SceneManager.sceneLoaded -= onLoad;
            }
        }
    }
}
