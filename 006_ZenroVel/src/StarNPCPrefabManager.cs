/*
 * Looks up NPC data by name and prepares NPC prefabs during loading. The SetupCharacterPrefabs
 * coroutine loads an NPC list from the npcs asset bundle into dataNpcAssetList. It then pairs
 * prefabs from the npcgameobjects bundle with the inspector-assigned npcAssetList by prefab name,
 * swaps Spine skeleton data into the project prefabs and points the bundle NPC entries at those
 * prefabs. GetNPC and the fame, fan and style queries built on it prefer dataNpcAssetList and fall
 * back to npcAssetList, so their results depend on whether that setup has run.
 */
using UnityEngine;
using System.Collections;
using pellaNo.GameSystems;
using pellaNo.Collections;
using static pellaNo.gtVariableTable;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System;
using Spine.Unity;
using Spine;

public class StarNPCPrefabManager : MonoBehaviour
{

    /// <summary>
    /// Inspector-assigned list: the fallback for GetNPC and the only list HasNPC checks.
    /// </summary>
    public NPCList npcAssetList;
    /// <summary>
    /// Filled only by SetupCharacterPrefabs from the npcs bundle; until then it is null and
    /// GetDataNPC returns null.
    /// </summary>
    private NPCList dataNpcAssetList;

    [System.Serializable]
    public class NPCPrefab
    {
        public string name;
        public int fameRank;
        public string id;
        public GameObject prefab;
    }
    
    public Material skel;
    
    public Dictionary<string, GameObject> npcPrefabObjects = new Dictionary<string, GameObject>();
    
    public GameObject GetUpdatedPrefab(string objName)
    {
        return null;
    }

    /// <summary>
    /// Names match ignoring case under the current culture, and an entry in the bundle list wins
    /// over an inspector entry with the same name.
    /// </summary>
    public NPCData GetNPC(string id)
    {

        var data = GetDataNPC(id);

        if (data != null)
        {
            return data;
        }

        if (npcAssetList == null)
        {
            return null;
        }

        if (npcAssetList.NpcList == null)
        {
            return null;
        }

        var npc = npcAssetList.NpcList.FirstOrDefault(n => n != null && string.Equals(n.name, id, StringComparison.CurrentCultureIgnoreCase));

        if (npc == null)
        {
            return null;
        }

        return npc;
    }

    public NPCData GetDataNPC(string id)
    {
        if (dataNpcAssetList == null)
        {
            return null;
        }
        
        if (dataNpcAssetList.NpcList == null)
        {
            return null;
        }

        var npc = dataNpcAssetList.NpcList.FirstOrDefault(n => n != null && string.Equals(n.name, id, StringComparison.CurrentCultureIgnoreCase));

        if (npc == null)
        {
            return null;
        }

        return npc;
    }

    /// <summary>
    /// Unlike GetNPC, this checks only npcAssetList and compares names exactly, so a case
    /// difference or a bundle-only NPC gives false.
    /// </summary>
    public bool HasNPC(string id)
    {
        if (npcAssetList == null)
        {
            return false;
        }
        
        if (npcAssetList.NpcList == null)
        {
            return false;
        }

        var npc = npcAssetList.NpcList.FirstOrDefault(n => n != null && n.name == id);

        if (npc == null)
        {
            return false;
        }

        return true;

    }

    /// <summary>
    /// Uses the previous-rank lookup on BaseFame, and returns 0 when the id is not found.
    /// </summary>
    public int GetFameRank(string id)
    {

        var npc = GetNPC(id);


        if (npc != null)
        {
            return StarUtilities.GetPreviousFameRankIndex(npc.BaseFame);
        }

        return 0;

    }

    public int GetFans(string id)
    {
        var npc = GetNPC(id);

        if (npc != null)
        {
            
            return StarUtilities.GetNumFans(npc.BaseFame);
     


        }

        return 0;
    }

