/*
 * Serializable struct wrapping a single customization string.
 */
using System;
using UnityEngine;


namespace ZenroVel.Scripting.Types
{
	[Serializable]
	public struct CustomizationSelector
	{
		public string customization;
	}
}
