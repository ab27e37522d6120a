using System.IO;
using GameServer;
using UnityEngine;
using Xunit;

namespace ZenroVel.Tests.Start
{
    /// <summary>The player's save: written locally, synced through /api/sync, read back on the next start.</summary>
    [Collection(StartedProgram.Collection)]
    public class SaveTests
    {
        readonly StartedProgram program;

        public SaveTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void The_next_start_goes_to_the_saved_location_from_the_device_or_from_the_server()
        {
            string player = NetworkUserProxy.Instance.ZenmetorId;
            Player kept = program.Server.Area<AccountState>("account").players.Find(p => p.zenmetorId == player);
            string session = kept.sessionKey;
            ulong synced = Saves.Of(program.Server, player).syncSeq;

            // the player travels; the game saves on its timer and syncs
            TransitionSceneLoader.LoadScene("NYC_Studio_Room01");
            Assert.True(program.RunUntil(() => Application.loadedLevelName == "NYC_Studio_Room01"));
            Assert.True(program.RunUntil(() => Saves.Of(program.Server, player).syncSeq > synced && !StarSyncProcess.InProgress));

            try
            {
                // the same device: its own save
                string again = program.StartAnother(program.DataFolder);
                Assert.Equal(player, StartedProgram.PlayerOf(again));
                Assert.Equal("NYC_Studio_Room01", StartedProgram.FirstSceneOf(again));

                // the same player on a device that has none of its files but its id: the server's save
                string fresh = Path.Combine(program.DataFolder, "..", "reinstalled");
                Directory.CreateDirectory(Path.Combine(fresh, "persistent"));
                File.Copy(Path.Combine(Application.persistentDataPath, "device-id.txt"), Path.Combine(fresh, "persistent", "device-id.txt"));
                string reinstalled = program.StartAnother(fresh);
                Assert.Equal(player, StartedProgram.PlayerOf(reinstalled));
                Assert.Equal("NYC_Studio_Room01", StartedProgram.FirstSceneOf(reinstalled));
            }
            finally
            {
                // the other programs took the player's session; this one gets it back
                kept.sessionKey = session;
            }
        }
    }
}
