// Stands in for the game server's account endpoints: init, login, merge, resetplayer, report, and the
// identity report host's POST (CIDSReport). It keeps the players in <state>/account.json: each one's
// ids (zenmetorId, the login id the client calls userId), its current session key, the devices and
// Facebook ids that log in as it, the player a merge sent it to; the reports and identity reports
// received. Login makes a new player for a device it does not know and finds the same one for a
// device or login id it knows; it answers a ban or a merge conflict only when what it keeps says so
// (the player's saved User.banned bit 1; two of its players named by one login).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using AppProtos;

namespace GameServer
{
    public class Player
    {
        public string zenmetorId;
        public string userId;
        public string sessionKey;
        public List<string> devices = new List<string>();
        public List<string> facebookIds = new List<string>();
        // After a merge that kept the other account: the zenmetorId this player's logins go to.
        public string mergedInto;
    }

    public class PlayerReport
    {
        public string reporter;
        public string zenmetorId;
        public string realRapId;
        public int reportType;
        public long time;
    }

    public class IdentityReport
    {
        public long time;
        public JsonElement report;
    }

    public class AccountState
    {
        public List<Player> players = new List<Player>();
        public List<PlayerReport> reports = new List<PlayerReport>();
        // By the report's playerId, the latest one.
        public Dictionary<string, IdentityReport> identities = new Dictionary<string, IdentityReport>();
    }

    public static class Account
    {
        const string Area = "account";

        // The key NetworkManager holds (_key); ComputeHash hashes the body, then the session key, then it.
        const string HashKey = "YOUR_HASH_KEY";

        static AccountState State(Server server)
        {
            return server.Area<AccountState>(Area);
        }

        public static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// The "hash" header as NetworkManager.ComputeHash makes it: MD5 (lower-case hex) of the body
        /// followed by the client's session key, if it has one, and the hash key.
        /// </summary>
        public static bool HashMatches(Server server, byte[] body, string hash)
        {
            if (Hash(body, string.Empty) == hash)
            {
                return true;
            }
            return State(server).players.Any(p => !string.IsNullOrEmpty(p.sessionKey) && Hash(body, p.sessionKey) == hash);
        }

        static string Hash(byte[] body, string sessionKey)
        {
            byte[] key = Encoding.UTF8.GetBytes(sessionKey + HashKey);
            byte[] all = new byte[body.Length + key.Length];
            Array.Copy(body, all, body.Length);
            Array.Copy(key, 0, all, body.Length, key.Length);
            return Convert.ToHexString(MD5.HashData(all)).ToLowerInvariant();
        }

        /// <summary>
        /// The player whose current session the request's payloadSecurity carries, or null.
        /// </summary>
        public static Player Session(Server server, PayloadSecurity security)
        {
            if (security == null || string.IsNullOrEmpty(security.sessionKey))
            {
                return null;
            }
            return State(server).players.Find(p => p.userId == security.userId && p.sessionKey == security.sessionKey);
        }

        /// <summary>
        /// What the client keeps and sends back on its next calls (NetworkManager.ValidatePayloadSecurity).
        /// </summary>
        public static PayloadSecurity Security(Server server, Player player)
        {
            PayloadSecurity security = new PayloadSecurity();
            security.zenmetorId = player.zenmetorId;
            security.userId = player.userId;
            security.sessionKey = player.sessionKey;
            security.syncSeq = Saves.Of(server, player.zenmetorId).syncSeq;
            return security;
        }

        static Player Find(AccountState state, Func<Player, bool> match)
        {
            Player player = state.players.FirstOrDefault(match);
            while (player != null && player.mergedInto != null)
            {
                string next = player.mergedInto;
                player = state.players.Find(p => p.zenmetorId == next);
            }
            return player;
        }

        static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }

        static Error Banned(Server server, Player player)
        {
            if ((Saves.Of(server, player.zenmetorId).user.banned & 1) != 0)
            {
                return new Error { message = Error.ErrorMessage.BANNED_USER };
            }
            return null;
        }

