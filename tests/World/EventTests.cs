using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.World
{
    /// <summary>Weekend events: an event the server runs fills with points, and a tier claimed pays its reward.</summary>
    [Collection(StartedProgram.Collection)]
    public class EventTests
    {
        readonly StartedProgram program;

        public EventTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void A_tier_of_a_running_event_claimed_pays_its_reward()
        {
            HudManagerView hud = Scenes.InCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            GameServer.Events.Schedule(program.Server, "studio_week", now - 60000, now + 86400000);

            // the next sync brings the event
            StarGameManager.Instance.DemandSave(true);
            Assert.True(program.RunUntil(() => TelrotecEventManager.Instance.GetCurrentEvent() != null && hud.EventButtons.WkEventButtons.activeSelf));
            Assert.Equal("studio_week", TelrotecEventManager.Instance.GetCurrentEvent().key);

            // it pops up as it starts; the player closes it and earns points, as the event doobers a
            // player collects give them
            Assert.True(program.RunUntil(() => UnityEngine.Object.FindObjectOfType<OfferSalesView>() != null));
            Ui.Click(UnityEngine.Object.FindObjectOfType<OfferSalesView>().GetComponentsInChildren<Button>().First(b => b.name == "Btn Close"));
            Assert.True(program.RunUntil(() => UnityEngine.Object.FindObjectOfType<OfferSalesView>() == null));
            player.Reward(RewardAmountsManager.RewardTypes.WkEvent, 10);
            int cash = player.m_Cash;
            Ui.Click(hud.EventButtons.WkEventButtons.GetComponentInChildren<Button>());
            Assert.True(program.RunUntil(() => UnityEngine.Object.FindObjectOfType<OfferSalesView>() != null));
            Ui.Frames();
            OfferSalesView dialog = UnityEngine.Object.FindObjectOfType<OfferSalesView>();
            // the bar fills up to the first tier, whose collect button comes on
            OfferCardController first = dialog.OfferScrollContents.GetComponentsInChildren<OfferCardController>()[0];
            Assert.True(program.RunUntil(() => first.collectBtn.IsActive()));
            Ui.Click(first.collectBtn);

            Assert.Equal(cash + 100, player.m_Cash);
            Assert.True(TelrotecEventManager.Instance.GetCurrentEventSave()[0]);
            Ui.Click(dialog.GetComponentsInChildren<Button>().First(b => b.name == "Btn Close"));

            // the event ends with the next tier (20 points more) unlocked and not claimed: it stays
            // current for that reward, but its XP multiplier (1.5) no longer applies
            player.Reward(RewardAmountsManager.RewardTypes.WkEvent, 20);
            TelrotecEventManager.EventSave save = TelrotecEventManager.Instance.GetCurrentEventSave();
            DateTime end = save.endTime;
            int ended = pellaNo.gtVariableTable.GetValue("studio_week_ended");
            try
            {
                save.endTime = gtHelpers.GetCurrentTimeDateTime() - TimeSpan.FromMinutes(1);
                TelrotecEventManager.Instance.ResetAutoPopupTimers();
                Assert.NotNull(TelrotecEventManager.Instance.GetCurrentEvent());
                Assert.Equal(1f, TelrotecEventManager.Instance.GetMultiplier("xp"));
            }
            finally
            {
                save.endTime = end;
                pellaNo.gtVariableTable.SetValue("studio_week_ended", ended);
                TelrotecEventManager.Instance.ResetAutoPopupTimers();
            }
        }
    }
}
