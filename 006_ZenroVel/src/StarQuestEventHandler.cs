/*
 * Connects quest data to the game's variable table and to game-side event callbacks. It applies
 * quest variable changes, parses semicolon-separated assignment and requirement strings against
 * the table, and dispatches quest events by type to callbacks registered under a string key.
 * DebugQuestEvent builds an event from console-style parameters and sends it down the same
 * dispatch path.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;


public class StarQuestEventHandler
{
    public delegate void QuestEventCallback(pellaNo.Manager.QuestEventData eventData);

    /// <summary>
    /// Maps event type to callback; keys compare case-sensitively and each key holds one callback.
    /// </summary>
    private static Dictionary<string, QuestEventCallback> EventHandler = new Dictionary<string, QuestEventCallback>();

    /// <summary>
    /// Variables are keyed by the hash of the lower-cased name, so names that differ only in case
    /// share a value. Change adds to the current value and SetIfGreater only raises it: with a
    /// stored 5, Change by 3 gives 8, while SetIfGreater with 3 leaves 5. Other change types do
    /// nothing.
    /// </summary>
    public static void VariableChange(QuestVarChangeData varChanged)
    {
        switch (varChanged.changeType)
        {
            case VarChangeType.Set:
                pellaNo.gtVariableTable.SetValue(gtHelpers.Hash(varChanged.variableName.ToLower()), varChanged.variableValue);
                break;
            case VarChangeType.Change:
                int prevVal = pellaNo.gtVariableTable.GetValue(gtHelpers.Hash(varChanged.variableName.ToLower()));
                pellaNo.gtVariableTable.SetValue(gtHelpers.Hash(varChanged.variableName.ToLower()), prevVal + varChanged.variableValue);
                break;
            case VarChangeType.SetIfGreater:
                int curval = pellaNo.gtVariableTable.GetValue(gtHelpers.Hash(varChanged.variableName.ToLower()));
                if (curval < varChanged.variableValue)
                {
                    pellaNo.gtVariableTable.SetValue(gtHelpers.Hash(varChanged.variableName.ToLower()), varChanged.variableValue);
                }
                break;

        }
    }

    /// <summary>
    /// Applies each name=value pair from a semicolon-separated string such as coins=10;rank=2. A
    /// pair is skipped if it does not split into exactly two non-empty parts, as with a=1=2 or =5,
    /// or if its value is not an integer. The name is passed as written to the string overload of
    /// SetValue, not hashed in lower case.
    /// </summary>
    public static void SetVarChange(string varString)
    {
        string[] variableChanges = varString.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < variableChanges.Length; i++)
        {
            string[] varValue = variableChanges[i].Split(new char[] { '=' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (varValue.Length == 2)
            {
                int value;
                if (int.TryParse(varValue[1], out value))
                {
                    pellaNo.gtVariableTable.SetValue(varValue[0], value);
                }
            }
        }
    }

    /// <summary>
    /// Returns true only if every semicolon-separated requirement holds; an empty string has none
    /// and passes. Each requirement is tested with the first operator it contains, in the order
    /// &lt;=, &gt;=, ==, &gt;, &lt;, =, and its other tests are skipped. The two-character
    /// operators come first so that lvl&lt;=3 is not read as &lt; with value =3. A non-integer
    /// value fails the whole check, and a requirement with no operator is ignored.
    /// </summary>
    public static bool CheckRequirements(string questReqs)
    {
		string[] requirements = questReqs.Split(new char[]{';'},System.StringSplitOptions.RemoveEmptyEntries);

		foreach (string r in requirements)
		{
			if (r.Contains("<="))
			{
				string varname = r.Split(new string[]{"<="},System.StringSplitOptions.RemoveEmptyEntries)[0];
				int val = 0;
				if (int.TryParse(r.Split(new string[]{"<="},System.StringSplitOptions.RemoveEmptyEntries)[1],out val))
				{
					if (pellaNo.gtVariableTable.GetValue(varname) <= val)
					{
						continue;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}

			}
			if (r.Contains(">="))
			{
				string varname = r.Split(new string[]{">="},System.StringSplitOptions.RemoveEmptyEntries)[0];
				int val = 0;
				if (int.TryParse(r.Split(new string[]{">="},System.StringSplitOptions.RemoveEmptyEntries)[1],out val))
				{
					if (pellaNo.gtVariableTable.GetValue(varname) >= val)
					{
						continue;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			if (r.Contains("=="))
			{
				string varname = r.Split(new string[]{"=="},System.StringSplitOptions.RemoveEmptyEntries)[0];
				int val = 0;
				if (int.TryParse(r.Split(new string[]{"=="},System.StringSplitOptions.RemoveEmptyEntries)[1],out val))
				{
					if (pellaNo.gtVariableTable.GetValue(varname) == val)
					{
						continue;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			if (r.Contains(">"))
			{
				string varname = r.Split(new string[]{">"},System.StringSplitOptions.RemoveEmptyEntries)[0];
				int val = 0;
				if (int.TryParse(r.Split(new string[]{">"},System.StringSplitOptions.RemoveEmptyEntries)[1],out val))
				{
					if (pellaNo.gtVariableTable.GetValue(varname) > val)
					{
						continue;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			if (r.Contains("<"))
			{
				string varname = r.Split(new string[]{"<"},System.StringSplitOptions.RemoveEmptyEntries)[0];
				int val = 0;
				if (int.TryParse(r.Split(new string[]{"<"},System.StringSplitOptions.RemoveEmptyEntries)[1],out val))
				{
					if (pellaNo.gtVariableTable.GetValue(varname) < val)
					{
						continue;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			// A single = is an equality test, the same as ==.
			if (r.Contains("="))
			{
				string varname = r.Split(new string[]{"="},System.StringSplitOptions.RemoveEmptyEntries)[0];
				int val = 0;
				if (int.TryParse(r.Split(new string[]{"="},System.StringSplitOptions.RemoveEmptyEntries)[1],out val))
				{
					if (pellaNo.gtVariableTable.GetValue(varname) == val)
					{
						continue;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
		}
		return true;
    }

    /// <summary>
    /// The first callback registered for a key wins; later registrations under the same key are
    /// ignored rather than replacing it.
    /// </summary>
    public static void RegisterQuestEvent(string EventKey, QuestEventCallback eventCallback)
    {
        if (EventHandler.ContainsKey(EventKey))
        {
            return;
        }

        EventHandler.Add(EventKey, eventCallback);
    }

    /// <summary>
    /// Events whose type has no registered callback are dropped silently.
    /// </summary>
    public static void QuestEvent(pellaNo.Manager.QuestEventData eventData)
    {
        if (EventHandler.ContainsKey(eventData.eventType))
        {
            EventHandler[eventData.eventType].Invoke(eventData);
        }
    }

    /// <summary>
    /// The first parameter is the event type and the rest become the event's parameters, so intro,
    /// a, b raises intro with a and b. The result reports success even when no callback handled the
    /// event.
    /// </summary>
    public static string DebugQuestEvent(int commandHash, string[] parameters)
    {
        if (parameters == null || parameters.Length < 1)
        {
            return "Command Failed: Must specify quest event string as first param";
        }

        List<string> eventParams = new List<string>(parameters.Length - 1);
        for (int i = 1; i < parameters.Length; i++)
        {
            eventParams.Add(parameters[i]);
        }

        pellaNo.Manager.QuestEventData data = new QuestEventData(parameters[0], eventParams);
        StarQuestEventHandler.QuestEvent(data);

        return "command success";
    }
}
