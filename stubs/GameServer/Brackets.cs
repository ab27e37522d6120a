// Stands in for the game server's end of a leaderboard week: once a published album's
// leaderBoardEndTime has passed, its final results are set from what the albums area keeps (Albums):
// its rank in its bracket and on the global leaderboard, the number of albums in its bracket, its
// votes and the sales they earned (a vote is one sale, as the leaderboard's score counts them).
// Until then they stay -1. The albums are closed as they are asked for (findalbums, finduseralbums).
// An album's bracket goes back to its author through the save (ToSave), where the game reads a
// song's bracket key.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GameServer
{
    public static class Brackets
    {
        public static void CloseEnded(Server server)
        {
            bool closed = false;
            foreach (KeptAlbum kept in Albums.State(server).albums)
            {
                if (!kept.published || kept.album.finalVoteCounter != -1 || kept.album.leaderBoardEndTime > Account.Now())
                {
                    continue;
                }
                List<AppProtos.LeaderboardEntry> bracket = Albums.Ranking(server, kept.album.bracketKey);
                kept.album.finalBracketRank = bracket.Find(e => e.albumId == kept.album.id).rank;
                kept.album.finalBracketAlbumCount = bracket.Count;
                kept.album.finalGlobalRank = Albums.Ranking(server, string.Empty).Find(e => e.albumId == kept.album.id).rank;
                kept.album.finalVoteCounter = kept.voters.Count;
                kept.album.finalScore = kept.voters.Count;
                closed = true;
            }
            if (closed)
            {
                server.Keep("albums");
            }
        }

        /// <summary>
        /// Each song of the player's project data (GROUP_PROJECTINFO as the game writes it, its "PPID"
        /// section) whose album is published gets the album's bracket key. A save so changed takes a
        /// newer sync sequence than the game's, so the game loads it at its next start
        /// (StarProtoBufSerialization.LoadAll).
        /// </summary>
        public static void ToSave(Server server, PlayerSave save)
        {
            if (save.user.projectData == null)
            {
                return;
            }
            using (TripleDES cipher = SaveCipher())
            {
                global::PlayerSave.SaveGroup group = Read<global::PlayerSave.SaveGroup>(Unzip(Run(cipher.CreateDecryptor(), save.user.projectData)));
                global::PlayerSave.SaveSection section = group.sections.Find(s => s.typeId == Hash("PPID"));
                if (section == null || section.componentData == null)
                {
                    return;
                }
                global::PlayerSave.PlayerProjectData data = Read<global::PlayerSave.PlayerProjectData>(section.componentData);
                bool changed = false;
                foreach (global::PlayerSave.SongInfo song in data.songs)
                {
                    KeptAlbum kept = Albums.Find(server, song.albumID);
                    if (kept != null && kept.published && song.bracketKey != kept.album.bracketKey)
                    {
                        song.bracketKey = kept.album.bracketKey;
                        changed = true;
                    }
                }
                if (!changed)
                {
                    return;
                }
                section.componentData = Write(data);
                save.user.projectData = Run(cipher.CreateEncryptor(), Zip(Write(group)));
            }
            save.syncSeq++;
            Saves.Keep(server);
        }

        // The game's save groups (StarProtoBufSerialization.WriteDataArray): the SaveGroup, zipped,
        // then encrypted with the game's key and IV (StarGameManager).
        static TripleDES SaveCipher()
        {
            TripleDES cipher = TripleDES.Create();
            cipher.Key = Enumerable.Range(0, 16).Select(i => (byte)i).ToArray();
            cipher.IV = Enumerable.Range(0, 8).Select(i => (byte)i).ToArray();
            return cipher;
        }

        static byte[] Run(ICryptoTransform transform, byte[] data)
        {
            using (transform)
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }

        static byte[] Unzip(byte[] zipped)
        {
            MemoryStream plain = new MemoryStream();
            using (GZipStream zip = new GZipStream(new MemoryStream(zipped), CompressionMode.Decompress))
            {
                zip.CopyTo(plain);
            }
            return plain.ToArray();
        }

        static byte[] Zip(byte[] plain)
        {
            MemoryStream zipped = new MemoryStream();
            using (GZipStream zip = new GZipStream(zipped, CompressionMode.Compress))
            {
                zip.Write(plain, 0, plain.Length);
            }
            return zipped.ToArray();
        }

        static T Read<T>(byte[] bytes)
        {
            return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(bytes));
        }

        static byte[] Write(object contract)
        {
            MemoryStream bytes = new MemoryStream();
            ProtoBuf.Serializer.NonGeneric.Serialize(bytes, contract);
            return bytes.ToArray();
        }

        // A save section's type id: gtHelpers.Hash, 32-bit FNV-1a over UTF-8.
        static int Hash(string text)
        {
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(text))
            {
                hash = (hash ^ b) * 16777619;
            }
            return (int)hash;
        }
    }
}
