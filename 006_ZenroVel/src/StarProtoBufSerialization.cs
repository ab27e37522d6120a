/*
 * Keeps save data as one byte array per hashed type id, and moves it between registered save
 * objects, local group files and the network user object. Init clears the caches and builds the
 * save groups, then LoadAll fills rawSaveData unless a wipe is requested; RegisterAndLoadSaveData
 * then hands each object its bytes. SaveAll writes the objects marked for save, rebuilds each
 * group that holds a changed type, and passes it through WriteDataArray (serialize, gzip, encrypt)
 * to a file named after the group. The instance save and load methods take saveLoadLock, which the
 * same thread can take again while nested.
 */
using PlayerSaveSerializers;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using Ionic.Zlib;

public class StarProtoBufSerialization : MonoBehaviour
{
    /// <summary>
    /// Registered save objects keyed by their typeID string.
    /// </summary>
    Dictionary<string, StarSaveManager.ProtoSave> registeredSaveData = new Dictionary<string, StarSaveManager.ProtoSave>();
    /// <summary>
    /// Each type's last loaded or saved bytes, keyed by gtHelpers.Hash(typeID) rather than the
    /// string.
    /// </summary>
    Dictionary<int, byte[]> rawSaveData = new Dictionary<int, byte[]>();

    UnityEngine.Object saveLoadLock = new UnityEngine.Object();

	protected static StarProtoBufSerialization s_PBInstance = null;
    public static string savePath = string.Empty;

    private static MyPlayerSerializer _playerSerializer = new MyPlayerSerializer();
    
    public static MyPlayerSerializer PlayerSerializer
    {
        get { return _playerSerializer; }
    }

    public static StarProtoBufSerialization Instance
    {
        get
        {
            if (s_PBInstance == null)
            {
                return null;
            }
            return s_PBInstance;
        }
    }
	
	public void Awake()
	{
		// Another instance on a different GameObject destroys that whole GameObject, so the first
		// instance remains the singleton.
		if(StarProtoBufSerialization.s_PBInstance)
		{
            if (StarProtoBufSerialization.s_PBInstance.gameObject != this.gameObject)
            {

                DestroyImmediate(this.gameObject);
            }
		}
		else
		{
			StarProtoBufSerialization.s_PBInstance = this;
		}
	}

    public static bool Exists()
    {
        return(s_PBInstance != null);
    }

    public void Init()
    {
        rawSaveData.Clear();
        registeredSaveData.Clear();

        // Ends with "/" so group names can be appended directly to form file paths.
        savePath = StarGameManager.Instance.persistentDataPath + "/";

        StarSaveManager.SaveGroups.setUpSaveGroups();

        // Load the game
        if (!pellaNo.Manager.gtGameManager.wipeSave)
        {
            LoadAll();
        }
    }

    #region Helper Methods for setting up different game data types
    /// <summary>
    /// Call after Init so that loaded bytes are already in rawSaveData; a typeID that is already
    /// registered makes Dictionary.Add throw.
    /// </summary>
    public void RegisterAndLoadSaveData(string typeID, string name, StarSaveManager.ProtoSave pObject)
    {
        registeredSaveData.Add(typeID, pObject);
        Load(typeID);
    }

    /// <summary>
    /// An unknown typeID is ignored, and the type's cached bytes in rawSaveData stay.
    /// </summary>
    public void UnregisterSaveData(string typeID)
    {
        if (typeID == null)
        {
            throw new System.ArgumentNullException("typeID");
        }

        if (registeredSaveData.ContainsKey(typeID))
        {
            registeredSaveData.Remove(typeID);
        }
    }
    #endregion

    public static byte[] ProtobufToBytes(object protobufObject)
    {
        using (MemoryStream memoryStream = new MemoryStream())
        {
            PlayerSerializer.Serialize(memoryStream, protobufObject);
            return memoryStream.ToArray();
        }
    }

    /// <summary>
    /// The as-cast yields null when the deserialized object is not a T.
    /// </summary>
    public static T BytesToProtobuf<T>(byte[] bytes) where T : class
    {
        using (MemoryStream memoryStream = new MemoryStream(bytes))
        {
            return PlayerSerializer.Deserialize(memoryStream, null, typeof(T)) as T;
        }
    }

    // Helper method to quickly store data
    void Save(string typeID, StarSaveManager.ProtoSave pObject, ref Dictionary<int, bool> updatedSaveData)
    {
        lock (saveLoadLock)
        {
            int typeHash = gtHelpers.Hash(typeID);
            // Records for every registered type whether it changed this round; two typeIDs with
            // the same hash would make Add throw.
            updatedSaveData.Add(typeHash, pObject.markForSave);

            if (!pObject.markForSave) return;

            MemoryStream stream = new MemoryStream();
            pObject.Save(ref stream);
            // Cleared so that the next SaveAll skips this object unless it is marked again.
            pObject.markForSave = false;

            if (rawSaveData.ContainsKey(typeHash))
            {
                rawSaveData[typeHash] = stream.ToArray();
            }
            else
            {
                rawSaveData.Add(typeHash, stream.ToArray());
            }

            stream.Close();
        }
    }

