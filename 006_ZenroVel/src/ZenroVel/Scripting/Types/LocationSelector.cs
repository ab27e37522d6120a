using System;
using ZenroVel.Content;
using UnityEngine;

namespace ZenroVel.Scripting.Types
{
	/// <summary>
	/// Names a location by string.
	/// </summary>
	[Serializable]
	public struct LocationSelector
	{
		public string location;
	}
}
