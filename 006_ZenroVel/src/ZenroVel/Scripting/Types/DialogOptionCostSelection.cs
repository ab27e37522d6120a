/*
 * Serializable dialog option cost: three flags, an id, a currency name and an integer amount.
 */
using System;
using LitJson;

namespace ZenroVel.Scripting.Types
{
	[Serializable]
	public struct DialogOptionCostSelection
	{
		public bool hasCost;
		public bool isCharm;
		public bool isCribPurchase;
		public string id;
		public string currency;
		public int cost;
	}
}
