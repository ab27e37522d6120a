/*
 * Keeps the chat tree definitions, tracks which conversations are in progress, and moves a
 * conversation forward when the player picks an option. Lookups filter the definitions by
 * location, entity, anchor, call flag, project and variable requirements on each tree's first
 * node. They keep only the highest priority, choose one tree at random and register its nodes as
 * active trees. Option selection asks the registered callbacks whether every cost can be paid,
 * spends the costs and dispatches outcomes to callbacks. It then picks the next node and fires the
 * save callbacks. Trees must be added before Init runs, because Init only creates the active-tree
 * list when definitions exist.
 */
namespace pellaNo.Manager
{

	public class ChatDataManager : pellaNo.Objects.gtSingleton<ChatDataManager>
	{
		public static readonly string kVariableTableTypeId = "CMSD";
		public static readonly string kVariableTableName = "chat_data_manager";
		public static readonly int kVariableTableVersion = 1;
		
		
		
		public enum UIEvent : int
		{
			ChatProgressed = 0,
			Show = 1,
			Hide = 2,
			Remove = 3,
			Count = 4,
		};

		public delegate bool CanSpendCostItemCallback (ChatCostItem costItem, string entityName);
		public delegate void SpendCostItemCallback (ChatCostItem costItem, string entityName);
		public delegate void OutcomeVarAdjustCallback (QuestVarChangeData varAdjust);
		public delegate void OutcomeRewardCallback (QuestRewardData reward);
		public delegate void OutcomeEventCallback (QuestEventData eventData);
		public delegate void SaveCallback();

		/// <summary>
		/// Eight int32 fields, written and read in the same fixed order; SerializeOut and
		/// SerializeIn must stay in step or every later field is read into the wrong member.
		/// </summary>
		[System.Serializable]
		private class ChatNodeSerializeData
		{
			public int chatTreeName;
			public int firstNodeIndex;
			public int uniqueId;
			public int anchorName;
			public int locationName;
			public int entityName;
			public int genreId;
			public int lastIndex;

			public BlErrorCode SerializeOut(gtBuffer buffer)
			{
				buffer.AppendValue(chatTreeName);
				buffer.AppendValue(firstNodeIndex);
				buffer.AppendValue(uniqueId);
				buffer.AppendValue(anchorName);
				buffer.AppendValue(locationName);
				buffer.AppendValue(entityName);
				buffer.AppendValue(genreId);
				buffer.AppendValue(lastIndex);

				return BlErrorCode.kSuccess;
			}

			public BlErrorCode SerializeIn(gtBuffer buffer)
			{
				chatTreeName = buffer.ReadInt32();
				firstNodeIndex = buffer.ReadInt32();
				uniqueId = buffer.ReadInt32();
				anchorName = buffer.ReadInt32();
				locationName = buffer.ReadInt32();
				entityName = buffer.ReadInt32();
				genreId = buffer.ReadInt32();
				lastIndex = buffer.ReadInt32();

				return BlErrorCode.kSuccess;
			}
		}

		public class SSaveData
		{
			/// <summary>
			/// Holds one entry per node of each started tree; each entry stores hashed names, not
			/// strings, so lookups compare against gtHelpers.Hash results.
			/// </summary>
			public System.Collections.Generic.List<ActiveChatTree> m_activeChatTrees = new System.Collections.Generic.List<ActiveChatTree>();

			public BlErrorCode SerializeOut(gtBuffer buffer)
			{
				// don't save this, or serialize this at all
				return BlErrorCode.kSuccess;
			}

			public BlErrorCode SerializeIn(gtBuffer buffer)
			{
				// don't save this, or serialize this at all
				return BlErrorCode.kSuccess;
			}
		}
		
		//////////////////////////////////////////////////////////////
		// private variables
		
		private SSaveData				m_saveData;

		/// <summary>
		/// Definitions searched by every lookup; each tree's nodes[0] acts as its header for
		/// priority, call flag and filtering.
		/// </summary>
		public System.Collections.Generic.List<ChatTreeData> m_chatTrees = new System.Collections.Generic.List<ChatTreeData>();

