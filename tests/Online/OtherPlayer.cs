using System;
using System.IO;
using System.Net.Http;
using AppProtos;
using AppProtoSerializers;

namespace ZenroVel.Tests.Online
{
    /// <summary>
    /// A second player, on another device, using the same server through its API as its own game
    /// would: it logs in with a device id of its own and posts protobuf requests.
    /// </summary>
    public sealed class OtherPlayer
    {
        static readonly HttpClient http = new HttpClient();
        readonly MySerializer serializer = new MySerializer();
        readonly string server;

        public PayloadSecurity Security { get; private set; }
        public string ZenmetorId { get { return Security.zenmetorId; } }

        public OtherPlayer(string serverAddress, string device, string name = null)
        {
            server = "http://" + serverAddress + "/starBackend/api/";
            Security = Post<LoginResponse>("login", new LoginRequest { unityId = device, gameVersion = "1.2.0" }).payloadSecurity;
            if (name != null)
            {
                // Its game syncs the name it chose.
                Post<SyncResponse>("sync", new SyncRequest { user = new User { username = name }, dirtyIndicator = 1 << (int)UserWebInfo.DirtyFlag.UserName });
            }
        }

        /// <summary>Posts the request (with this player's session) and reads the answer.</summary>
        public T Post<T>(string endpoint, object request)
        {
            if (Security != null)
            {
                request.GetType().GetProperty("payloadSecurity").SetValue(request, Security);
            }
            MemoryStream body = new MemoryStream();
            serializer.Serialize(body, request);
            HttpResponseMessage reply = http.PostAsync(server + endpoint, new ByteArrayContent(body.ToArray())).Result;
            reply.EnsureSuccessStatusCode();
            return (T)serializer.Deserialize(new MemoryStream(reply.Content.ReadAsByteArrayAsync().Result), null, typeof(T));
        }

        /// <summary>Uploads a recorded rap (a short silent WAV) as its game does; returns it.</summary>
        public RealRap PostRap(string name)
        {
            byte[] wav = new byte[44 + 800];
            System.Text.Encoding.ASCII.GetBytes("RIFF").CopyTo(wav, 0);
            System.BitConverter.GetBytes(wav.Length - 8).CopyTo(wav, 4);
            System.Text.Encoding.ASCII.GetBytes("WAVEfmt ").CopyTo(wav, 8);
            System.BitConverter.GetBytes(16).CopyTo(wav, 16);
            System.BitConverter.GetBytes((short)1).CopyTo(wav, 20);
            System.BitConverter.GetBytes((short)1).CopyTo(wav, 22);
            System.BitConverter.GetBytes(8000).CopyTo(wav, 24);
            System.BitConverter.GetBytes(16000).CopyTo(wav, 28);
            System.BitConverter.GetBytes((short)2).CopyTo(wav, 32);
            System.BitConverter.GetBytes((short)16).CopyTo(wav, 34);
            System.Text.Encoding.ASCII.GetBytes("data").CopyTo(wav, 36);
            System.BitConverter.GetBytes(800).CopyTo(wav, 40);
            CreateRealRapRequest create = new CreateRealRapRequest { realRap = new RealRap { realRapName = name, realRapLength = 1 }, rapAudio = wav };
            return Post<CreateRealRapResponse>("createrealrap", create).realRap;
        }

        /// <summary>Makes and publishes an album of this player; returns its id.</summary>
        public string PublishAlbum(string songName)
        {
            UpsertAlbumsRequest upsert = new UpsertAlbumsRequest();
            upsert.albums.Add(new Album { songName = songName, genre = "hip hop" });
            Album album = Post<UpsertAlbumsResponse>("upsertalbums", upsert).albums[0];
            PublishAlbumsRequest publish = new PublishAlbumsRequest();
            publish.albums.Add(album);
            Post<PublishAlbumsResponse>("publishalbums", publish);
            return album.id;
        }
    }
}
