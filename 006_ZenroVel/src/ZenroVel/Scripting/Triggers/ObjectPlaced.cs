/*
 * Script trigger for object placement that can wait for two separate events: the object being
 * placed and the crib store closing. Each CheckParameters call records which one it saw, and the
 * trigger fires once the required conditions hold, then clears both flags.
 */
using UnityEngine;

using ZenroVel.Scripting.Actions;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Furniture)]
    public class ObjectPlaced : GameScript.ScriptTrigger
    {
        public string ObjectName;
        public bool CribStoreClosed = true;
        /// <summary>
        /// These flags persist across calls, so the two events may arrive in either order.
        /// </summary>
        private bool _isCribClosed = false;
        private bool _isObjectPlaced = false;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnObjectPlaced;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }

        public override bool CheckParameters(string param)
        {
            if (param == "crib_closed")
            {
                _isCribClosed = true;
            }

            if (param.Contains(ObjectName))
            {
                _isObjectPlaced = true;
            }

            // With CribStoreClosed false, placement alone fires; with it true and ObjectName
            // "Chair", a "Chair" call then a "crib_closed" call fires on the second.
            bool shouldTrigger = _isObjectPlaced && ( ((!CribStoreClosed) || ((_isCribClosed) && (CribStoreClosed))));

            if (shouldTrigger == false) return false;

            _isCribClosed = false;
            _isObjectPlaced = false;

            return true;

        }
    }
}
