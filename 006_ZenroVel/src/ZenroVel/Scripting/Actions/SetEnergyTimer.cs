/*
 * Tutorial action that rewinds the player's energy timestamp by the part of an energy period that
 * TimeInSeconds does not cover.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;
    using pellaNo;

    [ScriptAction]
    [ScriptCategories(Categories.Tutorial)]
    public class SetEnergyTimer : ScriptAction
    {
        public uint TimeInSeconds;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.TutorialSetEnergyTimerValue;
        }

        public override string GetSummary()
        {
            return string.Format("Time: {0}", TimeInSeconds);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // With m_TimePerEnergy 300 and TimeInSeconds 60, m_EnergyTime becomes the current real
            // time minus 240, as if 240 seconds of the period had already passed.
            StarPlayerInfo.Instance.m_EnergyTime = gtTimer.CurrentRealTime - (uint)(StarPlayerInfo.Instance.m_TimePerEnergy - TimeInSeconds);
            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string temp = string.Empty;

            temp += FormatParameter("Time", TimeInSeconds, UseMarkup);

            return temp;
        }
    }
}
