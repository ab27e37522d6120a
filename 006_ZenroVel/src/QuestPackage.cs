/*
 * Asset describing a quest package: the names of its scripts, variables and follow-up packages,
 * plus named checkpoints with random ids, which can be looked up by id for a name or an index.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestPackage : ScriptableObject
{
    [System.Serializable]
    public class CheckpointIdentifier
    {
        public int guid;
        public string name;

        public CheckpointIdentifier()
        {
            // The upper bound of Next is exclusive, so a new id falls between 1 and int.MaxValue -
            // 1 and never equals CheckpointNone or CheckpointAny.
            guid = (new System.Random()).Next(1, int.MaxValue);
            name = "UNNAMED";
        }
    }

    public bool isForProcedural;
    public bool isPromoPackage;
    public int priority;
    public List<string> nextPackages;
    public List<string> scripts;
    public List<string> variables;
    public List<CheckpointIdentifier> checkpoints;

    public static readonly int CheckpointNone = 0;
    public static readonly int CheckpointAny = -1;
    public string GetCheckpointName(int guid)
    {
        // Any negative id reads as <any>, not only CheckpointAny; an unknown positive id gets a
        // red rich-text marker.
        if (guid < 0)
            return "<any>";
        if (guid == CheckpointNone)
            return "<none>";

        CheckpointIdentifier ci = checkpoints.Find(c => c.guid == guid);
        if (ci != null)
            return ci.name;
        return "<color=red>invalid</color>";
    }
    public int GetCheckpointIndex (int guid)
    {
        // Returns -1 when no checkpoint has the id.
        return checkpoints.FindIndex(c => c.guid == guid);
    }
}