		/// <summary>
		/// Callbacks are kept across Cleanup, which clears only trees and active state.
		/// </summary>
		private System.Collections.Generic.List<CanSpendCostItemCallback> m_canSpendCallback = new System.Collections.Generic.List<CanSpendCostItemCallback>();
		private System.Collections.Generic.List<SpendCostItemCallback> m_spendCallback = new System.Collections.Generic.List<SpendCostItemCallback>();
		private System.Collections.Generic.List<OutcomeVarAdjustCallback> m_varAdjustCallbacks = new System.Collections.Generic.List<OutcomeVarAdjustCallback>();
		private System.Collections.Generic.List<OutcomeRewardCallback> m_rewardCallbacks = new System.Collections.Generic.List<OutcomeRewardCallback>();
		private System.Collections.Generic.List<OutcomeEventCallback> m_eventCallbacks = new System.Collections.Generic.List<OutcomeEventCallback>();

		private System.Collections.Generic.List<SaveCallback> m_saveCallbacks = new System.Collections.Generic.List<SaveCallback>();
		
		public ChatDataManager()
		{
		}

		public void ClearChatTreeList()
		{
			m_chatTrees.Clear();
		}

		public void AddChatTreeToList(ChatTreeData tree)
		{
			// Later lookups read nodes[0] without checking, so an empty tree is rejected here.
			if (tree.nodes.Count == 0)
			{
				throw new pellaNo.Objects.gtException("Trying to add a ChatTree that has no ChatNodes");
			}

			m_chatTrees.Add(tree);
		}

