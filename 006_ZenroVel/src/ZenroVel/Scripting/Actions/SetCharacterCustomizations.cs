namespace ZenroVel.Scripting.Actions
{
    using ZenroVel.Scripting.Types;
    using static GameScript;
    using pellaNo;
    using UnityEngine;

    [ScriptAction]
    [ScriptCategories(Categories.Characters)]
    public class SetCharacterCustomizations : ScriptAction
    {
        public MultiCustomizationSelector Target;
        public bool Additive = false;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.SetCharacterCustomization;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }

        /// <summary>
        /// Applies one customization asset to the player or to an NPC. In additive mode it is
        /// merged into what the character already wears. Otherwise it replaces the whole set.
        /// Always returns false.
        /// </summary>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Apply all customizations from a changing room to the player/npc;

            // Don't error out if StarPlayerInfo does not exist
            // There are systems (like TelrotecExpoCoords) that play this script without loading in a player
            if (Target.IsPlayer && StarPlayerInfo.Instance == null)
            {
                return false;
            }

            // Get the customization selection
            string selectionId;
            // Only the player uses the male variant, and only when the player is a boy. NPCs
            // always use Customization.
            if (Target.IsPlayer && StarPlayerInfo.Instance.m_isBoy)
            {
                selectionId = Target.MaleCustomization.customization;
            }
            else
            {
                selectionId = Target.Customization.customization;
            }

            // An unset selection does nothing.
            if (string.IsNullOrEmpty(selectionId))
            {
                return false;
            }

            // Try to load the resources
            CustomizationData Data = StarResources.Load<CustomizationData>("GameContent/NPCs/" + selectionId);			

            if (Data == null)
            {
                return false;
            }

            // The player's object is looked up as "player_avatar". This may be null for the
            // player, which is allowed: the stored table is still updated further down.
            GameObject NPCObject = ScriptManager.Instance.GetCharacterForScript(instance, Target.IsPlayer ? "player_avatar" : Target.npcId);

            var ExistingCustomizations = (pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization>)null;
            var NewCustomizations = (pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization>)null;

            if (Target.IsPlayer)
            {
                ExistingCustomizations = StarPlayerInfo.Instance.m_PlayerCustomizations;
            }
            else
            {
                // An NPC has no stored table apart from its rig, so a missing NPC object ends the
                // action.
                if (NPCObject == null)
                {
                    return false; // no spine object, can't continue
                }

                var SpineComponent = NPCObject.transform.GetChild(0).GetComponentInChildren<StarSpineComponent>();
                ExistingCustomizations = SpineComponent.storedCustData.GetCustomizationTable();
            }

            // Additive mode starts from a copy of the existing entries, so the source table is
            // only changed by the copy-back below.
            if (Additive)
            {
                NewCustomizations = new pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization>();

                // copy in the existing customizations
                foreach (System.Collections.DictionaryEntry kvp in ExistingCustomizations)
                {
                    NewCustomizations.Add(kvp.Key, kvp.Value);
                }

                // Additive mode needs the slot definitions from the rig. This also stops a player
                // without a scene object, even though the player's table exists.
                StarSpineComponent spineComp = null;
                if (NPCObject != null)
                {
                    spineComp = NPCObject.transform.GetChild(0).GetComponentInChildren<StarSpineComponent>();
                }
                else
                {
                    return false; // no spinecomp, can't reference slots
                }

                // go through the slots that this customization contains
                foreach (var c in Data.Customizations)
                {
                    // find the definition for this slot
                    StarSpineComponent.CustomizationSlot Slot = spineComp.slots[c.SlotNameHash];
                    // Slots with no definition or no exclusives list are skipped, and their piece
                    // is not added to the result either.
                    if (Slot == null || Slot.slotInfo == null || Slot.slotInfo.exclusives == null)
                    {
                        continue;
                    }

                    // get the exclusives for this customization
                    var Exclusives = Slot.slotInfo.exclusives;
                    // Keys are collected first and removed afterwards, because entries cannot be
                    // removed while the table is being enumerated.
                    var ToRemove = new System.Collections.Generic.List<int>();

                    // look for customizations in the existing list that match the exclusives
                    foreach (System.Collections.DictionaryEntry entry in NewCustomizations)
                    {
                        // Any existing piece whose slot name is in this slot's exclusives list is
                        // dropped. For example, a full outfit can clear separate top and bottom
                        // pieces.
                        if (Exclusives.Contains(((StarPlayerInfo.Customization)entry.Value).slotName))
                        {
                            ToRemove.Add((int)entry.Key);
                        }
                    }

                    // remove items matching the exclusives tag
                    foreach (var i in ToRemove)
                    {
                        NewCustomizations.Remove(i);
                    }

                    // add the current
                    NewCustomizations.Add(c.SlotNameHash, c);
                }
            }
            else
            {
                // In replace mode, only the asset's own pieces are kept.
                NewCustomizations = Data.GetCustomizationTable();
            }

            // The save is requested before the player's table is rewritten, in the same call.
            if (Target.IsPlayer)
            {
                // Save the skin change
                StarGameManager.Instance.DemandSave(false);

                // copy in to the persistant table
                StarPlayerInfo.Instance.m_PlayerCustomizations.Clear();
                // The persistent table is cleared and refilled rather than reassigned, so other
                // holders of this table see the new contents.
                foreach (System.Collections.DictionaryEntry kvp in NewCustomizations)
                {
                    StarPlayerInfo.Instance.m_PlayerCustomizations.Add(kvp.Key, kvp.Value);
                }
            }

            // Both the live rig and its baked child must get the same table, or the two renders
            // will disagree.
            if (NPCObject != null)
            {
                // Update baked and real-time rigs for the player avatar
                StarSpineComponent SpineComponent = NPCObject.transform.GetChild(0).GetComponentInChildren<StarSpineComponent>();
                // The baked rig is expected to be the first child of the live rig's object.
                StarSpineComponent BakedComponent = SpineComponent.gameObject.transform.GetChild(0).GetComponent<StarSpineComponent>();

                // copy in appropriate customizations (so that it shows up without having to reload settings)
                SpineComponent.UpdateCustomizations(NewCustomizations, false, true, string.Empty, null);
                BakedComponent.UpdateCustomizations(NewCustomizations, false, true, string.Empty, null);
            }

            return false;
        }
    }
}
