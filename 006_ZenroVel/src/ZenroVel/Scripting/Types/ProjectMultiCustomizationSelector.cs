/*
 * Holds a customization and a male customization, plus flags for additive use and whether to
 * change customizations.
 */
using System;
using UnityEngine;


namespace ZenroVel.Scripting.Types
{
    [Serializable]
	public struct ProjectMultiCustomizationSelector 
	{

		public bool IsAdditive;
		public bool ChangeCustomizations;
		public CustomizationSelector Customization;
		public CustomizationSelector MaleCustomization;
	} 
}