    /// <summary>
    /// Returns an empty string when the NPC is unknown or FameData has no info for its rank.
    /// </summary>
    public string GetFameRankLetter(string id)
    {
        var npcData = GetNPC(id);

        var rankString = string.Empty;

        if (npcData != null)
        {
            
            var npcRank = StarUtilities.GetPreviousFameRankIndex(npcData.BaseFame);
            
            var RankInfo = StarUtilities.FameData.GetRankInfo(npcRank);

            if (RankInfo != null)
            {
                return RankInfo.letterRank;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// The style comes from StarPlayerInfo's rule for the NPC's default customizations, and is 0
    /// when there is no NPC or no default customization.
    /// </summary>
    public int GetStyle(string id)
    {

        var npc = GetNPC(id);

        if (npc == null)
        {

            return 0;
        }

        var custConfig = npc.DefaultCustomization;

        if (custConfig != null)
        {

            return StarPlayerInfo.Instance.GetStyleForCustomizations(custConfig.Customizations);
        }

        return 0;

    }


    public IEnumerator SetupCharacterPrefabs()
    {



        // Only the exact value FALSE skips bundle loading; the load stage still advances, so
        // loading continues.
        if (StarServerEndpoint.GetServerConfigValue("BUNDLE_NPC") == "FALSE")
        {
            StarProjectLoadScene.NextLoadStage();
            yield break;
        }

        // step 1) load our npc asset bundle into the asset bundle manager
        yield return StarAssetBundleManager.Instance.LoadAssetBundle("npcs");

        StarProjectLoadScene.IncLoadPercent(1);

        // step 2) if it is loaded, then save a reference to the npc list object
        if (StarAssetBundleManager.Instance.IsAssetBundleLoaded("npcs"))
        {
            //save a local reference
            var loadedNpcList = StarAssetBundleManager.Instance.LoadAssetFile<NPCList>("npcs", "NPC List");
            if (loadedNpcList != null)
            {
                // A failed asset load keeps whatever dataNpcAssetList held before.
                dataNpcAssetList = loadedNpcList;
            }
            
        }

        
        // step 3) unload our asset bundle from memory
        StarAssetBundleManager.Instance.unloadAssetBundle("npcs");
        

        // step3) swap on all of the incorrect material ids
        yield return StarAssetBundleManager.Instance.LoadAssetBundle("npcgameobjects");

        StarProjectLoadScene.IncLoadPercent(1);

        if (StarAssetBundleManager.Instance.IsAssetBundleLoaded("npcgameobjects"))
        {
            var prefabNames = StarAssetBundleManager.Instance.GetAllAssetNames("npcgameobjects");

            skel = Resources.Load<Material>("skeleton");

            for (var i = 0; i < prefabNames.Length; ++i)
            {

                var prefabId = prefabNames[i];

                if (prefabId.Contains("/"))
                {

                    // Asset names may carry a folder path; only the part after the last slash is
                    // passed as the asset name, so a/b/c becomes c.
                    prefabId = prefabId.Substring(prefabId.LastIndexOf("/") + 1);
                }

                var dataPrefab = StarAssetBundleManager.Instance.LoadAssetFile<GameObject>("npcgameobjects", prefabId);

                if (dataPrefab != null)
                {

                    for (var baseNpcIndex = 0; baseNpcIndex < npcAssetList.NpcList.Count; ++baseNpcIndex)
                    {

                        // A bundle prefab pairs with an inspector NPC by prefab name, and that NPC
                        // then pairs with a bundle data entry by NPC name.
                        if (npcAssetList.NpcList[baseNpcIndex] != null && npcAssetList.NpcList[baseNpcIndex].characterPrefab != null &&
                            npcAssetList.NpcList[baseNpcIndex].characterPrefab.name == dataPrefab.name)
                        {

                            var dataNpcIndex = dataNpcAssetList == null ? -1 : dataNpcAssetList.NpcList.FindIndex(delegate(NPCData n)
                            {
                                return n != null && n.name == npcAssetList.NpcList[baseNpcIndex].name;
                            });

                            if (dataNpcIndex != -1)
                            {

                                GameObject baseObj = npcAssetList.NpcList[baseNpcIndex].characterPrefab;

                                // Spine data is swapped only when the project prefab has both a
                                // StarSpineComponent and a SkeletonAnimation below it.
                                if( baseObj != null && baseObj.GetComponentInChildren<StarSpineComponent>() != null &&
                           baseObj.GetComponentInChildren<SkeletonAnimation>() != null )
                                {
                                    SkeletonAnimation[] dataSkelAnim = dataPrefab.GetComponentsInChildren<SkeletonAnimation>();
                                    SkeletonAnimation[] baseSkelAnim = baseObj.GetComponentsInChildren<SkeletonAnimation>();

                                    // SkeletonAnimations pair by their order in the hierarchy, up
                                    // to the shorter array; the loop stops at the first project
                                    // animation that has no data asset.
                                    for( int j = 0; j < dataSkelAnim.Length && j < baseSkelAnim.Length; ++j )
                                    {
                                        if( baseSkelAnim[j].skeletonDataAsset == null )
                                        {
                                            break;
                                        }

                                        // The atlas array is cloned before the swap, so the
                                        // project prefab keeps its own atlases while taking the
                                        // bundle's skeleton data; Reset then rebuilds the
                                        // animation from the new data.
                                        AtlasAsset[] tempHolder = (AtlasAsset[])baseSkelAnim[j].skeletonDataAsset.atlasAssets.Clone();

                                        baseSkelAnim[j].skeletonDataAsset = dataSkelAnim[j].GetComponent<SkeletonAnimation>().skeletonDataAsset;
                                        baseSkelAnim[j].skeletonDataAsset.atlasAssets = tempHolder;

                                        baseSkelAnim[j].Reset();
                                    }
                                }
                                
                                // The bundle data entry now points at the project prefab, so
                                // GetNPC, which prefers bundle data, returns that prefab; this
                                // happens even when no Spine swap took place.
                                dataNpcAssetList.NpcList[ dataNpcIndex ].characterPrefab = baseObj;
                            }
                        }
                    }
                }
            }
        }

        StarAssetBundleManager.Instance.unloadAssetBundle("npcgameobjects");

        // If we got this far, then we're done with assets.
        StarProjectLoadScene.NextLoadStage();

        yield break;



    }

    /// <summary>
    /// Adds a component of original's runtime type to destination and copies each field that
    /// GetFields returns, which are public fields only, so properties and private state are not
    /// copied.
    /// </summary>
    Component CopyComponent( Component original, GameObject destination )
    {
        System.Type type = original.GetType();
        Component copy = destination.AddComponent( type );
        // Copied fields can be restricted with BindingFlags
        System.Reflection.FieldInfo[] fields = type.GetFields();

        foreach( System.Reflection.FieldInfo field in fields )
        {
            field.SetValue( copy, field.GetValue( original ) );
        }
        return copy;
    }


    private void updateCharacterPrefabs()
    {
    }
}
