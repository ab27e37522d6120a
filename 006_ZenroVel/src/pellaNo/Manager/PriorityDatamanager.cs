/*
 * Defines the plain data model for chat trees. A ChatTreeData holds ChatNodeData nodes, and each
 * node carries text lines, requirements and ChatOptionData choices. Options link owner and target
 * nodes and hold costs plus a quest outcome applied on selection. ChatCostItem parses a
 * "name:value" cost string and turns it back into display text. ActiveChatTree tracks a running
 * tree with integers in place of the node's name strings.
 */
using pellaNo.IO;
using pellaNo.Manager;
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using QuestOutcome = PlayerSave.QuestOutcome;

namespace pellaNo.Manager
{
    public class ChatCostItem
    {
        public string costName = string.Empty;
        public int costValue;

        public ChatCostItem()
        {
            costName = string.Empty;
            costValue = 0;
        }

        public ChatCostItem(string name, int val)
        {
            costName = name;
            costValue = val;
        }

        /// <summary>
        /// One shared separator array for every parse.
        /// </summary>
        protected static char[] splitter = new char[] { ':' };
        public ChatCostItem(string unparsedCostStr)
        {
            // Split on ':' without a limit: "cash:1.500" gives name "cash" and value 1500 once the
            // dots are removed, and "a:b:c" uses only "b". A string with no ':' throws on
            // parsed[1], and a non-numeric value leaves costValue at 0.
            String[] parsed = unparsedCostStr.Split(splitter);
            costName = parsed[0];
            Int32.TryParse(parsed[1].Replace(".", string.Empty), out costValue);
        }
        public override string ToString()
        {
            string unparsedCostStr = string.Empty;

            // Known names get a display word; for example, prem 3 gives "3 Crowns" and prem 1
            // gives "1 Crown".
            if (costName == "prem" || costName == "charm_prem" || costName == "tut_prem")
            {
                unparsedCostStr = " Crown";
                if (costValue > 1)
                {
                    unparsedCostStr += "s";
                }
            }
            else if (costName == "cash")
            {
                unparsedCostStr = " Cash";
            }
            else if (costName == "energy")
            {
                unparsedCostStr = " Energy";
            }
            else if (costName == "tc")
            {
                unparsedCostStr = " Unobtainium";
            }
            else
            {
                // Unknown names are appended with no space, so "gems" 5 gives "5gems".
                unparsedCostStr = costName;
            }

            return costValue.ToString() + unparsedCostStr;
        }
    }

    public class ChatRequirementItem
    {
        public string requirementName = string.Empty;
        public int minValue;
        public int maxValue;
        public ChatRequirementItem()
        {
            requirementName = string.Empty;
            minValue = 0;
            maxValue = 0;
        }

        public ChatRequirementItem(string reqName, int minVal, int maxVal)
        {
            requirementName = reqName;
            minValue = minVal;
            maxValue = maxVal;
        }
    }

    public class ChatOptionData
    {
        public int targetNodeIndex;
        /// <summary>
        /// The option holds both an index and direct references to the node it leads to and the
        /// node that owns it.
        /// </summary>
        public ChatNodeData targetNode;
        public ChatNodeData ownerNode;
        public string text = string.Empty;
        public List<ChatCostItem> costs = new List<ChatCostItem>();
        public QuestOutcome onSelectOutcome = new QuestOutcome();
    }

    public class ChatNodeData
    {
        public string chatTreeName = string.Empty;
        public List<string> text = new List<string>();
        public List<ChatOptionData> options = new List<ChatOptionData>();
        public List<ChatRequirementItem> requirements = new List<ChatRequirementItem>();
        public int projectNameHash = 0;
        public int referenceId = 0;
        public string anchorName = string.Empty;
        public string locationName = string.Empty;
        public string entityName = string.Empty;
        public bool isCall = false;
        public bool autoOpen = false;
        public int priority = 0;

        public int type;
        public string style;
        public string bubbleStyle;
        public string startSoundId;
        public int npc_facingOverride = 0;
        public int chat_facingOverride = 0;
    }

    public class ChatTreeData
    {
        public string name = string.Empty;
        public List<ChatNodeData> nodes = new List<ChatNodeData>();
        public bool isProcedural = false;
    }

    public class ActiveChatTree
    {
        /// <summary>
        /// These name-like fields are stored as integers rather than the strings used in
        /// ChatNodeData.
        /// </summary>
        public int chatTreeName;
        public ChatNodeData baseChatNode;
        public int firstNodeIndex;
        public int uniqueId;
        public int anchorName;
        public int locationName;
        public int projectName;
        public int entityName;
        public int genreId;
        public int lastIndex;
        public bool isProcedural;
    }
}
