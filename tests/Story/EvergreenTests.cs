using System.Collections.Generic;
using System.Linq;
using pellaNo;
using pellaNo.Manager;
using Xunit;
using ZenroVel.Tests.Start;
using World = ZenroVel.Tests.World;

namespace ZenroVel.Tests.Story
{
    /// <summary>Evergreen calls: the evergreen manager's professional work offers.</summary>
    [Collection(StartedProgram.Collection)]
    public class EvergreenTests
    {
        readonly StartedProgram program;

        public EvergreenTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void With_pro_calls_on_the_evergreen_manager_places_one_call_offering_three_jobs_at_the_unlocked_locations()
        {
            // the street opens the city's locations to the player; the first rap turns pro calls on
            World.Scenes.GoTo(program, World.Scenes.Street);
            bool finished = ProceduralTests.FinishFirstRap(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            int level = player.m_CurLevel;
            List<ChatTreeData> trees = ChatDataManager.Instance.m_chatTrees;
            try
            {
                Assert.Equal(1, gtVariableTable.GetValue("evergreen_pro_enabled"));
                UnityEngine.EngineLoop.RunFrames(2);
                Assert.DoesNotContain(trees, t => t.name == "Evergreen Pro Chat");

                // levelled up by XP rewards, each level's popup collected, to the pro level
                // (internal level 10): the manager's own update places the call
                World.Scenes.LevelTo(program, 10);
                Assert.Equal(10, player.m_CurLevel);
                Assert.True(program.RunUntil(() => trees.Any(t => t.name == "Evergreen Pro Chat")));
                ChatTreeData call = trees.Single(t => t.name == "Evergreen Pro Chat");
                Assert.Equal(3, call.nodes.Count);
                Assert.All(call.nodes, n => Assert.True(n.isCall && n.autoOpen && n.entityName == "Manager Mo"));
                string[] offers =
                {
                    "Bronx Records want you for a mural shoot at the Studio Block. You in?",
                    "Bronx Records want you for a showcase at The Velvet Room. You in?"
                };
                Assert.All(call.nodes, n => Assert.Contains(n.text.Single(), offers));
                Assert.Equal(2, call.nodes.Select(n => n.text[0]).Distinct().Count());
                Assert.Equal(new[] { "I'm in", "What else?" }, call.nodes[0].options.Select(o => o.text));
                Assert.Same(call.nodes[1], call.nodes[0].options[1].targetNode);
                Assert.Equal(new[] { "I'm in", "Back to the first", "Not right now" }, call.nodes[2].options.Select(o => o.text));

                // the call waits for the player: pending, so the update places no other
                Assert.Equal(1, gtVariableTable.GetValue("evergreen_pro_call_pending"));
            }
            finally
            {
                PutBack(trees, level, finished);
            }
        }

        [Fact]
        public void A_pro_call_due_while_no_location_is_open_is_placed_once_one_opens()
        {
            World.Scenes.GoTo(program, World.Scenes.Street);
            bool finished = ProceduralTests.FinishFirstRap(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            int level = player.m_CurLevel;
            List<ChatTreeData> trees = ChatDataManager.Instance.m_chatTrees;
            try
            {
                // the pro level reached while both pro locations are closed: no call, none pending
                gtVariableTable.SetValue("navlock_NYC_Street", 0);
                gtVariableTable.SetValue("navlock_NYC_Club", 0);
                World.Scenes.LevelTo(program, 10);
                UnityEngine.EngineLoop.RunFrames(2);
                Assert.DoesNotContain(trees, t => t.name == "Evergreen Pro Chat");
                Assert.Equal(0, gtVariableTable.GetValue("evergreen_pro_call_pending"));

                // the street opens: the call comes
                gtVariableTable.SetValue("navlock_NYC_Street", 1);
                Assert.True(program.RunUntil(() => trees.Any(t => t.name == "Evergreen Pro Chat")));
            }
            finally
            {
                gtVariableTable.SetValue("navlock_NYC_Street", 1);
                gtVariableTable.SetValue("navlock_NYC_Club", 1);
                PutBack(trees, level, finished);
            }
        }

        // Removes the pro calls placed and clears the pending one, takes the player back to the level
        // it had (the debug menu's level down), its popups collected, and the first rap back to undone
        // when the test finished it.
        void PutBack(List<ChatTreeData> trees, int level, bool finished)
        {
            foreach (ChatTreeData call in trees.Where(t => t.name == "Evergreen Pro Chat").ToList())
                ChatDataManager.Instance.RemoveChatTree(call);
            gtVariableTable.SetValue("evergreen_pro_call_pending", 0);
            World.Scenes.LevelTo(program, level);
            if (finished)
                ProceduralTests.RestartFirstRap();
        }
    }
}