    public void SaveAll(bool syncWeb = false)
    {
        lock (saveLoadLock)
        {
            /*****************
             * Gather updated (markForSave) data and encrypted
             *****************/
            Dictionary<int, bool> updatedSaveData = new Dictionary<int, bool>();

            foreach (string typeID in registeredSaveData.Keys)
            {
                Save(typeID, registeredSaveData[typeID], ref updatedSaveData);
            }

            /*****************
            * Go through Foreach, counting each bool, for each save group
            *****************/
            List<byte[]> saveGroups = new List<byte[]>();

            // A group is rewritten when at least one of its types was marked for save this round;
            // "abort" means that a write is needed.
            for (int i = 0; i < StarSaveManager.SaveGroups.groups.Count; i++)
            {
                bool abort = false;
                for (int j = 0; j < StarSaveManager.SaveGroups.groups[i].SaveTypes.Count; j++)
                {
                    int typeId = gtHelpers.Hash(StarSaveManager.SaveGroups.groups[i].SaveTypes[j]);
                    if (updatedSaveData.ContainsKey(typeId) && updatedSaveData[typeId])
                    {
                        abort = true;
                        break;
                    }
                }

                /*****************
                 * If required for ****ANY**** components, 
                 *                    serializing to file for whole group
                 *****************/
                if (!abort)
                {
                    // The null placeholder keeps saveGroups[i] aligned with groups[i] for
                    // SaveLocal and leaves that group's file untouched.
                    saveGroups.Add(null);
                    continue;
                }

                PlayerSave.SaveGroup proto = new PlayerSave.SaveGroup();
                proto.groupName = StarSaveManager.SaveGroups.groups[i].SaveGroupName;

                // The whole group is rewritten: unchanged types reuse their cached bytes, and a
                // type never loaded or saved gets null data.
                for (int j = 0; j < StarSaveManager.SaveGroups.groups[i].SaveTypes.Count; j++)
                {
                    PlayerSave.SaveSection saveSection = new PlayerSave.SaveSection();
                    saveSection.typeId = gtHelpers.Hash(StarSaveManager.SaveGroups.groups[i].SaveTypes[j]);

                    if (rawSaveData.ContainsKey(saveSection.typeId))
                        saveSection.componentData = rawSaveData[saveSection.typeId];
                    else
                        saveSection.componentData = null;

                    proto.sections.Add(saveSection);
                }

                byte[] outputData = null;
                WriteDataArray(proto, ref outputData);

                saveGroups.Add(outputData);
            }

            SaveLocal(ref saveGroups);
            // The web sync runs after the local write; SaveWeb returns at once when the network is
            // disabled.
            if (syncWeb) SaveWeb();
            saveGroups.Clear();
        }
    }

    private void SaveLocal(ref List<byte[]> saveGroups)
    {
        lock (saveLoadLock)
        {

            for (int i = 0; i < StarSaveManager.SaveGroups.groups.Count; i++)
            {
                if (saveGroups[i] != null)
                {
                    // Overwrites the group file with the encrypted group bytes.
                    System.IO.File.WriteAllBytes(savePath + StarSaveManager.SaveGroups.groups[i].SaveGroupName, saveGroups[i]);
                }
            }
        }
    }

    private void SaveWeb()
    {
        lock (saveLoadLock)
        {
            if (pellaNo.Manager.gtGameManager.instance.disableNetwork) return;

            int payloadID = NetworkManager.Instance.userInfo.SaveUserObject();
            StarSyncProcess.Sync( payloadID );
        }
    }

    void Load(string typeID)
    {
        lock (saveLoadLock)
        {
            int typeHash = gtHelpers.Hash(typeID);
            // Without stored bytes, the object keeps its current state.
            if (rawSaveData.ContainsKey(typeHash))
            {
                MemoryStream stream;
                stream = new MemoryStream(rawSaveData[typeHash]);
                registeredSaveData[typeID].Load(stream);

                stream.Close();
            }
        }
    }

