/*
 * Checks the program's start and its asset bundle delivery against the files its test server
 * serves. Served maps a file name into the served data folder, and Cdn is where the program reads
 * its manifests from. Each bundle test edits a served manifest or folder, runs the download or
 * load routines to the end, and asserts on what the bundle manager then reports. The finally
 * blocks put the served files back and download the data manifest again. That way the program's
 * CRCs match the served files for the tests that follow.
 */
using System.IO;
using pellaNo;
using UnityEngine;
using Xunit;

namespace ZenroVel.Tests.Start
{
    /// <summary>The start (boot, asset delivery, update check) as the load stages run it.</summary>
    [Collection(StartedProgram.Collection)]
    public class StartTests
    {
        readonly StartedProgram program;

        public StartTests(StartedProgram program)
        {
            this.program = program;
        }

        // Where the CheckForUpdates stage reads the manifests (the CDN folder of this build).
        static string Cdn
        {
            // Built from the network manager's game data url; the tests rely on it reaching the
            // same files that Served edits.
            get { return APluginManager.getAssetBundlePath(NetworkManager.Instance.gameDataUrl); }
        }

        string Served(string file)
        {
            // Served bundles sit in a folder per bundle name and CRC, as in strings/1001.
            return Path.Combine(program.ServerData, "Telrotec", "Android", "GOOGLE", "Prod", "0", file);
        }

        [Fact]
        public void A_new_player_starts_in_character_creation_with_the_game_data_loaded()
        {
            // A new player's first scene is character creation, and the load stages have reached
            // LoadLevel with loading finished.
            Assert.Equal("character_creation", program.FirstScene);
            Assert.Equal((int)StarProjectLoadScene.ELoadStage.LoadLevel, StarProjectLoadScene.m_CurrentLoadingStage);
            Assert.False(StarGameManager.Instance.IsLoading);
            Assert.False(string.IsNullOrEmpty(NetworkUserProxy.Instance.ZenmetorId));
            // the identity report (CIDSLogin) reached its host as JSON naming the player
            Assert.Contains("\"playerId\": \"" + NetworkUserProxy.Instance.ZenmetorId + "\"", File.ReadAllText(Path.Combine(program.Server.StateFolder, "account.json")));
            // from the bundles the load downloaded: lists, npcs, abtests
            Assert.Equal("30", gtVariableTable.ListManager.GetItemAtIndex("designer_variables:save_time", 0));
            Assert.Equal("Dee", StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetNPC("Dee").DisplayName);
            Assert.Equal(1, gtVariableTable.GetValue("load_tips"));
            // from Resources: the level table
            Assert.Equal(1, StarPlayerInfo.Instance.m_CurLevel);
            Assert.Equal(20, StarPlayerInfo.Instance.m_MaxEnergy);
        }

        [Fact]
        public void A_data_manifest_with_a_changed_crc_makes_the_program_download_that_bundle_again()
        {
            // The data manifest lists each bundle with its name and CRC.
            string manifest = Served(StarAssetBundleManager.Instance.GetDataManifestName());
            string kept = File.ReadAllText(manifest);
            // Copies the served bundle under CRC 1002, so the server has a file for the new CRC.
            StartedProgram.Copy(Served("strings/1001"), Served("strings/1002"));
            // The search text must match the manifest's entry exactly, or Replace changes nothing
            // and the CRC stays 1001.
            File.WriteAllText(manifest, kept.Replace("{\"name\":\"strings\",\"crc\":\"1001\"", "{\"name\":\"strings\",\"crc\":\"1002\""));
            // The folder where the program caches bundles, with the CRC as the file extension.
            string cache = Path.Combine(Application.temporaryCachePath, "AssetBundles");
            try
            {
                Assert.True(program.RunToEnd(StarGameDataDownload.Instance.DownloadDataManifest(Cdn, "/" + StarAssetBundleManager.Instance.GetDataManifestName())));
                // The manager's CRC changes only once the edited manifest has been downloaded.
                Assert.Equal("1002", StarAssetBundleManager.Instance.GetAssetBundleCRC("strings"));

                Assert.True(program.RunToEnd(StarAssetBundleManager.Instance.LoadAssetBundle("strings")));
                Assert.True(StarAssetBundleManager.Instance.IsAssetBundleLoaded("strings"));
                // Exactly one cached file carries the new CRC, so the bundle was downloaded again
                // for it.
                Assert.Single(Directory.GetFiles(cache, "*.1002"));
            }
            finally
            {
                // Unloads the bundle, restores the manifest and downloads it again, so the CRC is
                // back to 1001 for later tests.
                StarAssetBundleManager.Instance.unloadAssetBundle("strings");
                File.WriteAllText(manifest, kept);
                program.RunToEnd(StarGameDataDownload.Instance.DownloadDataManifest(Cdn, "/" + StarAssetBundleManager.Instance.GetDataManifestName()));
            }
        }

        [Fact]
        public void A_bundle_whose_crc_is_unchanged_loads_from_the_cache_without_the_server()
        {
            // Moving the served folder away means a load can only succeed from the program's
            // cache.
            string served = Served("strings/1001");
            string away = served + ".away";
            Directory.Move(served, away);
            try
            {
                // The CRC is unchanged, so the cached copy still counts as current.
                Assert.Equal("1001", StarAssetBundleManager.Instance.GetAssetBundleCRC("strings"));
                Assert.True(program.RunToEnd(StarAssetBundleManager.Instance.LoadAssetBundle("strings")));
                Assert.True(StarAssetBundleManager.Instance.IsAssetBundleLoaded("strings"));
            }
            finally
            {
                StarAssetBundleManager.Instance.unloadAssetBundle("strings");
                Directory.Move(away, served);
            }
        }

