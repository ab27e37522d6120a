/*
 * Selects customizations for the player or for an NPC given by id, with a separate male
 * customization.
 */
using System;
using UnityEngine;


namespace ZenroVel.Scripting.Types
{
    [Serializable]
	public struct MultiCustomizationSelector
	{
        public bool IsPlayer;
        public string npcId;
		public CustomizationSelector Customization;
		public CustomizationSelector MaleCustomization;
	}
}