    void LoadAll()
    {
        lock (saveLoadLock)
        {
            /***************
            * Load all groups
            ***************/
            Dictionary<string, byte[]> loadedGroups = new Dictionary<string, byte[]>();

            LoadLocal(ref loadedGroups);
            // Stored as a string in PlayerPrefs with default "0"; ulong.Parse throws on
            // non-numeric text.
            ulong syncSeq = ulong.Parse(PlayerPrefs.GetString("syncSeq", "0"));
            bool hasWebSave = false;

            // Prefers the web save only when the server's sequence is newer than the local one.
            if (NetworkManager.Instance.GetPayloadSecurity() != null && NetworkManager.Instance.GetPayloadSecurity().syncSeq > syncSeq)
                hasWebSave = true;

            if (!StarGameManager.Instance.disableNetwork)
            {
                // LoadWeb gets the same dictionary that already holds the local groups.
                LoadWeb(ref loadedGroups, hasWebSave);
            }
            /***************
             * Split up data in raw save and process
             * **************/
            foreach (byte[] groupData in loadedGroups.Values)
            {
                if (groupData == null || groupData.Length == 0) continue;

                byte[] actualGroupData = groupData;

                PlayerSave.SaveGroup sg = (PlayerSave.SaveGroup)LoadDataArray(ref actualGroupData, typeof(PlayerSave.SaveGroup));

                if (sg != null)
                {
                    for (int j = 0; j < sg.sections.Count; j++)
                    {
                        // The first section seen for a type id wins; later ones with the same id
                        // are skipped.
                        if (!rawSaveData.ContainsKey(sg.sections[j].typeId))
                            rawSaveData.Add(sg.sections[j].typeId, sg.sections[j].componentData);
                    }
                }
            }
        }
    }

    private void LoadLocal(ref Dictionary<string, byte[]> saveGroups)
    {
        lock (saveLoadLock)
        {
            for (int i = 0; i < StarSaveManager.SaveGroups.groups.Count; i++)
            {

                if (System.IO.File.Exists(savePath + StarSaveManager.SaveGroups.groups[i].SaveGroupName))
                {
                    var data = System.IO.File.ReadAllBytes(savePath + StarSaveManager.SaveGroups.groups[i].SaveGroupName);

                    // Two groups with the same name would make Add throw.
                    saveGroups.Add(StarSaveManager.SaveGroups.groups[i].SaveGroupName, data);
                }
            }
        }
    }

    private void LoadWeb(ref Dictionary<string, byte[]> saveGroups, bool useWebSave)
    {
        lock (saveLoadLock)
        {
            NetworkManager.Instance.userInfo.LoadUserObject(ref saveGroups, useWebSave);
        }
    }
    #region Raw byte Array compression/decompression admin helpers
    public static void WriteDataArray(System.Object protoObject, ref byte[] outputData)
    {
        byte[] serializedData;
        using (var memoryStream = new MemoryStream())
        {
            PlayerSerializer.Serialize(memoryStream, protoObject);
            serializedData = memoryStream.ToArray();
        }

        byte[] compressedData;
        using (var memoryStream = new MemoryStream())
        {
            // The GZipStream is disposed before ToArray, so the final block and trailer are in the
            // array; the CryptoStream below is closed for the same reason, so its final block is
            // written.
            using (var zipStream = new GZipStream(memoryStream, CompressionMode.Compress))
                zipStream.Write(serializedData, 0, serializedData.Length);
            compressedData = memoryStream.ToArray();
        }

        byte[] encryptedData;
        using (var memoryStream = new MemoryStream())
        {
            using (var cryptoStream = new CryptoStream(memoryStream, StarGameManager.Instance.tdes.CreateEncryptor(), CryptoStreamMode.Write))
                cryptoStream.Write(compressedData, 0, compressedData.Length);
            encryptedData = memoryStream.ToArray();
        }

        outputData = encryptedData;
    }

    public static System.Object LoadDataArray(ref byte[] compressedData, System.Type type)
    {
        byte[] decryptedData;
        using (MemoryStream memoryStream = new MemoryStream(compressedData))
        {
            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, StarGameManager.Instance.tdes.CreateDecryptor(), CryptoStreamMode.Read))
            {
                // One read may give fewer bytes than asked for, so it is repeated until the end.
                int read = 0, count;
                while ((count = cryptoStream.Read(compressedData, read, compressedData.Length - read)) > 0)
                    read += count;
            }
            decryptedData = memoryStream.ToArray();
        }

        byte[] uncompressedData;
        // Decompresses in 4096-byte reads until Read returns 0, collecting them in
        // uncompressedStream.
        using (var zipStream = new GZipStream(new MemoryStream(decryptedData), CompressionMode.Decompress))
        {
            const int size = 4096;
            byte[] buffer = new byte[size];
            using (var uncompressedStream = new MemoryStream())
            {
                var count = 0;
                do
                {
                    count = zipStream.Read(buffer, 0, size);
                    if (count > 0)
                        uncompressedStream.Write(buffer, 0, count);
                } while (count > 0);

                uncompressedData = uncompressedStream.ToArray();
            }
        }

        object returnValue = null;
        using (MemoryStream memoryStream = new MemoryStream(uncompressedData))
        {
            // The requested type decides what is built; the caller casts the result.
            returnValue = PlayerSerializer.Deserialize(memoryStream, null, type);
        }

        return returnValue;
    }
    #endregion
}
