using UnityEngine;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Online
{
    /// <summary>Job: push registration (deep links: DeepLinkTests).</summary>
    [Collection(StartedProgram.Collection)]
    public class PushTests
    {
        readonly StartedProgram program;

        public PushTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void The_start_registers_the_devices_push_token_with_the_server()
        {
            string token = PlayerPrefs.GetString("ANotificationManager.pushToken");
            Assert.False(string.IsNullOrEmpty(token));
            Assert.True(program.RunUntil(() => Scenes.Kept(program, "push").Contains(token)));
        }
    }
}
