// Part of StarLogger, missing from the repo: the memory profile that the debug menu prints
// (DebugButtonsMisc.DumpSizeSummary). Written from its callers: every line goes to logFunction
// (StarLogger.Log unless a caller swaps it); OnOutputSummary counts the loaded objects of each type,
// OnOutput<T> lists the loaded objects of one type.
using System;
using System.Collections.Generic;

public partial class StarLogger
{
    public static class ProfileMemoryScript
    {
        public static Action<string> logFunction = Log;

        public static void OnOutputSummary()
        {
            SortedDictionary<string, int> counts = new SortedDictionary<string, int>();
            foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.Object)))
            {
                int count;
                counts.TryGetValue(o.GetType().Name, out count);
                counts[o.GetType().Name] = count + 1;
            }
            logFunction("Memory summary: " + counts.Count + " types");
            foreach (KeyValuePair<string, int> pair in counts)
                logFunction(pair.Key + ": " + pair.Value);
        }

        public static void OnOutput<T>() where T : UnityEngine.Object
        {
            T[] found = UnityEngine.Object.FindObjectsOfType<T>();
            logFunction(typeof(T).Name + ": " + found.Length);
            foreach (T o in found)
                logFunction("  " + o.name);
        }
    }
}
