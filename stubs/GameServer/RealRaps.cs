// Stands in for the game server's real raps (recorded raps): /api/createrealrap, /api/findrealrap,
// and the GETs of a rap's audio (.../api/realrap/<id>, its address .../api/realrap/<id>.wav ending in
// the type of the WAV the game uploads) and icon (.../api/realrapicon/<id>). It keeps
// the raps (with who liked each, see Albums' votes) in <state>/realraps.json and their files as they
// came under <state>/realraps/. A rap created gets a new id, the session's player as author, the time
// and the addresses of its files on this server; a search finds it from then on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AppProtos;

namespace GameServer
{
    public class KeptRap
    {
        public RealRap rap;
        public List<string> likers = new List<string>();
    }

    public class RealRapsState
    {
        public List<KeptRap> raps = new List<KeptRap>();
    }

    public static class RealRaps
    {
        const string Area = "realraps";

        public static RealRapsState State(Server server)
        {
            return server.Area<RealRapsState>(Area);
        }

        public static KeptRap Find(Server server, string id)
        {
            return State(server).raps.Find(r => r.rap.id == id);
        }

        public static void Keep(Server server)
        {
            server.Keep(Area);
        }

        static string FileOf(Server server, string id, string kind)
        {
            return Path.Combine(server.StateFolder, Area, id + "." + kind);
        }

        [Endpoint("createrealrap")]
        static CreateRealRapResponse Create(CreateRealRapRequest request, Server server)
        {
            CreateRealRapResponse response = new CreateRealRapResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            if (request.realRap == null || request.rapAudio == null || request.rapAudio.Length == 0)
            {
                response.error = new Error { message = Error.ErrorMessage.EmptyPayload };
                return response;
            }

            RealRap rap = request.realRap;
            rap.id = Guid.NewGuid().ToString("N");
            rap.authorId = player.zenmetorId;
            rap.dateCreated = rap.dateLastUpdated = Account.Now();
            Directory.CreateDirectory(Path.Combine(server.StateFolder, Area));
            File.WriteAllBytes(FileOf(server, rap.id, "audio"), request.rapAudio);
            rap.rapAudioURL = server.Url + "/api/realrap/" + rap.id + ".wav";
            if (request.iconImage != null && request.iconImage.Length > 0)
            {
                File.WriteAllBytes(FileOf(server, rap.id, "icon"), request.iconImage);
                rap.iconImageURL = server.Url + "/api/realrapicon/" + rap.id;
            }
            State(server).raps.Add(new KeptRap { rap = rap });
            Keep(server);

            response.realRap = rap;
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        /// <summary>
        /// The raps named by id, or else the author's raps, newest first; deleted ones are left out.
        /// </summary>
        [Endpoint("findrealrap")]
        static FindRealRapResponse FindRealRap(FindRealRapRequest request, Server server)
        {
            FindRealRapResponse response = new FindRealRapResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            IEnumerable<RealRap> raps = State(server).raps.Select(r => r.rap).Where(r => !r.deleted);
            raps = request.realRapIds.Count > 0 ? raps.Where(r => request.realRapIds.Contains(r.id)) : raps.Where(r => r.authorId == request.zenmetorId);
            response.realRaps.AddRange(raps.OrderByDescending(r => r.dateCreated));
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        static Reply FileReply(Request request, string kind)
        {
            string id = Path.GetFileNameWithoutExtension(request.Path);
            KeptRap kept = Find(request.Server, id);
            string file = kept == null ? null : FileOf(request.Server, id, kind);
            if (file == null || !File.Exists(file))
            {
                return Reply.Text(404, "Not found");
            }
            return new Reply { Body = File.ReadAllBytes(file) };
        }

        [Endpoint("realrap/")]
        static Reply Audio(Request request)
        {
            return FileReply(request, "audio");
        }

        [Endpoint("realrapicon/")]
        static Reply Icon(Request request)
        {
            return FileReply(request, "icon");
        }
    }
}
