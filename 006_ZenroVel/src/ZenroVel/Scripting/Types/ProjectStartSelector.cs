/*
 * Serializable pairing of a project id with a flag for showing duration.
 */
using System;

namespace ZenroVel.Scripting.Types
{
    [Serializable]
    public struct ProjectStartSelector
    {
        public bool ShowProjectDuration;

        public int ProjectId;
    }
}
