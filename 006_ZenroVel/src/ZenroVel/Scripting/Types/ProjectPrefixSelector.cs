/*
 * Serializable struct wrapping a single project prefix string.
 */
using System;

namespace ZenroVel.Scripting.Types
{
    [Serializable]
    public struct ProjectPrefixSelector
    {
        public string prefix;
    }
}