        [Fact]
        public void A_cache_container_loaded_again_keeps_one_read_stream_open_and_still_serves_its_asset()
        {
            // a container as the data caches list them: its index (count, then hash, offset and
            // size) and one packed bundle holding the text asset "probe"
            MemoryStream zipped = new MemoryStream();
            // leaveOpen keeps the zipped stream readable after the archive is disposed; disposing
            // the archive finishes the zip bytes before ToArray.
            using (System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(zipped, System.IO.Compression.ZipArchiveMode.Create, true))
            using (StreamWriter text = new StreamWriter(zip.CreateEntry("probe.txt").Open()))
                text.Write("packed");
            byte[] packed = zipped.ToArray();
            MemoryStream container = new MemoryStream();
            using (BinaryWriter writer = new BinaryWriter(container))
            {
                // The index holds the count 1, the asset's hash, the offset 16 and the size; 16 is
                // where the packed bytes start, right after these four header values.
                writer.Write(1);
                writer.Write(gtHelpers.Hash("probe"));
                writer.Write(16);
                writer.Write(packed.Length);
                writer.Write(packed);
            }
            // Served under the bundle-name and CRC folder layout, as the other bundles are.
            Directory.CreateDirectory(Served("probe.bin/1001"));
            File.WriteAllBytes(Served("probe.bin/1001/probe.bin"), container.ToArray());
            string manifest = Served(StarAssetBundleManager.Instance.GetDataManifestName());
            string kept = File.ReadAllText(manifest);
            // Adds a probe.bin entry with CRC 1001 just before the strings entry, so the manifest
            // download lists the container.
            File.WriteAllText(manifest, kept.Replace("{\"name\":\"strings\"", "{\"name\":\"probe.bin\",\"crc\":\"1001\",\"assetSize\":\"\"},\n{\"name\":\"strings\""));
            // A full path, so it compares equal to the link targets read below.
            string cached = Path.GetFullPath(StarCacheableObject.GetCacheBundlePath("probe.bin", "1001"));
            try
            {
                Assert.True(program.RunToEnd(StarGameDataDownload.Instance.DownloadDataManifest(Cdn, "/" + StarAssetBundleManager.Instance.GetDataManifestName())));

                // downloaded and cached, then loaded again from the cache, as each load does
                Assert.True(program.RunToEnd(StarAssetBundleManager.Instance.LoadAssetBundle("probe.bin")));
                // The first load downloads the container and leaves it in the cache.
                Assert.True(File.Exists(cached));
                // The second load comes from the cached file.
                Assert.True(program.RunToEnd(StarAssetBundleManager.Instance.LoadAssetBundle("probe.bin")));

                // On Linux, /proc/self/fd lists the process's open descriptors as links; exactly
                // one points at the cached file, so loading it again does not open a second read
                // stream.
                Assert.Single(Directory.GetFiles("/proc/self/fd"), fd => new FileInfo(fd).LinkTarget == cached);
                // The asset is read through the index from the zipped bytes and its text comes
                // back whole.
                Assert.Equal("packed", StarAssetBundleManager.Instance.LoadCacheAssetFile<TextAsset>("probe", string.Empty, "probe").text);
            }
            finally
            {
                File.WriteAllText(manifest, kept);
                Directory.Delete(Served("probe.bin"), true);
                program.RunToEnd(StarGameDataDownload.Instance.DownloadDataManifest(Cdn, "/" + StarAssetBundleManager.Instance.GetDataManifestName()));
            }
        }

        [Fact]
        public void A_client_manifest_with_forceUpdate_stops_at_the_update_prompt()
        {
            string manifest = Served(StarAssetBundleManager.Instance.GetClientManifestName());
            string kept = File.ReadAllText(manifest);
            // Sets forceUpdate in the served client manifest, so the next download sees a required
            // update.
            File.WriteAllText(manifest, kept.Replace("\"forceUpdate\":false", "\"forceUpdate\":true"));
            bool done = false;
            try
            {
                StarGameDataDownload download = StarGameDataDownload.Instance;
                // Then marks done only after the manifest routine returns; with the prompt up, the
                // routine must never return.
                download.StartCoroutine(Then(download.DownloadClientManifest(Cdn + "/" + StarAssetBundleManager.Instance.GetClientManifestName()), () => done = true));
                Assert.True(program.RunUntil(() => StarDialogManager.Instance.isOpened));
                // Thirty more frames give the routine time to go past the prompt; done still false
                // shows it stopped there.
                EngineLoop.RunFrames(30);

                Assert.False(done);
                Assert.Equal("An update for Spotlight Tycoon is available!", StarDialogManager.Instance.GetBodyText());
            }
            finally
            {
                // the player leaves the prompt by closing the program
                StarGameDataDownload.Instance.StopAllCoroutines();
                // StopAllCoroutines ends both Then and the routine it started, since both run on
                // the download instance; the dialogs are then hidden and the manifest put back.
                StarDialogManager.Instance.Hide();
                if (StarGameManager.Instance.transitionObject.IsErrorDialogUp())
                    StarGameManager.Instance.transitionObject.HideErrorDialog();
                File.WriteAllText(manifest, kept);
            }
        }

        /// <summary>
        /// Starts the routine as a coroutine on the download instance and waits for it, then runs
        /// the action.
        /// </summary>
        static System.Collections.IEnumerator Then(System.Collections.IEnumerator routine, System.Action then)
        {
            yield return StarGameDataDownload.Instance.StartCoroutine(routine);
            then();
        }
    }
}
