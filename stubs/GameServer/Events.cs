// Stands in for the game server's weekend events: the events its operator schedules (an event's key,
// as the client's weekend_events list names it, and its start and end) are sent to every player on
// each sync while they have not ended (NotificationServerEvent, which TelrotecEventManager keeps as
// the player's current event). What it keeps is in <state>/events.json.
using System.Collections.Generic;
using AppProtos;

namespace GameServer
{
    public class ScheduledEvent
    {
        public string id;
        public string key;
        public long start;
        public long end;
        // "disable_event" switches a running event off.
        public string message = string.Empty;
    }

    public class EventsState
    {
        public List<ScheduledEvent> events = new List<ScheduledEvent>();
    }

    public static class Events
    {
        const string Area = "events";

        /// <summary>
        /// Schedules an event (times in Unix milliseconds); returns its id.
        /// </summary>
        public static string Schedule(Server server, string key, long start, long end)
        {
            EventsState state = server.Area<EventsState>(Area);
            ScheduledEvent scheduled = new ScheduledEvent { id = (state.events.Count + 1).ToString(), key = key, start = start, end = end };
            state.events.Add(scheduled);
            server.Keep(Area);
            return scheduled.id;
        }

        /// <summary>
        /// Puts the events that have not ended on a sync's answer.
        /// </summary>
        public static void Deliver(Server server, SyncResponse response)
        {
            long now = Account.Now();
            foreach (ScheduledEvent scheduled in server.Area<EventsState>(Area).events)
            {
                if (scheduled.end > now)
                {
                    response.notificationServerEvents.Add(new NotificationServerEvent
                    {
                        id = scheduled.id, title = scheduled.key, message = scheduled.message, startDate = scheduled.start, endDate = scheduled.end
                    });
                }
            }
        }
    }
}
