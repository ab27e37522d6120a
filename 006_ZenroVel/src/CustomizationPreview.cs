/*
 * Previews an NPC's customizations in a scene where the player avatar is hidden. SetupNpc spawns
 * the NPC, finds its front and back Spine components and snapshots its customization table and
 * color regions twice: once as the editable current state and once as the originals.
 * UpdateCustomizations and UpdateColorRegions change the current state, reapply it to both spines
 * through SetCustomizations and raise CustomizationUpdated. ResetCustomizationsAndColorRegions
 * reapplies the originals, copies them back into the current state and raises CustomizationsReset.
 * The update and reset methods need SetupNpc to have run to its end first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using pellaNo.Collections;

public class CustomizationPreview : MonoBehaviour
{
    /// <summary>
    /// Keyed by slot hash and edited in place by UpdateCustomizations.
    /// </summary>
    private gtHashTable<StarPlayerInfo.Customization> currentPlayerCustomizations;

    private ColorRegionData[] currentColorRegions;

    /// <summary>
    /// Holds copies of the NPC's starting entries, so edits to the current table never reach them.
    /// </summary>
    private gtHashTable<StarPlayerInfo.Customization> originalCustomizations;

    private ColorRegionData[] originalColorRegions;

    private TestAISpawner spawner;
    private GameObject npc;
    private NPCData data;

    public StarSpineComponent Spine { get; private set; }
    public StarSpineComponent SpineBack { get; private set; }

    public string CustomizationFilePath = "Clothing/avatar_customization";

    public event Action CustomizationUpdated;
    public event Action CustomizationsReset;

    public void Start()
    {
        // Hides the parent of the Player-tagged object so that only the preview NPC is shown.
        GameObject playerAvatar = GameObject.FindGameObjectWithTag("Player");
        if (playerAvatar != null && playerAvatar.transform.parent != null)
        {
            playerAvatar.transform.parent.gameObject.SetActive(false);
        }

        spawner = GameObject.FindObjectOfType<TestAISpawner>();
    }


    public void SetupNpc(NPCData npcData)
    {
        data = npcData;
        //If there is an old NPC, destroy it
        if (npc != null)
        {
            Destroy(npc);
        }

        // Spawns at 5, 5 with the NPC's default customization. A null result leaves no NPC and
        // skips all setup.
        npc = spawner.SpawnAt(5, 5, data.GetCharacterPrefab(), data.DefaultCustomization, string.Empty, true);

        if (npc == null)
        {
            return;
        }

        var spines = npc.GetComponentsInChildren<StarSpineComponent>();
        foreach (var spine in spines)
        {
            // Spines are told apart by GameObject name, and any other child spine is ignored.
            switch (spine.name)
            {
                case "TestCharacter":
                    Spine = spine;
                    break;
                case "TestCharacterBack":
                    SpineBack = spine;
                    break;
            }
        }

        if (Spine == null)
        {
            return;
        }

        if (SpineBack == null)
        {
            return;
        }

        // Setup stops here unless the back spine's character type contains "_back", and the tables
        // are left as they were.
        if (!SpineBack.characterType.Contains("_back"))
        {
            return;
        }

        var custData = Spine.storedCustData;
        currentPlayerCustomizations = custData.GetCustomizationTable();

        // Color regions are copied entry by entry into new values for both the current and the
        // original arrays, so neither shares entries with the spine's stored data.
        currentColorRegions = new ColorRegionData[custData.ColorRegions.Length];
        for (var i = 0; i < custData.ColorRegions.Length; i++)
        {
            currentColorRegions[i] = new ColorRegionData()
            {
                Index = custData.ColorRegions[i].Index,
                Name = custData.ColorRegions[i].Name
            };
        }

        originalCustomizations = new gtHashTable<StarPlayerInfo.Customization>();
        foreach (int key in currentPlayerCustomizations.Keys)
        {
            var cust = new StarPlayerInfo.Customization(currentPlayerCustomizations[key]);
            originalCustomizations.Add(key, cust);
        }

        originalColorRegions = new ColorRegionData[custData.ColorRegions.Length];
        for (var i = 0; i < custData.ColorRegions.Length; i++)
        {
            originalColorRegions[i] = new ColorRegionData()
            {
                Index = custData.ColorRegions[i].Index,
                Name = custData.ColorRegions[i].Name
            };
        }

        if (CustomizationUpdated != null)
        {
            CustomizationUpdated();
        }
    }

    public void UpdateColorRegions(ColorRegionData[] colors)
    {
        // Keeps the caller's array itself, so later changes the caller makes to that array show up
        // in the current state.
        currentColorRegions = colors;

        SetCustomizations(currentPlayerCustomizations, currentColorRegions);

        if (CustomizationUpdated != null)
        {
            CustomizationUpdated();
        }
    }

    public void UpdateCustomizations(int slotHash, StarPlayerInfo.Customization cust, string selectedCustomization)
    {
        // Adds a slot that is not yet present, or replaces the existing entry for that slot hash.
        if (!currentPlayerCustomizations.ContainsKey(slotHash))
        {
            currentPlayerCustomizations.Add(slotHash, cust);
        }
        else
        {
            currentPlayerCustomizations[slotHash] = cust;
        }

        SetCustomizations(currentPlayerCustomizations, currentColorRegions);

        if (CustomizationUpdated != null)
        {
            CustomizationUpdated();
        }
    }

    public ColorRegionData[] GetColorRegions()
    {
        // Returns a cloned array, so the caller cannot swap entries in the current one.
        return currentColorRegions.Clone() as ColorRegionData[];
    }

    public void ResetCustomizationsAndColorRegions()
    {
        // The originals are applied to the spines before the current table is rebuilt from new
        // copies, so later edits still leave the originals untouched.
        SetCustomizations(originalCustomizations, originalColorRegions);

        currentPlayerCustomizations.Clear();
        foreach (int key in originalCustomizations.Keys)
        {
            var cust = new StarPlayerInfo.Customization(originalCustomizations[key]);
            currentPlayerCustomizations.Add(key, cust);
        }

        // Overwrites the current color array in place, entry by entry, from the originals.
        for (var i = 0; i < originalColorRegions.Length; i++)
        {
            currentColorRegions[i] = new ColorRegionData()
            {
                Index = originalColorRegions[i].Index,
                Name = originalColorRegions[i].Name
            };
        }

        if (CustomizationsReset != null)
        {
            CustomizationsReset();
        }
    }

    private void SetCustomizations(gtHashTable<StarPlayerInfo.Customization> customizations, ColorRegionData[] colorRegions)
    {
        // The front and back spines get the same table and colors, so the two views stay in step.
        Spine.UpdateCustomizations(customizations, colorRegions, StarPlayerInfo.Instance.DefinedColors, string.Empty);
        SpineBack.UpdateCustomizations(customizations, colorRegions, StarPlayerInfo.Instance.DefinedColors, string.Empty);
    }

    public StarSpineInfo.SpineInfo GetSpineInfo()
    {
        return Spine.info;
    }

    public List<StarPlayerInfo.Customization> GetCurrentCustomizations()
    {
        // Returns a copy of each entry, or null before any NPC has been set up.
        return currentPlayerCustomizations != null ? currentPlayerCustomizations.Keys.Cast<int>().Select(key => new StarPlayerInfo.Customization(currentPlayerCustomizations[key])).ToList() : null;
    }
}
