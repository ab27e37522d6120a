// Stands in for the game server's cribs: /api/saveroomdata keeps the rooms a player saves (their
// furniture, each item's id, place and facing), giving a new room its server id; /api/getroomcribitem
// answers a player's rooms as saved; /api/getcrib answers the cribs a player owns, as their last sync
// sent them (User.cribId). What it keeps is in <state>/crib.json. A player saves only their own rooms.
using System;
using System.Collections.Generic;
using AppProtos;

namespace GameServer
{
    public class CribState
    {
        // By "<playerId>/<roomId>".
        public Dictionary<string, Room> rooms = new Dictionary<string, Room>();
    }

    public static class Crib
    {
        const string Area = "crib";

        static string Key(string playerId, string roomId)
        {
            return playerId + "/" + roomId;
        }

        /// <summary>
        /// The room as last saved, or null.
        /// </summary>
        public static Room RoomOf(Server server, string playerId, string roomId)
        {
            Room room;
            server.Area<CribState>(Area).rooms.TryGetValue(Key(playerId, roomId), out room);
            return room;
        }

        [Endpoint("saveroomdata")]
        static SaveCribItemResponse Save(SaveCribItemRequest request, Server server)
        {
            SaveCribItemResponse response = new SaveCribItemResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            CribState state = server.Area<CribState>(Area);
            foreach (Room room in request.rooms)
            {
                if (room.playerId != player.zenmetorId)
                {
                    response.error = new Error { message = Error.ErrorMessage.UserNotFound };
                    return response;
                }
            }
            foreach (Room room in request.rooms)
            {
                Room kept = RoomOf(server, room.playerId, room.roomId);
                room.id = kept != null ? kept.id : Guid.NewGuid().ToString("N");
                state.rooms[Key(room.playerId, room.roomId)] = room;
                response.rooms.Add(room);
            }
            server.Keep(Area);
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        [Endpoint("getroomcribitem")]
        static GetRoomCribItemResponse Get(GetRoomCribItemRequest request, Server server)
        {
            GetRoomCribItemResponse response = new GetRoomCribItemResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            foreach (string roomId in request.roomId)
            {
                Room room = RoomOf(server, request.playerId, roomId);
                if (room != null)
                {
                    RoomCribItem found = new RoomCribItem { roomId = room.roomId, playerId = room.playerId, id = room.id };
                    found.cribItems.AddRange(room.cribItems);
                    response.cribRoomData.Add(found);
                }
            }
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        [Endpoint("getcrib")]
        static CribResponse Owned(CribRequest request, Server server)
        {
            CribResponse response = new CribResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            PlayerSave save;
            if (server.Area<SavesState>("saves").players.TryGetValue(request.zenmetorId, out save))
            {
                response.cribId.AddRange(save.user.cribId);
            }
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }
    }
}
