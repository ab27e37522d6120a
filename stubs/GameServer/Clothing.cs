// Stands in for the game server's clothing look-ups: /api/findcurrclt (what players wear, the
// PlayerCurrentClothing bytes their last sync sent) and /api/findcltinfo (their clothing save group,
// GROUP_CLOTHINGINFO as it came). Both answer from the saves Saves.cs keeps; a player the server
// does not know, or one that has synced no clothing, is left out of the answer.
using System.Collections.Generic;
using AppProtos;

namespace GameServer
{
    public static class Clothing
    {
        static IEnumerable<ZenmetorIdClothing> Find(Server server, List<string> zenmetorIds, System.Func<User, byte[]> bytes)
        {
            SavesState saves = server.Area<SavesState>("saves");
            foreach (string id in zenmetorIds)
            {
                PlayerSave save;
                if (saves.players.TryGetValue(id, out save) && bytes(save.user) != null)
                {
                    yield return new ZenmetorIdClothing { zenmetorId = id, currentClothing = bytes(save.user) };
                }
            }
        }

        [Endpoint("findcurrclt")]
        static FindCurrentClothingResponse FindCurrent(FindCurrentClothingRequest request, Server server)
        {
            FindCurrentClothingResponse response = new FindCurrentClothingResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            response.zenmetorIdClothings.AddRange(Find(server, request.zenmetorIds, u => u.currentClothing));
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        [Endpoint("findcltinfo")]
        static FindClothingInfoResponse FindInfo(FindClothingInfoRequest request, Server server)
        {
            FindClothingInfoResponse response = new FindClothingInfoResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            response.zenmetorIdClothings.AddRange(Find(server, request.zenmetorIds, u => u.clothingInfo));
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }
    }
}
