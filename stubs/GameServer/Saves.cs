// Stands in for the game server's player saves: /api/sync. It keeps each player's save in
// <state>/saves.json as the contract's User (the save groups' bytes as they came) and a sync
// sequence. A sync takes the fields whose UserWebInfo.DirtyFlag bits its dirtyIndicator sets,
// counts the sequence up and answers it in payloadSecurity; login hands the kept User back, and a
// client whose last sync is older than the sequence loads it (StarProtoBufSerialization.LoadAll); the
// brackets of its published albums (Brackets.ToSave) go into a save it takes, after the answer.
using System;
using System.Collections.Generic;
using System.Linq;
using AppProtos;

namespace GameServer
{
    public class PlayerSave
    {
        public ulong syncSeq;
        public User user = new User();
    }

    public class SavesState
    {
        // By zenmetorId.
        public Dictionary<string, PlayerSave> players = new Dictionary<string, PlayerSave>();
    }

    public static class Saves
    {
        const string Area = "saves";

        // The User field of each UserWebInfo.DirtyFlag bit (none for the street cred and relation bits).
        static readonly Tuple<string, Action<User, User>>[] fields =
        {
            Field("energy", (from, to) => to.energy = from.energy),
            Field("xp", (from, to) => to.xp = from.xp),
            Field("level", (from, to) => to.level = from.level),
            Field("softCurrency", (from, to) => to.softCurrency = from.softCurrency),
            Field("hardCurrency", (from, to) => to.hardCurrency = from.hardCurrency),
            Field("clothingInfo", (from, to) => to.clothingInfo = from.clothingInfo),
            Field("currentClothing", (from, to) => to.currentClothing = from.currentClothing),
            Field("questData", (from, to) => to.questData = from.questData),
            Field("projectData", (from, to) => to.projectData = from.projectData),
            Field("npcData", (from, to) => to.npcData = from.npcData),
            Field("gameSave", (from, to) => to.gameSave = from.gameSave),
            Field("friends", (from, to) => Replace(to.friends, from.friends)),
            Field("username", (from, to) => to.username = from.username),
            Field("isBoy", (from, to) => to.isBoy = from.isBoy),
            Field("style", (from, to) => to.style = from.style),
            Field("fame", (from, to) => to.fame = from.fame),
            null, null, null, null, null, null,
            Field("description", (from, to) => to.description = from.description),
            Field("motto", (from, to) => to.motto = from.motto),
            Field("fans", (from, to) => to.fans = from.fans),
            Field("guildName", (from, to) => to.guildName = from.guildName),
            Field("cribId", (from, to) => Replace(to.cribId, from.cribId)),
            Field("lockedCribId", (from, to) => Replace(to.lockedCribId, from.lockedCribId)),
            Field("thirdCurrency", (from, to) => to.thirdCurrency = from.thirdCurrency),
            Field("blackList", (from, to) => Replace(to.blackList, from.blackList)),
        };

        static Tuple<string, Action<User, User>> Field(string name, Action<User, User> copy)
        {
            return Tuple.Create(name, copy);
        }

        static void Replace<T>(List<T> to, List<T> from)
        {
            List<T> copy = new List<T>(from);
            to.Clear();
            to.AddRange(copy);
        }

        /// <summary>
        /// Copies the fields whose bits are set; returns their names.
        /// </summary>
        static List<string> Copy(User from, User to, int bits)
        {
            List<string> copied = new List<string>();
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i] != null && (bits & (1 << i)) != 0)
                {
                    fields[i].Item2(from, to);
                    copied.Add(fields[i].Item1);
                }
            }
            return copied;
        }

        /// <summary>
        /// The player's save, made empty on first use.
        /// </summary>
        public static PlayerSave Of(Server server, string zenmetorId)
        {
            SavesState state = server.Area<SavesState>(Area);
            PlayerSave save;
            if (!state.players.TryGetValue(zenmetorId, out save))
            {
                save = new PlayerSave();
                save.user.zenmetorId = zenmetorId;
                save.user.dateCreated = Account.Now();
                save.user.dateLastUpdated = save.user.dateCreated;
                state.players[zenmetorId] = save;
            }
            return save;
        }

        public static void Keep(Server server)
        {
            server.Keep(Area);
        }

        /// <summary>
        /// Clears the fields whose bits the flag sets, as a new sequence that the client loads.
        /// </summary>
        public static string Reset(Server server, string zenmetorId, int flag)
        {
            PlayerSave save = Of(server, zenmetorId);
            List<string> cleared = Copy(new User(), save.user, flag);
            save.syncSeq++;
            save.user.dateLastUpdated = Account.Now();
            Keep(server);
            return "reset " + string.Join(",", cleared);
        }

        [Endpoint("sync")]
        static SyncResponse Sync(SyncRequest request, Server server)
        {
            SyncResponse response = new SyncResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }

            PlayerSave save = Of(server, player.zenmetorId);
            if (request.user != null)
            {
                Copy(request.user, save.user, request.dirtyIndicator);
            }
            save.syncSeq++;
            save.user.dateLastUpdated = Account.Now();
            Keep(server);

            response.payloadSecurity = Account.Security(server, player);
            Brackets.ToSave(server, save);
            Messages.Deliver(server, player.zenmetorId, response);
            Events.Deliver(server, response);
            return response;
        }
    }
}
