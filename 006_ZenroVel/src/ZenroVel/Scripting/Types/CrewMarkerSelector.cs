/*
 * Serializable struct wrapping one string that holds a crew marker type.
 */
using System;

namespace ZenroVel.Scripting.Types
{
	[Serializable]
	public struct CrewMarkerSelector
	{
		public string type;
	}
}