        /// <summary>
        /// The config file the config host serves for a version (StarServerEndpoint's form: a header
        /// line, then key,value lines).
        /// </summary>
        static Dictionary<string, string> Config(Server server, string version)
        {
            Dictionary<string, string> config = new Dictionary<string, string>();
            string file = Path.Combine(server.DataFolder, "GlobalConfig", "prod", "config_" + version + ".csv");
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file).Skip(1))
                {
                    string[] cells = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (cells.Length >= 2)
                    {
                        config[cells[0]] = cells[1];
                    }
                }
            }
            return config;
        }

        [Endpoint("init")]
        static InitResponse Init(InitRequest request, Server server)
        {
            InitResponse response = new InitResponse();
            Dictionary<string, string> config = Config(server, request.gameVersion);
            string value;
            if (config.TryGetValue("gamedataURL", out value))
            {
                response.gamedataURL = value;
            }
            if (config.TryGetValue("appURL", out value))
            {
                response.appURL = value;
            }
            response.serverTime = Now();
            return response;
        }

        [Endpoint("login")]
        static LoginResponse Login(LoginRequest request, Server server)
        {
            AccountState state = State(server);
            LoginResponse response = new LoginResponse();

            Player byId = request.id == string.Empty ? null : Find(state, p => p.userId == request.id);
            Player byDevice = request.unityId == string.Empty ? null : Find(state, p => p.devices.Contains(request.unityId));
            Player byFacebook = request.facebookId == string.Empty ? null : Find(state, p => p.facebookIds.Contains(request.facebookId));

            Player player = byId ?? byDevice ?? byFacebook;
            if (player == null)
            {
                player = new Player { zenmetorId = NewId(), userId = NewId() };
                state.players.Add(player);
                response.status = LoginResponse.Status.NewUserCreated;
            }
            else
            {
                response.status = LoginResponse.Status.ExistingUserFound;
            }
            // A device or Facebook id that no player has yet logs in as this one from now on.
            if (request.unityId != string.Empty && !state.players.Any(p => p.devices.Contains(request.unityId)))
            {
                player.devices.Add(request.unityId);
            }
            if (request.facebookId != string.Empty && !state.players.Any(p => p.facebookIds.Contains(request.facebookId)))
            {
                player.facebookIds.Add(request.facebookId);
            }
            player.sessionKey = NewId();

            PlayerSave save = Saves.Of(server, player.zenmetorId);
            save.user.gameVersion = request.gameVersion;
            response.payloadSecurity = Security(server, player);
            response.users.Add(save.user);

            // Another player that this login's device or Facebook id belongs to: the client asks which to keep.
            Player other = new Player[] { byFacebook, byDevice }.FirstOrDefault(p => p != null && p != player);
            response.error = Banned(server, player);
            if (response.error == null && other != null)
            {
                response.error = new Error { message = Error.ErrorMessage.MERGE_CONFLICT };
                response.users.Add(Saves.Of(server, other.zenmetorId).user);
            }

            server.Keep(Area);
            Saves.Keep(server);
            return response;
        }

        /// <summary>
        /// Keeps the selected one of two players: the other's devices and Facebook ids, and its later
        /// logins, go to it.
        /// </summary>
        [Endpoint("merge")]
        static MergeResponse Merge(MergeRequest request, Server server)
        {
            AccountState state = State(server);
            MergeResponse response = new MergeResponse();
            Player player = Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }

            Player one = Find(state, p => p.zenmetorId == request.zenmetorId1);
            Player two = Find(state, p => p.zenmetorId == request.zenmetorId2);
            Player selected = request.selectedZenmetorId == request.zenmetorId1 ? one :
                              request.selectedZenmetorId == request.zenmetorId2 ? two : null;
            if (one == null || two == null || one == two || selected == null || (player != one && player != two))
            {
                response.error = new Error { message = Error.ErrorMessage.UserNotFound };
                return response;
            }

            Player dropped = selected == one ? two : one;
            selected.devices.AddRange(dropped.devices.Except(selected.devices));
            selected.facebookIds.AddRange(dropped.facebookIds.Except(selected.facebookIds));
            dropped.devices.Clear();
            dropped.facebookIds.Clear();
            dropped.mergedInto = selected.zenmetorId;
            dropped.sessionKey = null;
            selected.sessionKey = NewId();

            response.payloadSecurity = Security(server, selected);
            response.user = Saves.Of(server, selected.zenmetorId).user;
            response.error = Banned(server, selected);
            server.Keep(Area);
            return response;
        }

        /// <summary>
        /// Clears the fields of the player's save whose UserWebInfo.DirtyFlag bits the flag sets.
        /// </summary>
        [Endpoint("resetplayer")]
        static ResetPlayerResponse ResetPlayer(ResetPlayerRequest request, Server server)
        {
            ResetPlayerResponse response = new ResetPlayerResponse();
            Player player = Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            response.result = Saves.Reset(server, player.zenmetorId, request.flag);
            response.payloadSecurity = Security(server, player);
            return response;
        }

        [Endpoint("report")]
        static ReportResponse Report(ReportRequest request, Server server)
        {
            ReportResponse response = new ReportResponse();
            Player player = Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            State(server).reports.Add(new PlayerReport
            {
                reporter = player.zenmetorId,
                zenmetorId = request.zenmetorId,
                realRapId = request.realRapId,
                reportType = (int)request.reportType,
                time = Now(),
            });
            server.Keep(Area);
            response.payloadSecurity = Security(server, player);
            return response;
        }

        /// <summary>
        /// The identity report host (CIDSReport): a JSON object naming the player (playerId) with its
        /// devices and credentials. Keeps the latest one a player and answers it.
        /// </summary>
        [Endpoint("/v1/identity")]
        static Reply Identity(Request request)
        {
            JsonElement report;
            try
            {
                using (JsonDocument document = JsonDocument.Parse(request.Body))
                {
                    report = document.RootElement.Clone();
                }
            }
            catch (JsonException)
            {
                return Reply.Text(400, "The identity report is not JSON");
            }
            JsonElement playerId;
            if (report.ValueKind != JsonValueKind.Object || !report.TryGetProperty("playerId", out playerId) ||
                playerId.ValueKind != JsonValueKind.String || playerId.GetString() == string.Empty)
            {
                return Reply.Text(400, "The identity report names no playerId");
            }

            AccountState state = State(request.Server);
            IdentityReport kept = new IdentityReport { time = Now(), report = report };
            state.identities[playerId.GetString()] = kept;
            request.Server.Keep(Area);
            return Reply.Text(200, JsonSerializer.Serialize(kept, new JsonSerializerOptions { IncludeFields = true }), "application/json");
        }
    }
}
