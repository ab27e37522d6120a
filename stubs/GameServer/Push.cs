// Stands in for the game server's push registration: /api/regpush. It keeps each player's device
// push tokens (with the device type) in <state>/push.json; nothing is ever pushed from here.
using System.Collections.Generic;
using AppProtos;

namespace GameServer
{
    public class PushToken
    {
        public DeviceType deviceType;
        public string deviceToken;
    }

    public class PushState
    {
        // By zenmetorId.
        public Dictionary<string, List<PushToken>> tokens = new Dictionary<string, List<PushToken>>();
    }

    public static class Push
    {
        const string Area = "push";

        [Endpoint("regpush")]
        static RegPushResponse RegPush(RegPushRequest request, Server server)
        {
            RegPushResponse response = new RegPushResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            if (string.IsNullOrEmpty(request.deviceToken))
            {
                response.error = new Error { message = Error.ErrorMessage.EmptyPayload };
                return response;
            }

            PushState state = server.Area<PushState>(Area);
            List<PushToken> tokens;
            if (!state.tokens.TryGetValue(player.zenmetorId, out tokens))
            {
                tokens = new List<PushToken>();
                state.tokens[player.zenmetorId] = tokens;
            }
            if (!tokens.Exists(t => t.deviceToken == request.deviceToken))
            {
                tokens.Add(new PushToken { deviceType = request.deviceType, deviceToken = request.deviceToken });
            }
            server.Keep(Area);
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }
    }
}
