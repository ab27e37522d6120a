/*
 * Serializable struct pairing a crib's integer id with its name string.
 */
using System;

namespace ZenroVel.Scripting.Types
{
	[Serializable]
	public struct CribSelector
	{
		public int cribID;
		public string cribName;
	}
}
