/*
 * Fires when a tweet is closed and param equals Label exactly, so "news" and "News" are different
 * labels.
 */
using System;

namespace ZenroVel.Scripting.Triggers
{
	[ScriptTriggerAttribute()]
	[ScriptCategories(GameScript.Categories.Quest)]
	public class TweetClosed : GameScript.ScriptTrigger
	{
        public string Label;

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnTweetClosed; }

        public override string GetSummary() { return String.Format("Label: {0}", Label); }

        public override bool CheckParameters(string param) { return param == Label; }

    }
}
