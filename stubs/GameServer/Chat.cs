// Stands in for the game server's friend finding for the chat and social screens: /api/findgluids
// maps social (Facebook) ids to the players that logged in with them (Account's facebookIds).
using AppProtos;

namespace GameServer
{
    public static class Chat
    {
        [Endpoint("findgluids")]
        static FindZenmetorIdsResponse FindGluids(FindZenmetorIdsRequest request, Server server)
        {
            FindZenmetorIdsResponse response = new FindZenmetorIdsResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            foreach (SocialId socialId in request.socialIds)
            {
                Player found = server.Area<AccountState>("account").players.Find(p => p.mergedInto == null && p.facebookIds.Contains(socialId.id));
                if (found != null)
                {
                    response.socialIdZenmetorIds.Add(new SocialIdZenmetorId { socialId = socialId, zenmetorId = found.zenmetorId });
                }
            }
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }
    }
}
