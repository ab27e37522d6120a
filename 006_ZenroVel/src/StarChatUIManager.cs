using System;
using System.Collections.Generic;
using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;

/// <summary>
/// Singleton hub between the chat data layer and chat windows; windows add and remove themselves,
/// and refreshes are skipped while a scene fade is in progress.
/// </summary>
public class StarChatUIManager : gtSingleton<StarChatUIManager>
{
	public List<StarChatWindow> m_chatWindows = new List<StarChatWindow>();
	
	/// <summary>
	/// Set from the start of a fade-out until the fade-in completes; refreshes requested in between
	/// are dropped, and the fade-in handler runs one refresh itself.
	/// </summary>
	private bool inTransition = false;
	
	// Constructor for manager
	public StarChatUIManager()
	{
		// Register Data Manager Callbacks
		if(gtSingleton<ChatDataManager>.Exists())
		{
			// These callbacks are registered only if ChatDataManager already exists when this
			// manager is constructed; none is added later.
			gtSingleton<ChatDataManager>.Instance.AddCanSpendCostItemCallback(CanSpendCostItem);
			gtSingleton<ChatDataManager>.Instance.AddSpendCostItemCallback(SetSpendCostItem);
			gtSingleton<ChatDataManager>.Instance.AddVarAdjustCallback(HandleVarAdjust);
			gtSingleton<ChatDataManager>.Instance.AddRewardCallback(HandleReward);
			gtSingleton<ChatDataManager>.Instance.AddEventCallback(HandleEvent);
			gtSingleton<ChatDataManager>.Instance.AddSaveCallback(Save);
		}
		
		if(null != StarGameManager.Instance)
		{
			// Register with Star Game Manager
			StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PreFadeOut, OnFadeOutStart, null, true);
			StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.FadeInComplete, OnFadeInComplete, null, true);
		}
		
		// Register with TaskManager
		gtStaticComponent<gtTaskManager>.Instance.AddTaskCompleteCallback(TaskCompleted);
	}
	
	private void Save()
	{
	}
	
	
	private bool CanSpendCostItem(ChatCostItem CostItem, string entityName)
	{
		return StarGameManager.Instance.CheckCost(CostItem.costName, CostItem.costValue);
	}
	
	private void SetSpendCostItem(ChatCostItem CostItem, string entityName)
	{
		StarGameManager.Instance.SpendCost(CostItem.costName, CostItem.costValue);
	}
	
	private void HandleReward(QuestRewardData reward)
	{
		if(null != gtStaticComponent<gtRewardManager>.Instance)
		{
			// The reward spawns at the pointer position projected through the main camera, so it
			// needs a main camera to be present.
			gtStaticComponent<gtRewardManager>.Instance.GenerateReward(Camera.main.ScreenToWorldPoint(Input.mousePosition), gtHelpers.Hash(reward.rewardId), reward.rewardAmount, -1);
		}
	}
	
	private void HandleEvent(QuestEventData eventData)
	{
		StarQuestEventHandler.QuestEvent(eventData);
	}
	
	private void HandleVarAdjust(QuestVarChangeData varChange)
	{
		StarQuestEventHandler.VariableChange(varChange);
	}
	
	// public functions
	public void RegisterWindow(StarChatWindow chatWindow)
	{
		m_chatWindows.Add( chatWindow );
		
		SetWindowChatNode(chatWindow);
	}
	
	public void UnRegisterWindow(StarChatWindow chatWindow)
	{
		m_chatWindows.Remove( chatWindow );
	}
	
	// Function that gets called after the chat window completes processing
	public void ChatComplete(StarChatWindow chatWindow)
	{
		// Refresh Chat Windows after current chat completes
		RefreshChatWindows();
	}
	
	// Function that gets called when a Task Completes
	private void TaskCompleted(pellaNo.GameSystems.Task task)
	{
		// Refresh Chat Windows after a task completes because chats might now come available
		RefreshChatWindows();
	}
	
	// Function to catch when the fade out starts
	public void OnFadeOutStart(gtEvent evt)
	{
		inTransition = true;
	}
	
	// Function to catch when the fade in completes
	public void OnFadeInComplete(gtEvent evt)
	{
		inTransition = false;
		
		// Refresh the chat windows now that the transition is over
		RefreshChatWindows();
	}
	
	public void RefreshChatWindows()
	{
		// Return immediately if in the middle of a transition
		if(inTransition)
		{
			return;
		}
		
		for(int iWindow = 0; iWindow < m_chatWindows.Count; iWindow++)
		{
			// Destroyed windows compare equal to null in Unity; they are pruned here and the index
			// steps back so the next entry is not skipped.
			if(null == m_chatWindows[iWindow])
			{
				m_chatWindows.RemoveAt(iWindow);
				iWindow--;
				continue;
			}
			
			// if already opened, don't refresh
			if(m_chatWindows[iWindow].ChatWindow.m_windowState == StarChatUIObject.ChatWindowState.Opened)
				continue;
			
			// Refresh chat windows with new chat node data
			SetWindowChatNode(m_chatWindows[iWindow]);
		}
	}
	
	private void SetWindowChatNode(StarChatWindow chatWindow)
	{
		// Retrieve chat node for this window
		if(gtSingleton<ChatDataManager>.Exists())
		{
			// Use the queued chat node if one exists
			if(null != chatWindow.QueuedChatNode)
			{
				// Refresh UI
				chatWindow.RefreshUI(chatWindow.QueuedChatNode);
				
				// A queued node is shown only once; clearing it lets the next refresh look up the
				// node by location and anchor.
				chatWindow.QueuedChatNode = null;
				return;
			}
			
			// Determine node for location and anchor
			ChatNodeData chatNode = gtSingleton<ChatDataManager>.Instance.GetChatNodeForEntity(chatWindow.LocationId, 0, chatWindow.AnchorId, 0);
			
			// Refresh UI
			chatWindow.RefreshUI(chatNode);
		}
	}
	
	/// <summary>
	/// Unlike RefreshChatWindows, this does not skip null entries.
	/// </summary>
	public bool CheckForCurrentChat()
	{
		// Iterate all windows checking for any currently open windows
		for (int i = 0; i < m_chatWindows.Count; i++)
		{
			// If window is opened!
			if(m_chatWindows[i].ChatWindow.m_windowState == StarChatUIObject.ChatWindowState.Opened)
				return true;
		}
		
		return false; // if we get this far no windows are opened
	}

	public bool CheckForValidAutoOpen()
	{
		for (int i = 0; i < m_chatWindows.Count; i++)
		{
			// The lookup is repeated per window and does not take QueuedChatNode into account.
			ChatNodeData chatNode = gtSingleton<ChatDataManager>.Instance.GetChatNodeForEntity(m_chatWindows[i].LocationId, 0, m_chatWindows[i].AnchorId, 0);
			if( chatNode != null && chatNode.autoOpen)
				return true;
		}

		return false;
	}
	
	/// <summary>
	/// Static so it fits a handler that takes QuestEventData; the event data itself is ignored.
	/// </summary>
	public static void refreshChats(QuestEventData eventData)
	{
		gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
	}
}
