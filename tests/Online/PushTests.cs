/*
 * Checks that the started game has registered its push token with the server, and that a pause
 * followed by a resume schedules local notifications with real texts. The texts are taken from the
 * engine's log through a callback, which is attached only for the two pause calls.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Online
{
    /// <summary>Push registration and the local notifications (deep links: DeepLinkTests).</summary>
    [Collection(StartedProgram.Collection)]
    public class PushTests
    {
        readonly StartedProgram program;

        public PushTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void The_start_registers_the_devices_push_token_and_a_pause_schedules_notifications_with_their_texts()
        {
            // The token is read from the player preferences under the notification manager's key,
            // where the started program stored it.
            string token = PlayerPrefs.GetString("ANotificationManager.pushToken");
            Assert.False(string.IsNullOrEmpty(token));
            // The token must also reach the server, so frames run until the server's kept push
            // data contains it.
            Assert.True(program.RunUntil(() => Scenes.Kept(program, "push").Contains(token)));

            // sent to the background (the engine's pause and resume), the game schedules its notifications, each with its text
            List<string> texts = new List<string>();
            // Only lines starting with the manager's prefix are kept, and the text after " s: " is
            // taken; for example "ANotificationManager: in 60 s: Hi" gives "Hi". A line without "
            // s: " makes IndexOf return -1, so the substring starts at index 3.
            Application.LogCallback log = (text, stack, type) => { if (text.StartsWith("ANotificationManager: in ")) texts.Add(text.Substring(text.IndexOf(" s: ") + 4)); };
            Application.logMessageReceived += log;
            try
            {
                // Pausing and resuming happen within this one try, so every line logged while
                // scheduling is caught by the callback.
                StarGameManager.Instance.OnApplicationPause(true);
                StarGameManager.Instance.OnApplicationPause(false);
            }
            finally
            {
                // Removing the callback in finally stops it from collecting lines in later tests,
                // even when a pause call throws.
                Application.logMessageReceived -= log;
            }
            Assert.Contains("Your fans miss you. Come back and drop a new rap!", texts);
            // Each captured text must be non-empty and must not contain "_push".
            Assert.All(texts, t => Assert.False(t.Length == 0 || t.Contains("_push")));
        }
    }
}
