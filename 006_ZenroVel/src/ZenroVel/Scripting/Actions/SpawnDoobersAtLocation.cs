/*
 * Script action that raises a SpawnDoober event at a named scene object and tags the spawn with
 * analytics source data marked as a scripted event. The location is found by name and swapped for
 * a StarSpineComponent's object when one exists on it or below. The count is drawn at random from
 * the min/max fields, and the action always returns false.
 */
using System;
using pellaNo;
using pellaNo.Manager;
using UnityEngine;

namespace ZenroVel.Scripting.Actions
{
    [ScriptActionAttribute]
    [ScriptCategories(GameScript.Categories.Quest)]
    public class SpawnDoobersAtLocation : GameScript.ScriptAction
    {
        public RewardAmountsManager.RewardTypes RewardType;
        public string GameObjectId = null;
        public int MinimumDoobersSpawned = 1;
        public int MaximumDoobersSpawned = 1;

        #region ScriptAction

        public override string GetSummary()
        {
            return String.Format("Reward Type: {0}, Min: {1}, Max: {2}, Target Location: {3}", RewardType, MinimumDoobersSpawned, MaximumDoobersSpawned, GameObjectId);
        }

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.SpawnDoobersAtLocation;
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // A missing object ends the action silently, with no log and no spawn.
            GameObject targetLocation = GameObject.Find(GameObjectId);
            if (targetLocation == null)
            {
                return false;
            }

            // If this GameObject has a StarSpineComponent attached, let's use that instead.
            StarSpineComponent spine = targetLocation.GetComponentInChildren<StarSpineComponent>();
            // GetComponentInChildren also checks the object itself, so the spine's object may be
            // the target itself or one of its children.
            if (spine != null)
            {
                targetLocation = spine.gameObject;
            }

            StarAnalyticsEvents.SourceData sourceData = new StarAnalyticsEvents.SourceData(RewardType.ToString(),
                                                                                            "SCRIPTED_EVENT",
                                                                                            "SCRIPTED_EVENT");

            // Unity's integer Random.Range excludes the maximum: Min 1 and Max 3 give 1 or 2,
            // while Min 1 and Max 1 give 1.
            gtGameManager.instance.EventHandler.Raise(new gtEvent(EDooberSpawn.SpawnDoober,
                new DooberParticleManager.DooberSpawnEventData(RewardType,
                                                               UnityEngine.Random.Range(MinimumDoobersSpawned, MaximumDoobersSpawned),
                                                               targetLocation.transform.position,
                                                               sourceData)));

            return false;
        }
        #endregion
    }
}
