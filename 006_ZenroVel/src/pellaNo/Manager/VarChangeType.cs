/*
 * Serializable variable update modes numbered 0 to 2: Set, Change and SetIfGreater.
 */
using System;

namespace pellaNo
{
namespace Manager
{
	[Serializable]
	public enum VarChangeType
	{
		Set,
		Change,
		SetIfGreater
	}
}
}
