/*
 * Checks the game's audio through the AudioSources kept as named children of the game manager. The
 * music clip follows each loaded scene. A button's confirm sound plays on its own source and is
 * skipped while sound effects are muted. Turning sound off in the settings survives a save and
 * restart.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Services
{
    /// <summary>Audio: the music of each scene, the sound effects, the sound setting (no output device: clips play silently).</summary>
    [Collection(StartedProgram.Collection)]
    public class AudioTests
    {
        readonly StartedProgram program;

        public AudioTests(StartedProgram program)
        {
            this.program = program;
        }

        static AudioSource Source(string name)
        {
            // Looks a source up by child name under the game manager on each call.
            return StarGameManager.Instance.transform.Find(name).GetComponent<AudioSource>();
        }

        static string Playing
        {
            // Null when the music source has no clip, so failure messages can still show it.
            get { AudioClip clip = Source("BGM_Source").clip; return clip == null ? null : clip.name; }
        }

        [Fact]
        public void The_music_follows_the_scene()
        {
            TransitionSceneLoader.LoadScene("NYC_Studio_Room01");
            // the scene is left first, even when the program is in the studio already
            Assert.True(program.RunUntil(() => Application.loadedLevelName == "TransitionScene"));
            // The message reports what is playing when the wait fails.
            Assert.True(program.RunUntil(() => Application.loadedLevelName == "NYC_Studio_Room01" && Playing == "bgm_studio"), "playing " + Playing);
            Assert.True(Source("BGM_Source").isPlaying);

            TransitionSceneLoader.LoadScene("character_creation");
            Assert.True(program.RunUntil(() => Application.loadedLevelName == "character_creation" && Playing == "bgm_creation"), "playing " + Playing);
        }

        [Fact]
        public void A_buttons_confirm_sound_plays_on_its_group_and_not_while_the_sound_is_off()
        {
            GameObject go = Screens.Child(null, "Button", typeof(Button), typeof(SfxUiTrigger));
            AudioSource confirm = Source("SFX_Source_OnConfirm");
            try
            {
                // Stopped first so that isPlaying afterwards reflects only this call.
                confirm.Stop();
                go.GetComponent<SfxUiTrigger>().PlaySfx();
                Assert.True(confirm.isPlaying);
                Assert.Equal("ui_confirm", confirm.clip.name);
                // Only the confirm source plays; the level-up source stays quiet.
                Assert.False(Source("SFX_Source_OnLevelUp").isPlaying);

                confirm.Stop();
                // isMuted is static and shared, which is why finally sets it back.
                StarSFXManager.isMuted = true;
                go.GetComponent<SfxUiTrigger>().PlaySfx();
                Assert.False(confirm.isPlaying);
            }
            finally
            {
                StarSFXManager.isMuted = false;
                Object.Destroy(go);
            }
        }

        [Fact]
        public void Sound_turned_off_in_the_settings_stays_off_after_a_restart()
        {
            TelrotecOptionsMenu menu = Screens.OpenSettings(program);
            // Sound must start on, since the click below toggles it.
            Assert.False(StarSFXManager.isMuted);
            menu.OnSoundClicked();
            try
            {
                Assert.True(menu.soundOff.activeSelf);
                // Music volume drops to zero at once, before any restart.
                Assert.Equal(0f, Source("BGM_Source").volume);
                Screens.CloseSettings(program, menu);
                Screens.SaveAndRestart(program);

                // Both mute flags and the zero volume come back from the save after the restart.
                Assert.True(StarSFXManager.isMuted);
                Assert.True(StarGameManager.Instance.GetComponent<StarMusicManager>().muted);
                Assert.Equal(0f, Source("BGM_Source").volume);
            }
            finally
            {
                // Settings are reopened after the restart and clicked once more to turn sound back
                // on for later tests.
                menu = Screens.OpenSettings(program);
                menu.OnSoundClicked();
                Screens.CloseSettings(program, menu);
            }
        }
    }
}
