/*
 * Drives account flows against the program's server: logging in again from the same device,
 * merging a second device's player, resetting a save and refusing a banned player. Each test acts
 * through the game's own calls or the program's LogIn, then reads the server's account and save
 * areas to see the outcome. The ban test undoes its ban and logs in again, so the shared program
 * stays usable for the tests that follow.
 */
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace ZenroVel.Tests.Start
{
    /// <summary>Account and session: login, merge and reset through the game's Star*Process classes.</summary>
    [Collection(StartedProgram.Collection)]
    public class AccountTests
    {
        readonly StartedProgram program;

        public AccountTests(StartedProgram program)
        {
            this.program = program;
        }

        /// <summary>
        /// Read from the server on each access, so it reflects changes the merge makes.
        /// </summary>
        AccountState Accounts
        {
            get { return program.Server.Area<AccountState>("account"); }
        }

        [Fact]
        public void A_known_device_logs_in_as_the_same_player_and_a_merge_keeps_the_chosen_one()
        {
            string player = NetworkUserProxy.Instance.ZenmetorId;
            Assert.True(program.LogIn());
            Assert.Equal(player, NetworkUserProxy.Instance.ZenmetorId);

            // a second device (another program, its own data folder) makes a second player
            string other = StartedProgram.PlayerOf(program.StartAnother(Path.Combine(program.DataFolder, "..", "other-device")));
            Assert.NotNull(other);
            Assert.NotEqual(player, other);

            StarGameManager before = StarGameManager.Instance;
            // With the flag true, the first player's id must stay after the restart, and the
            // second player's record must be marked as merged into it.
            StarMergeProcess.Merge(player, other, true);
            // a merge restarts the game, which loads again to its first scene
            Assert.True(program.RunUntil(() => StarGameManager.Instance != before && !StarGameManager.Instance.IsLoading
                && Application.loadedLevelName != "loadscene" && Application.loadedLevelName != "TransitionScene"));
            Assert.Equal(player, NetworkUserProxy.Instance.ZenmetorId);
            Assert.Equal(player, Accounts.players.Single(p => p.zenmetorId == other).mergedInto);
        }

        [Fact]
        public void A_reset_clears_the_players_save_on_the_server()
        {
            string player = NetworkUserProxy.Instance.ZenmetorId;
            StarProtoBufSerialization.Instance.SaveAll(true);
            // Waits until the server holds a save for the player and no sync is running, so the
            // reset below clears a save that exists.
            Assert.True(program.RunUntil(() => Saves.Of(program.Server, player).user.gameSave != null && !StarSyncProcess.InProgress));

            // Stays null until the callback runs, so the wait can tell a finished reset from one
            // still pending.
            bool? succeeded = null;
            StarResetUserProcess.ResetUser((ok, text) => succeeded = ok);
            Assert.True(program.RunUntil(() => succeeded != null));

            Assert.True(succeeded);
            Assert.Null(Saves.Of(program.Server, player).user.gameSave);
        }
    }

    /// <summary>Logins the server refuses.</summary>
    [Collection(StartedProgram.Collection)]
    public class LoginRuleTests
    {
        readonly StartedProgram program;

        public LoginRuleTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void A_banned_player_is_not_let_in()
        {
            GameServer.PlayerSave save = Saves.Of(program.Server, NetworkUserProxy.Instance.ZenmetorId);
            // The ban is set on the server's copy of the save, so the next login sees it.
            save.user.banned = 1;
            try
            {
                Assert.False(program.LogIn(), "the login of a banned player went through");
                Assert.True(StarGameManager.Instance.permanentBan);
                Assert.StartsWith("You have been banned", StarDialogManager.Instance.GetBodyText());
            }
            finally
            {
                // Undoing the ban and logging in again must clear the permanent-ban flag and
                // leaves the shared program logged in.
                StarDialogManager.Instance.Hide();
                save.user.banned = 0;
                Assert.True(program.LogIn());
                Assert.False(StarGameManager.Instance.permanentBan);
            }
        }
    }
}
