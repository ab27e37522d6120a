using System.Collections.Generic;
using pellaNo;
using UnityEngine;
using Xunit;

namespace ZenroVel.Tests.Core
{
    // gtTimer fires delayed callbacks (the game's save timer among them) in the player loop:
    // gtGameManager calls gtTimer.Update once a frame; the Ticker below does the same.
    public class GtTimerTests
    {
        public class Ticker : MonoBehaviour
        {
            void Update()
            {
                gtTimer.Update();
            }
        }

        public class Owner : MonoBehaviour
        {
        }

        // Frames of a quarter second: a 400 ms delay is due in the second frame.
        static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
                EngineLoop.RunFrame(0.25f);
        }

        static Ticker MakeTicker()
        {
            EngineLoop.Reset();
            gtTimer.Create();
            return new GameObject("timer").AddComponent<Ticker>();
        }

        [Fact]
        public void DelayFiresOnceInTheFirstFrameAtOrAfterItsTime()
        {
            Ticker owner = MakeTicker();
            var fired = new List<gtEvent>();

            gtTimer.AddDelay(400, 1, owner, e => fired.Add(e), "data", 400, false);

            Run(1);
            Assert.Empty(fired);
            Run(1);
            Assert.Single(fired);
            Assert.Same(owner.gameObject, fired[0].Target);
            Assert.Equal("data", fired[0].UserData);
            Run(4);
            Assert.Single(fired);
        }

        // StarGameManager's save timer adds itself again from its callback under the same id.
        [Fact]
        public void SameIdReplacesTheWaitingDelaySoACallbackCanAddItselfAgain()
        {
            Ticker owner = MakeTicker();
            int id = 2;
            int fired = 0;
            gtEventHandler.CallbackFunction onSave = null;
            onSave = e => { fired++; gtTimer.AddDelay(400, id, owner, onSave, null, 400, false); };

            gtTimer.AddDelay(400, id, owner, onSave, null, 400, false);
            gtTimer.AddDelay(400, id, owner, onSave, null, 400, false);

            Run(2);
            Assert.Equal(1, fired);
            Run(2);
            Assert.Equal(2, fired);
        }

        [Fact]
        public void DelayOfADestroyedOwnerIsDropped()
        {
            MakeTicker();
            Owner owner = new GameObject("owner").AddComponent<Owner>();
            int fired = 0;

            gtTimer.AddDelay(400, 1, owner, e => fired++, null, 400, false);
            Object.Destroy(owner.gameObject);

            Run(3);
            Assert.Equal(0, fired);
        }
    }
}