		protected override void Init()
		{
			if (m_chatTrees.Count == 0)
			{
				return;
			}

			// Init returns before this when no trees are loaded, leaving the active-tree list
			// unset for the lookups that use it.
			m_saveData = new SSaveData();

			// re-connect baseChatNodes
			for (int i = 0; i < m_saveData.m_activeChatTrees.Count; i++)
			{
				ActiveChatTree tree = m_saveData.m_activeChatTrees[i];
				for (int j = 0; j < m_chatTrees.Count; j++)
				{
					ChatTreeData def = m_chatTrees[j];
					// Active entries store the hashed tree name, so the definition is found by
					// hashing each name and then indexing its nodes with the stored first-node
					// position.
					if (gtHelpers.Hash(def.name) == tree.chatTreeName)
					{
						tree.baseChatNode = def.nodes[tree.firstNodeIndex];
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Finds non-call chats; a zero entity, anchor or location skips that filter in
		/// CheckChatNode, and a zero uniqueId matches any active tree.
		/// </summary>
		public ChatNodeData GetChatNodeForEntity (int locationName, int entityName, int anchorName, int uniqueId)
		{
			return GetChatNodeForEntity(locationName, entityName, anchorName, uniqueId, false);
		}

		/// <summary>
		/// Call chats are matched on location only, with entity and anchor passed as zero
		/// wildcards.
		/// </summary>
		public ChatNodeData GetChatNodeForCall (int locationName, int uniqueId = 0)
		{
			return GetChatNodeForEntity(locationName, 0, 0, uniqueId, true);
		}
		
		public ChatNodeData GetChatNodeWithVariable(int locationName, string variable, int uniqueId = 0)
		{
			// Filters call chats by location, then GetNodeWithVariable picks the highest-priority
			// tree whose first node requires the named variable.
			System.Collections.Generic.List<ChatTreeData> chatTrees = GetAllChatTrees(locationName, 0, 0, true);
			return GetNodeWithVariable(chatTrees, variable);
		}

		/// <summary>
		/// Handles the selected dialog option.
		/// </summary>
		/// <returns>true if the option could be taken</returns>
		/// <param name="selectedOption">Selected option.</param>
		/// <param name="nextChatNode">Next chat node.</param>
		public bool ChatOptionSelected(ChatOptionData selectedOption, out ChatNodeData nextChatNode)
		{
			if (selectedOption == null)
			{
				throw new pellaNo.Objects.gtException("The passed in selectedOption is null");
			}
			
			// check if the player will select this option, and remove the cost
			for (int i = 0; i < selectedOption.costs.Count; i++)
			{
				ChatCostItem costItem = selectedOption.costs[i];
				// The owner node's anchorName is used as a scene object name, and that object's
				// NPC unique id is what the cost callbacks receive as the entity name.
				string uId = UnityEngine.GameObject.Find(selectedOption.ownerNode.anchorName).GetComponent<StarNPCComponent>().NPCUniqueId;
				// Every cost is checked before any is spent, so a failing cost leaves the player
				// on the owner node with nothing taken.
				if (!CallCanSpendCostItem(costItem, uId))
				{
					nextChatNode = selectedOption.ownerNode;
					return false;
				}
			}

			// get the premium option, and the one being passed in option.
			// used for charm analytics
			bool hasPremium = false;
			int optionIndex = 0;
			int premiumIndex = 0;

			System.Collections.Generic.List<ChatOptionData> chatOptions = selectedOption.ownerNode.options;
			for (int i= 0; i < chatOptions.Count; i++)
			{
				for (int j = 0; j < chatOptions[i].costs.Count; j++)
				{
					// A premium option is one with a cost named "prem"; if several exist, the last
					// one sets premiumIndex. Example: options [free, prem] with free chosen gives
					// optionIndex 0, premiumIndex 1, and the decision event reports false.
					if(chatOptions[i].costs[j].costName == "prem")
					{
						hasPremium = true;
						premiumIndex = i;
					}
				}

				if(chatOptions[i] == selectedOption)
				{
					optionIndex = i;
				}
			}

			// remove the cost of this option
			for (int i = 0; i < selectedOption.costs.Count; i++)
			{
				// Costs are spent one at a time, and analytics are sent per cost, each with that
				// cost's own value.
				string uId = UnityEngine.GameObject.Find(selectedOption.ownerNode.anchorName).GetComponent<StarNPCComponent>().NPCUniqueId;
				CallSpendCostItem(selectedOption.costs[i], uId);

				if(StarAnalytics.exists())
				{					
					// send the event to charm analytics
					if(hasPremium)
					{
						StarAnalyticsEvents.CharmDecisionEvent (selectedOption.ownerNode.chatTreeName, optionIndex, optionIndex == premiumIndex, selectedOption.costs[i].costValue);
					}
					StarAnalyticsEvents.SinkEvent(selectedOption.costs[i].costName, selectedOption.ownerNode.chatTreeName, "chat", selectedOption.costs[i].costName, selectedOption.costs[i].costValue, "self");
				}
			}

			// move chat foward
			StarSFXManager.TriggerSFX(sfxTriggerEvent.OnConvoNext);
			
			// A GOTO outcome wins over targetNode; HandleGotoEvent has already stored the jump's
			// index as lastIndex, so the node is resolved from the tree's base node.
			bool gotoConvo = HandleOutcome(selectedOption);
			if (gotoConvo)
			{
				ActiveChatTree chatTree = FindActiveChatTree(gtHelpers.Hash(selectedOption.ownerNode.chatTreeName));
				nextChatNode = FindChatForIndex(chatTree.baseChatNode, chatTree.lastIndex);
			}
			else if (selectedOption.targetNode != null)
			{
				// Storing the target's index as lastIndex lets later lookups through
				// GetActiveChatNode resume at this node.
				UpdateActiveChatTree(selectedOption.targetNode.chatTreeName, selectedOption);
				nextChatNode = selectedOption.targetNode;
			}
			else
			{
				// With no target the conversation ends and its active entries are dropped, so the
				// next lookup picks a tree afresh.
				RemoveActiveChatTree(selectedOption.ownerNode);

				nextChatNode = null;
			}

			// Runs after every accepted selection, including ones that end the conversation.
			CallSaveCallbacks();

			return true;
		}

		protected override void Cleanup ()
		{
			m_chatTrees.Clear();
			if (m_saveData != null && m_saveData.m_activeChatTrees != null)
				m_saveData.m_activeChatTrees.Clear();

			base.Cleanup ();
		}

		public void AddCanSpendCostItemCallback(CanSpendCostItemCallback callback)
		{
			m_canSpendCallback.Add(callback);
		}

		public void AddSpendCostItemCallback(SpendCostItemCallback callback)
		{
			m_spendCallback.Add(callback);
		}

		public void AddVarAdjustCallback(OutcomeVarAdjustCallback callback)
		{
			m_varAdjustCallbacks.Add(callback);
		}

		public void AddRewardCallback(OutcomeRewardCallback callback)
		{
			m_rewardCallbacks.Add(callback);
		}

		public void AddEventCallback(OutcomeEventCallback callback)
		{
			m_eventCallbacks.Add(callback);
		}

		public void AddSaveCallback(SaveCallback callback)
		{
			m_saveCallbacks.Add(callback);
		}

		public void RemoveChatTree(ChatTreeData tree)
		{
			for (int i = 0; i < m_chatTrees.Count; i++)
			{
				// Compares by reference and removes only the first match.
				if (object.ReferenceEquals(m_chatTrees[i], tree))
				{
					m_chatTrees.RemoveAt(i);
					return;
				}
			}
		}

		private bool CallCanSpendCostItem(ChatCostItem costItem, string entityName)
		{
			//this needs to '&' each bool, takes in list and bools them all out
			bool can = true;
			for (int i = 0; i < m_canSpendCallback.Count; i++)
			{
				// The && short-circuits, so once one callback refuses, later callbacks are not
				// called for this cost.
				can = can && m_canSpendCallback[i](costItem, entityName);
			}

			return can;
		}

		private void CallSpendCostItem(ChatCostItem costItem, string entityName)
		{
			for (int i = 0; i < m_spendCallback.Count; i++)
			{
				m_spendCallback[i](costItem, entityName);
			}
		}

		private void CallOutcomeVarAdjusts(QuestVarChangeData varAdjust)
		{
			for (int i = 0; i < m_varAdjustCallbacks.Count; i++)
			{
				m_varAdjustCallbacks[i](varAdjust);
			}
		}

		private void CallOutcomeRewards(QuestRewardData reward)
		{
			for (int i = 0; i < m_rewardCallbacks.Count; i++)
			{
				m_rewardCallbacks[i](reward);
			}
		}

		private void CallOutcomeEvents(QuestEventData eventData)
		{
			for (int i = 0; i < m_eventCallbacks.Count; i++)
			{
				m_eventCallbacks[i](eventData);
			}
		}

		private void CallSaveCallbacks()
		{
			for (int i = 0; i < m_saveCallbacks.Count; i++)
			{
				m_saveCallbacks[i]();
			}
		}

		/// <summary>
		/// Returns the resume point of the first matching active tree in list order, or null when
		/// none matches.
		/// </summary>
		private ChatNodeData GetActiveChatNode(int locationName, int entityName, int anchorName, int uniqueId, bool callChats)
		{
			for (int i = 0; i < m_saveData.m_activeChatTrees.Count; i++)
			{
				ActiveChatTree tree = m_saveData.m_activeChatTrees[i];
				// A zero uniqueId accepts any tree; otherwise only trees started with that id
				// match.
				if (uniqueId != 0 && tree.uniqueId != uniqueId)
				{
					continue;
				}
				
				if (callChats != tree.baseChatNode.isCall)
				{
					continue;
				}
				if (!CheckChatNode(tree.baseChatNode, locationName, entityName, anchorName))
				{
					continue;
				}
				
				// found a match!
				return FindChatForIndex(tree.baseChatNode, tree.lastIndex);
			}

			return null;
		}

		private ChatNodeData FindChatForIndex(ChatNodeData baseNode, int index)
		{
			// -1 means nothing has been chosen yet, so the base node itself is the current node.
			if (index == -1)
			{
				return baseNode;
			}

			// Depth-first search: each option's targetNodeIndex is compared before descending into
			// its target's options; null means no node under baseNode carries that index.
			for (int i = 0; i < baseNode.options.Count; i++)
			{
				if (baseNode.options[i].targetNode == null)
				{
					continue;
				}

				if (baseNode.options[i].targetNodeIndex == index)
				{
					return baseNode.options[i].targetNode;
				}

				ChatNodeData node = FindChatForIndex(baseNode.options[i].targetNode, index);
				if (node != null)
				{
					return node;
				}
			}

			return null;
		}

		private ActiveChatTree FindActiveChatTree(int treeName)
		{
			for (int i = 0; i < m_saveData.m_activeChatTrees.Count; i++)
			{
				ActiveChatTree tree = m_saveData.m_activeChatTrees[i];
				if (tree.chatTreeName == treeName)
				{
					return tree;
				}
			}

			// Null when no active tree has this name hash.
			return null;
		}

		private void UpdateActiveChatTree(string treeName, ChatOptionData chatNodeOption)
		{
			ActiveChatTree tree = FindActiveChatTree(gtHelpers.Hash(treeName));
			// A null option resets the tree to its base node (-1).
			if (chatNodeOption == null)
			{
				tree.lastIndex = -1;
			}
			else
			{
				tree.lastIndex = chatNodeOption.targetNodeIndex;
			}
		}

		private void RemoveCorrespondingProceduralChatTree(ActiveChatTree activeTree)
		{
			// Scans from the end, so only the last procedural definition with this hash is
			// removed.
			for (int i = m_chatTrees.Count - 1; i >= 0; i--)
			{
				if (activeTree.chatTreeName == gtHelpers.Hash(m_chatTrees[i].name) && m_chatTrees[i].isProcedural)
				{
					m_chatTrees.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// Removes every active entry with the node's tree hash, one per node added when the tree
		/// started; the procedural definition is removed only once.
		/// </summary>
		private void RemoveActiveChatTree(ChatNodeData chatNode)
		{
			bool hasRemovedProcedural = false;

			for (int i = 0; i < m_saveData.m_activeChatTrees.Count; i++)
			{
				ActiveChatTree tree = m_saveData.m_activeChatTrees[i];

				if (tree.chatTreeName == gtHelpers.Hash(chatNode.chatTreeName))
				{
					m_saveData.m_activeChatTrees.RemoveAt(i);
					// Steps back so the entry that shifted into slot i after RemoveAt is not
					// skipped.
					i--;

					if (tree.isProcedural && !hasRemovedProcedural)
					{
						RemoveCorrespondingProceduralChatTree(tree);
						hasRemovedProcedural = true;
					}
				}
			}
		}

		private ChatNodeData GetChatNodeForEntity (int locationName, int entityName, int anchorName, int uniqueId, bool callChats)
		{
			// An active conversation competes with fresh candidates; if neither exists the result
			// is null.
			ChatNodeData returnableChatNode = GetActiveChatNode(locationName, entityName, anchorName, uniqueId, callChats);

			System.Collections.Generic.List<ChatTreeData> chatTrees = GetAllChatTrees(locationName, entityName, anchorName, callChats);

			if (returnableChatNode == null && chatTrees.Count == 0)
			{
				return null;
			}

			// find the highest priority
			int highestPriority = GetHighestPriority(chatTrees);

			// remove all that don't have the highest priority
			for (int i = 0; i < chatTrees.Count; i++)
			{
				if (chatTrees[i].nodes[0].priority < highestPriority)
				{
					chatTrees.RemoveAt(i);
					i--;
				}
			}

			// The active node wins ties. Example: candidates at priorities 5, 5 and 3 leave two
			// trees at 5; an active node at 5 is returned, but one at 4 loses to a random pick of
			// the two.
			if (chatTrees.Count == 0 || (returnableChatNode != null && highestPriority <= returnableChatNode.priority))
			{
				return returnableChatNode;
			}

			// now randomly pick a chat node to select
			int index = UnityEngine.Random.Range(0, chatTrees.Count);
			ChatTreeData chatTree = chatTrees[index];

			// Each node of the chosen tree becomes its own active entry, with firstNodeIndex
			// recording its position so Init can find it again.
			for (int i = 0; i < chatTree.nodes.Count; i++)
			{
				ChatNodeData node = chatTree.nodes[i];

				// add this node to the active chats
				ActiveChatTree activeTree = new ActiveChatTree();

				activeTree.baseChatNode = node;
				activeTree.chatTreeName = gtHelpers.Hash(chatTree.name);
				activeTree.firstNodeIndex = i;
				activeTree.uniqueId = uniqueId;
				activeTree.anchorName = gtHelpers.Hash(node.anchorName);
				activeTree.locationName = gtHelpers.Hash(node.locationName);
				activeTree.projectName = node.projectNameHash;
				activeTree.entityName = gtHelpers.Hash(node.entityName);
				activeTree.lastIndex = -1;
				activeTree.isProcedural = chatTree.isProcedural;

				m_saveData.m_activeChatTrees.Add(activeTree);
			}

			// The first node is returned even though every node was registered.
			return chatTree.nodes[0];
		}

		private System.Collections.Generic.List<ChatTreeData> GetAllChatTrees(int locationName, int entityName, int anchorName, bool callChats)
		{
			System.Collections.Generic.List<ChatTreeData> returnableList = new System.Collections.Generic.List<ChatTreeData>();
			for (int i = 0; i < m_chatTrees.Count; i++)
			{
				ChatTreeData chatTree = m_chatTrees[i];
				ChatNodeData chatNode = chatTree.nodes[0];

				// Only trees whose first node has the requested call flag are kept.
				if ((callChats && !chatNode.isCall) || (!callChats && chatNode.isCall))
				{
					continue;
				}

				if (!CheckChatNode(chatNode, locationName, entityName, anchorName))
				{
					continue;
				}

				returnableList.Add(chatTree);
			}

			return returnableList;
		}

		private bool HandleOutcome(ChatOptionData selectedOption)
		{
			// Outcomes run in a fixed order: variable changes, then rewards, then events, so
			// events see the adjusted variables.
			for (int i = 0; i < selectedOption.onSelectOutcome.outcomeVarChanges.Count; i++)
			{
				CallOutcomeVarAdjusts(selectedOption.onSelectOutcome.outcomeVarChanges[i]);
			}

			for (int i = 0; i < selectedOption.onSelectOutcome.outcomeRewards.Count; i++)
			{
				CallOutcomeRewards(selectedOption.onSelectOutcome.outcomeRewards[i]);

				//also track rewards as sources for CharmAnalytics
				if(StarAnalytics.exists())
				{
					StarAnalyticsEvents.SourceEvent(selectedOption.onSelectOutcome.outcomeRewards[i].rewardId, "chat", selectedOption.ownerNode.chatTreeName, selectedOption.onSelectOutcome.outcomeRewards[i].rewardAmount);
				}
			}
			
			bool gotoConvo = false;

			for (int i = 0; i < selectedOption.onSelectOutcome.outcomeEvents.Count; i++)
			{
				QuestEventData eventData = selectedOption.onSelectOutcome.outcomeEvents[i];
				if (eventData.eventType == "GOTO")
				{
					// The first event parameter is parsed as an int reference id; if several GOTO
					// events appear, each updates lastIndex and the last one found wins.
					HandleGotoEvent(selectedOption.ownerNode, System.Convert.ToInt32(eventData.eventParams[0]));
					gotoConvo = true;
				}
				else if (eventData.eventType == "TODO")
				{
					// Starts the quest named by the first parameter, hashed, when a
					// QuestDataManager exists; otherwise the event is dropped.
					if (pellaNo.Objects.gtSingleton<QuestDataManager>.Exists())
					{
						QuestDataManager.Instance.StartQuest(gtHelpers.Hash(eventData.eventParams[0]));
					}
				}
				else
				{
					CallOutcomeEvents(eventData);
				}
			}

			return gotoConvo;
		}

		private void HandleGotoEvent(ChatNodeData fromNode, int referenceId)
		{
			ActiveChatTree chatTree = FindActiveChatTree(gtHelpers.Hash(fromNode.chatTreeName));
			// A jump to the base node resets lastIndex to -1.
			if (chatTree.baseChatNode.referenceId == referenceId)
			{
				UpdateActiveChatTree(fromNode.chatTreeName, null);
				return;
			}

			// Copies the option list so the breadth-first queue below never changes the node's own
			// options.
			System.Collections.Generic.List<ChatOptionData> options = new System.Collections.Generic.List<ChatOptionData>(chatTree.baseChatNode.options);

			while (options.Count > 0)
			{
				ChatOptionData option = options[0];
				options.RemoveAt(0);

				if (option.targetNode == null)
				{
					continue;
				}

				// The first target found with this reference id sets lastIndex to that option's
				// targetNodeIndex; if none matches, lastIndex stays as it was.
				if (referenceId == option.targetNode.referenceId)
				{
					UpdateActiveChatTree(option.targetNode.chatTreeName, option);
					return;
				}

				options.AddRange(option.targetNode.options);
			}
		}
		
		/// <summary>
		/// Each requirement's variable must lie in the inclusive range minValue to maxValue; an
		/// empty list passes.
		/// </summary>
		private bool CheckVarReqs(System.Collections.Generic.List<ChatRequirementItem> requirements)
		{
			for (int i = 0; i < requirements.Count; i++)
			{
				ChatRequirementItem requirement = requirements[i];

				int value = gtVariableTable.GetValue(gtHelpers.Hash(requirement.requirementName));
				if (value < requirement.minValue || value > requirement.maxValue)
				{
					return false;
				}
			}

			return true;
		}

		private bool CheckChatNode(ChatNodeData chatNode, int locationName, int entityName, int anchorName)
		{
			bool should_be_not = false;
			string processed_chat_node_locationName = chatNode.locationName;
			// A "not_" prefix inverts the location test. Example: "not_beach" rejects a query for
			// the hash of "beach" and accepts any other location.
			if(chatNode.locationName.StartsWith ("not_"))
			{
				should_be_not = true;
				processed_chat_node_locationName = chatNode.locationName.Substring ("not_".Length);
			}

			bool locationMatches = (gtHelpers.Hash (processed_chat_node_locationName) == locationName);

			bool projectNameMatches = true;
			// When no project is active, projectNameMatches stays true and the project filter
			// passes.
			if (pellaNo.Objects.gtStaticComponent<ProjectManager>.Instance.CurrActiveProject != null) {
				projectNameMatches = chatNode.projectNameHash == pellaNo.Objects.gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.projectDef.nameHash;
			}

			// A zero query location skips this test, and a node located "everywhere" passes for
			// any location.
			if (locationName != 0 && 
			    ((!locationMatches && !should_be_not) || (should_be_not && locationMatches)) &&
			    chatNode.locationName != "everywhere")
				return false;

			// A node with a zero project hash is allowed in every project.
			if (chatNode.projectNameHash != 0 && !projectNameMatches) {
				return false;
			}
			
			if (entityName != 0 && gtHelpers.Hash(chatNode.entityName) != entityName)
				return false;
			
			if (anchorName != 0 && gtHelpers.Hash(chatNode.anchorName) != anchorName)
				return false;
			
			// Variable requirements are checked last, after all name filters pass.
			if (!CheckVarReqs(chatNode.requirements))
			{
				return false;
			}

			return true;
		}

		private int GetHighestPriority(System.Collections.Generic.List<ChatTreeData> chatTrees)
		{
			// Starts at int.MinValue so any real priority replaces it; an empty list returns
			// int.MinValue.
			int highestPriority = int.MinValue;
			for (int i = 0; i < chatTrees.Count; i++)
			{
				ChatTreeData chatTree = chatTrees[i];
				ChatNodeData node = chatTree.nodes[0];

				// only add chats with the highest priority
				if (node.priority > highestPriority)
				{
					highestPriority = node.priority;
				}
			}
			return highestPriority;
		}

		private ChatNodeData GetNodeWithVariable(System.Collections.Generic.List<ChatTreeData> chatTrees, string variableName)
		{
			int highestPriority = int.MinValue;

			ChatNodeData returnChatNode = null;
			ChatTreeData returnChatTree = null;
			
			for (int i = 0; i < chatTrees.Count; i++)
			{
				ChatTreeData chatTree = chatTrees[i];
				ChatNodeData node = chatTree.nodes[0];

				for (int j = 0; j < node.requirements.Count; j++)
				{
					// only add chats with the highest priority
					if (node.priority > highestPriority && node.requirements[j].requirementName == variableName.ToLower())
					{
						highestPriority = node.priority;
						returnChatTree = chatTree;
						returnChatNode = node;
					}
				}
			}

			if (returnChatNode == null)
			{
				return null;
			}

			// Only the first node is registered, with uniqueId 0. Active trees are not checked
			// first, so every call that finds a node adds a new entry.
			ActiveChatTree activeTree = new ActiveChatTree();			
			activeTree.baseChatNode = returnChatNode;
			activeTree.chatTreeName = gtHelpers.Hash(returnChatTree.name);
			activeTree.firstNodeIndex = 0;
			activeTree.uniqueId = 0;
			activeTree.anchorName = gtHelpers.Hash(returnChatNode.anchorName);
			activeTree.locationName = gtHelpers.Hash(returnChatNode.locationName);
			activeTree.projectName = returnChatNode.projectNameHash;
			activeTree.entityName = gtHelpers.Hash(returnChatNode.entityName);
			activeTree.lastIndex = -1;
			activeTree.isProcedural = returnChatTree.isProcedural;
			
			m_saveData.m_activeChatTrees.Add(activeTree);
			
			return returnChatNode;
		}
	}
}
