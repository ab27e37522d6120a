/*
 * Serializable struct wrapping a single location string.
 */
using System;
using UnityEngine;

namespace ZenroVel.Scripting.Types
{
	[Serializable]
	public struct LocationSelector
	{
		public string location;
	}
}
