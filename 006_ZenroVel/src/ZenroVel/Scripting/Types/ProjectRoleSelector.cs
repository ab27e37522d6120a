/*
 * Serializable struct wrapping a single project role string.
 */
using System;

namespace ZenroVel.Scripting.Types
{
    [Serializable]
    public struct ProjectRoleSelector
    {
        public string role;
    }
}
