/*
 * Script action that raises an EDoobersPop.Pop event carrying a DooberPopData with a currency type
 * and an amount. Listeners of that event do the actual popping. It has no summary or verbose
 * parameters and always returns false.
 */
using UnityEngine;
using ZenroVel.Scripting.Types;
using pellaNo;
using pellaNo.Manager;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Pops currency doobers of the specified type and amount
	/// </summary>
	[ScriptCategories(GameScript.Categories.Tutorial)]
	[ScriptAction]
	public class PopDoobers : GameScript.ScriptAction
	{
        /// <summary>
        /// Reward type sent as its enum name, so the default sends "cash".
        /// </summary>
        public RewardAmountsManager.RewardTypes type = RewardAmountsManager.RewardTypes.cash;

        public int amount;

		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.PopDoobers;
		}

		public override string GetSummary()
		{
			return string.Empty;
		}
		
		public override bool Execute(ScriptManager.ScriptInstance instance)
		{
            DooberPopData popDooberTutorialData = new DooberPopData();
            // The currency type is passed as the enum member's name string, not its numeric value.
            popDooberTutorialData.currencyType = type.ToString();
            popDooberTutorialData.amount = amount;

            gtGameManager.instance.EventHandler.Raise(new gtEvent(EDoobersPop.Pop, popDooberTutorialData));
			return false;
		}

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string ToReturn = string.Empty;

            return ToReturn;
        }
    }
}
