using System;
using System.Collections.Generic;
using UnityEngine;


namespace pellaNo
{
    /// <summary>
    /// The framework's clocks and delayed callbacks. gtGameManager creates it on first startup and
    /// calls Update once a frame, before gtTweener.Update; a delay fires its callback in the first
    /// Update at or after its time.
    /// </summary>
    public static class gtTimer
    {
        /// <summary>
        /// Game time in milliseconds (Unity's scaled frame time), the clock of tweens and delays.
        /// </summary>
        public static double CurrentGameTime
        {
            get { return Time.time * 1000.0; }
        }

        /// <summary>
        /// Game time in milliseconds at the start of the last fixed step (whole steps of
        /// Time.fixedDeltaTime), for tweens made with useFixedTime.
        /// </summary>
        public static double CurrentFixedGameTime
        {
            get { return Math.Floor(Time.time / Time.fixedDeltaTime) * Time.fixedDeltaTime * 1000.0; }
        }

        /// <summary>
        /// Wall-clock seconds since 1970 (UTC). Saved times such as energy refills and stage
        /// starts are kept on this clock, so they carry over between sessions.
        /// </summary>
        public static ulong CurrentRealTime
        {
            get { return (ulong)(DateTime.UtcNow - epoch).TotalSeconds; }
        }

        private static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private class TimerInfo
        {
            public double FireTime;
            public int Id;
            public object Owner;
            public gtEventHandler.CallbackFunction Callback;
            public object UserData;
            public double IntervalMS;
            public bool Persistent;
        }

        private static List<TimerInfo> timerList = new List<TimerInfo>();

        /// <summary>
        /// Creates the timer; delays added before are dropped.
        /// </summary>
        public static void Create()
        {
            timerList = new List<TimerInfo>();
        }

        /// <summary>
        /// Calls callback delayMS of game time from now, with a gtEvent whose Target is the owner's
        /// gameObject (if it is a component) and whose UserData is userData. A delay with the same
        /// id replaces the one waiting, so a callback may add itself again. A persistent delay
        /// fires again every intervalMS until replaced; the others fire once. A delay whose owner
        /// was destroyed is dropped.
        /// </summary>
        public static void AddDelay(double delayMS, int id, object owner, gtEventHandler.CallbackFunction callback, object userData, double intervalMS, bool persistent)
        {
            timerList.RemoveAll(x => x.Id == id);

            TimerInfo info = new TimerInfo();
            info.FireTime = CurrentGameTime + delayMS;
            info.Id = id;
            info.Owner = owner;
            info.Callback = callback;
            info.UserData = userData;
            info.IntervalMS = intervalMS;
            info.Persistent = persistent;
            timerList.Add(info);
        }

        /// <summary>
        /// Fires every delay whose time has come, earliest first; a persistent delay fires at most
        /// once an update.
        /// </summary>
        public static void Update()
        {
            double now = CurrentGameTime;

            List<TimerInfo> due = timerList.FindAll(x => x.FireTime <= now);
            due.Sort((a, b) => a.FireTime.CompareTo(b.FireTime));

            for (int i = 0; i < due.Count; i++)
            {
                TimerInfo info = due[i];
                // An earlier callback may have replaced this delay.
                if (!timerList.Contains(info))
                    continue;

                UnityEngine.Object unityOwner = info.Owner as UnityEngine.Object;
                if (info.Owner is UnityEngine.Object && unityOwner == null)
                {
                    timerList.Remove(info);
                    continue;
                }

                if (info.Persistent && info.IntervalMS > 0)
                {
                    // Catches up missed intervals without firing more than once.
                    while (info.FireTime <= now)
                        info.FireTime += info.IntervalMS;
                }
                else
                {
                    timerList.Remove(info);
                }

                Component component = info.Owner as Component;
                GameObject target = (component != null) ? component.gameObject : null;
                ETimerEvent_Type type = info.Persistent ? ETimerEvent_Type.Persistent : ETimerEvent_Type.Default;
                info.Callback(new gtEvent(type, target, info.UserData));
            }
        }
    }
}
