/*
 * Drives one on-screen chat bubble for the object it sits on. Start builds the bubble from
 * chatPrefab, hides it, hooks its click, off-touch and closed events and registers with
 * StarChatUIManager. RefreshUI takes each chat node and sets its sound, side and style.
 * SetCurrentWindow shows the bubble and renders a page through NextPage, and later clicks page
 * forward until option buttons appear. Touching off the bubble or picking the last option closes
 * it, and its Closed event runs ClearChat, which reports a talk_to goal and tells the manager the
 * chat is complete; OnDestroy undoes the wiring and clears per-object variables.
 */
using System;
using UnityEngine;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.GameSystems;

public class StarChatWindow : BaseChatWindow
{
	public StarChatUIObject chatPrefab;
	public bool onRight = false;
	/// <summary>
	/// Set in RefreshUI when the node style is exclamation; FocusOnText zooms the chat camera only
	/// when this is true.
	/// </summary>
	private bool isQuest = false;
	/// <summary>
	/// Pending request from AutoOpen; LateUpdate consumes it only once the scene camera is valid,
	/// so opening waits for the camera.
	/// </summary>
	private bool m_AutoOpen = false;
	/// <summary>
	/// Copied from the node in RefreshUI; calls skip the camera pan and zoom, get a speaker name,
	/// and add a tween on Close.
	/// </summary>
	private bool m_isCall = false;
	private bool init = false;
	[HideInInspector]
	public bool m_HasChar = false;

	/// <summary>
	/// Lets the first RefreshUI through before m_HasChar is set; after that call, refreshes are
	/// ignored while m_HasChar is false.
	/// </summary>
	private bool m_FirstPass = true;
	private static int maxRandomChatMarkersPerScene = 4;
	/// <summary>
	/// -1 shows page text as is; any other value indexes StarNPCManager.npcList in NextPage.
	/// </summary>
	private int randomNPCIndex = -1;

	/// <summary>
	/// Sound key that Open passes for OnConvoAppear: the node's project hash, a hash of is_call, or
	/// -1.
	/// </summary>
	private int m_startSoundHash = 0;
	/// <summary>
	/// Pages of CurrentWindow shown so far; reset to 0 by RefreshUI and compared with Pages.Count
	/// in NextPage.
	/// </summary>
	private int m_currentpage = 0;
	private StarChatUIObject m_chatWindow;
	public StarChatUIObject ChatWindow
	{
		get {return m_chatWindow;}
	}

	public void Start ()
	{
		base.Start();

		// Init runs with create = true, so a new copy of chatPrefab becomes the bubble.
		Init();
		m_currentpage = 0;

		gtSingleton<StarChatUIManager>.Instance.RegisterWindow(this);
	}

	/// <summary>
	/// Only name and active reach the NPC component, and when deactivating the name is replaced by
	/// null; a StarNPCComponent must be on this object.
	/// </summary>
	public void SetChatNPCActive(string name, bool active, bool flip = false)
	{
		StarNPCComponent npcComp = gameObject.GetComponent<StarNPCComponent>();
		if(active)
			npcComp.ActivateNPC(name, active);
		else
			npcComp.ActivateNPC(null, active);
	}

	public void LateUpdate()
	{
		if(m_AutoOpen)
		{
			// Runs every frame while an auto-open is pending, until the camera reports valid; then
			// it opens once and clears the flag.
			GameObject sceneHudCanvas = GameObject.Find("SceneHudCanvas");
			StarChatCamera chatCamera = sceneHudCanvas.GetComponent<StarChatCamera>();
			if(chatCamera.isSceneCamValid())
			{
				Open();
				m_AutoOpen = false;
			}
		}
	}

	/// <summary>
	/// With create false, the prefab reference itself becomes the bubble and its Start is called
	/// directly. Either way the bubble sits 60 units above its anchor, starts hidden and gets three
	/// event hooks.
	/// </summary>
	public void Init(bool create = true)
	{
		if(create)
			m_chatWindow = CreateChatWindow(chatPrefab);
		else
		{
			m_chatWindow = chatPrefab;
			m_chatWindow.Start();
		}

		m_chatWindow.rectTransform.anchoredPosition = Vector2.zero + new Vector2(0.0f, 60.0f);
		SetActive(false);

		m_chatWindow.AddCallback(ETouchEvent_Type.Click, OnClick);
		m_chatWindow.AddCallback(ETouchEvent_Type.Off, OnTouchDown_Off);
		m_chatWindow.AddCallback(stChatEventType.Closed, ClearChat);

		init = true;
	}

	public void OnDestroy()
	{
		// Returns early if Init never ran.
		if(m_chatWindow == null)
			return;

		Destroy();
		m_chatWindow.RemoveCallbacks(ETouchEvent_Type.Click, OnClick);
		m_chatWindow.RemoveCallbacks(ETouchEvent_Type.Off, OnTouchDown_Off);
		m_chatWindow.RemoveCallbacks(stChatEventType.Closed);

		gtSingleton<StarChatUIManager>.Instance.UnRegisterWindow(this);

		CleanVariables();
	}

	/// <summary>
	/// Removes entries keyed by this GameObject's name plus a suffix; for an object named npc_a
	/// this drops npc_a_is_talked_to and the bare npc_a entry, among others.
	/// </summary>
	private void CleanVariables()
	{
		gtVariableTable.RemoveValue(gameObject.name + "_is_broken_relationship");
		gtVariableTable.RemoveValue(gameObject.name + "_is_too_famous");
		gtVariableTable.RemoveValue(gameObject.name + "_is_already_friend");
		gtVariableTable.RemoveValue(gameObject.name + "_is_already_romance");
		gtVariableTable.RemoveValue(gameObject.name + "_was_friend");
		gtVariableTable.RemoveValue(gameObject.name + "_was_romance");
		gtVariableTable.RemoveValue(gameObject.name + "_special_chat");
		gtVariableTable.RemoveValue(gameObject.name + "_is_talked_to");
		gtVariableTable.RemoveValue(gameObject.name);
	}

	/// <summary>
	/// Resets the bubble without destroying any object: clears option buttons, hides it and drops
	/// the base class's current window and node.
	/// </summary>
	private void Destroy()
	{
		m_chatWindow.DeleteAllOptionButtons(null);
		SetActive(false);

		CurrentWindow = null;
		ActiveChatNode = null;
	}

	public override void RefreshUI(ChatNodeData chatNode)
	{
		// The first call always passes; later calls pass only once m_HasChar is true, set below
		// for a non-null node or from outside since it is public.
		if(!m_HasChar && !m_FirstPass)
			return;

		m_FirstPass = false;
		m_currentpage = 0;
		bool cleanup = false;

		// A null node resets an existing window; a null node with no window does nothing.
		if (chatNode == null && CurrentWindow != null)
		{
			Destroy();
			return;
		}

		if(chatNode == null)
			return;

		// Sound setup runs only if the SFX manager exists; otherwise m_startSoundHash keeps its
		// last value.
		if(StarSFXManager.Exists())
		{
			if(chatNode.startSoundId != null && chatNode.startSoundId.Length > 0)
			{
				StarSFXManager.Instance.RegisterSFXTrigger(sfxTriggerEvent.OnConvoAppear, chatNode.startSoundId, chatNode.projectNameHash);
				m_startSoundHash = chatNode.projectNameHash;
			}
			else
				m_startSoundHash = chatNode.isCall ? gtHelpers.Hash("is_call") : -1;
		}

		m_HasChar = true;
		StarNPCComponent npcCmp = null;

		// Style none returns before base.RefreshUI, so the node is accepted (m_HasChar is set) but
		// nothing is displayed.
		if(chatNode.style.Equals("none"))
		{
			npcCmp = null;
			if(npcCmp != null)
				m_chatWindow.StyleForNPC(npcCmp);
			else if(gameObject.GetComponent<StarNPCComponent>() == null)
				cleanup = true;
			return;
		}

		m_isCall = chatNode.isCall;
		if(m_isCall)
		{
			m_chatWindow.SetSpeakerName(chatNode.entityName);
		}

		// Side and style change only while the bubble is fully closed and the node is not a call;
		// an override above 0 puts it on the right, below 0 on the left, 0 keeps onRight.
		if(!chatNode.isCall && m_chatWindow.animState == StarChatUIObject.ChatWindowState.Closed)
		{
			isQuest = chatNode.style.Equals("exclamation");
            if(chatNode.chat_facingOverride != 0)
            {
                onRight = chatNode.chat_facingOverride > 0;
            }

			m_chatWindow.SetStyle(!onRight, isQuest, false, false);
			// Canvas x is -140 for the left side or 100 for the right, at a fixed y of 408.
			ChatWindowCanvas.transform.localPosition = new Vector2((!onRight ? -140.0f : 100.0f), 408.0f);

			npcCmp = null;
			if(npcCmp != null)
				m_chatWindow.StyleForNPC(npcCmp);
			else if(gameObject.GetComponent<StarNPCComponent>() == null)
				cleanup = true;
		}

		// For a closed, non-call bubble the base refresh is skipped here.
		if(npcCmp != null || m_isCall || m_chatWindow.animState == StarChatUIObject.ChatWindowState.Opened)
			base.RefreshUI(chatNode);

		// Set above only when this object has no StarNPCComponent.
		if (cleanup)
			Destroy();
	}

	public override void SetCurrentWindow(BaseChatWindow.Window window)
	{
		base.SetCurrentWindow(window);

		// Shows the bubble and renders at once, so the window's pages and options must be filled
		// before this call.
		SetActive(true);
		NextPage();
	}

	public override void CannotAffordOption(ChatOptionData optionData)
	{}

	public override void LastChatOptionSelected()
	{
	    Close();
	}

	public override void ChatOptionSelected(gtEvent e)
	{
		// The next-step sound plays before the base class handles the chosen option.
		StarSFXManager.TriggerSFX(sfxTriggerEvent.OnConvoNext, (string)null);
		base.ChatOptionSelected(e);
	}

	public override void AutoOpen()
	{
		// Nothing is queued if the bubble is already open; the actual Open happens in LateUpdate.
		if(m_chatWindow.m_windowState != StarChatUIObject.ChatWindowState.Opened)
			m_AutoOpen = true;
	}

	public void Open()
	{
		StarSFXManager.TriggerSFX(sfxTriggerEvent.OnConvoAppear, m_startSoundHash);
		m_chatWindow.OpenHelper();
	}

	public void Close()
	{
		// The camera is restored before the close animation starts.
		UnfocusOnText();
		m_chatWindow.CloseHelper();
		if(m_isCall)
		{
			// For calls, a cubic tween with 1000 as its duration argument moves this object's Y to
			// 170.
			gtTweener.AddTween(this, 1000, gtTweener.EProgressStyle.Cubic).TweenY(170);
		}
	}

	/// <summary>
	/// Renders page m_currentpage, then chooses between the next-page arrow and option buttons, and
	/// advances the local counter and the window's page together at the end. Options whose text is
	/// NO_TEXT never get a visible button of their own.
	/// </summary>
	public void NextPage()
	{
		if (m_currentpage < CurrentWindow.Pages.Count)
		{
			if(randomNPCIndex == -1)
			{
				m_chatWindow.SetMainChatContent(CurrentWindow.GetCurrentPage());
			}
			else
			{
				gtVariableTable.SetString("npc_name", StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[randomNPCIndex].GetFullName());
				gtVariableTable.SetString("npc_profession", StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[randomNPCIndex].GetProfession());
				gtVariableTable.SetString("npc_profession_flavour", StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[randomNPCIndex].GetProfessionName());
				// For a page holding NPC_CHAT:, the text after the prefix length plus the NPC's
				// personality forms the list key npc_dialogue_<personality>:<text>; a random item
				// from that list replaces the page, and the raw page is shown when none is
				// returned.
				if(CurrentWindow.GetCurrentPage().Contains("NPC_CHAT:"))
				{
					string npc_type = StarGameManager.Instance.GetComponent<StarNPCManager>().GetNPCDetails(randomNPCIndex).personality;
					string npc_response = CurrentWindow.GetCurrentPage().Substring("NPC_CHAT:".Length);
					string retval = gtVariableTable.ListManager.GetRandomItem(gtHelpers.Hash("npc_dialogue_" + npc_type + ":" + npc_response));

					if (retval != null)
					{
						m_chatWindow.SetMainChatContent(retval);
					}
					else
					{
						m_chatWindow.SetMainChatContent(CurrentWindow.GetCurrentPage());
					}
				}
				else
				{
					m_chatWindow.SetMainChatContent(CurrentWindow.GetCurrentPage());
				}
			}
		}

		if (CurrentWindow.OnLastPage())
		{
			if (m_currentpage < CurrentWindow.Pages.Count)
			{
				for (int i = 0; i < CurrentWindow.Options.Count; ++i)
				{
					if(CurrentWindow.Options[i].Text != "NO_TEXT")
					{
						m_chatWindow.AddOptionButton(CurrentWindow.Options[i].Text, CurrentWindow.Options[i].Callback, CurrentWindow.Options[i].CallbackData);
					}
				}
			}

			// Visible options hide the arrow and become active; with no options at all the method
			// returns without advancing either counter.
			if(CurrentWindow.Options.Count > 0 && CurrentWindow.Options[0].Text != "NO_TEXT" && m_currentpage < CurrentWindow.Pages.Count)
			{
				m_chatWindow.HideNextPageButton();
				m_chatWindow.SetNewOptionButtonsActive();
			}
			else if(CurrentWindow.Options.Count > 0 && CurrentWindow.Options[0].Text == "NO_TEXT")
			{
				// A leading NO_TEXT option acts as an automatic continue: once pages run out it is
				// added and clicked at once, returning before the counters advance; before that,
				// options are cleared and the arrow shown.
				if(m_currentpage >= CurrentWindow.Pages.Count)
				{
					m_chatWindow.AddOptionButton(CurrentWindow.Options[0].Text, CurrentWindow.Options[0].Callback, CurrentWindow.Options[0].CallbackData);
					m_chatWindow.ClickFirstOption();
					return;
				}
				else
				{
					m_chatWindow.RemoveAllOptionButtons();
					m_chatWindow.ShowNextPageButton();
				}
			}
			else
				return;
		}
		else
		{
			m_chatWindow.ShowNextPageButton();
			m_chatWindow.RemoveAllOptionButtons();
		}

		// The checks above compare m_currentpage with Pages.Count, so both counters must move in
		// step.
		m_currentpage++;
		CurrentWindow.NextPage();
	}

	/// <summary>
	/// Runs on the bubble's Closed event: reports a talk_to goal with this window's EntityName
	/// hash, resets the bubble, then notifies the manager.
	/// </summary>
	private void ClearChat(gtEvent e)
	{
		gtSingleton<QuestDataManager>.Instance.GoalProgressCheck(gtHelpers.Hash("talk_to"), gtHelpers.Hash(EntityName), 0, 0);
		Destroy();
		gtSingleton<StarChatUIManager>.Instance.ChatComplete(this);
	}

	public void SetActive(bool active)
	{
		m_chatWindow.gameObject.SetActive(active);
	}

	private void OnTouchDown_Off(gtEvent pEvent)
	{
		// Only a fully open bubble closes on an outside touch; other states are ignored.
		switch (m_chatWindow.animState)
		{
			case StarChatUIObject.ChatWindowState.Opened:
			{
				Close();
			}
			break;
			default: break;
		}
	}

	private void OnClick(gtEvent pEvent)
	{
		// A click opens a closed bubble, or pages forward in an open bubble that has pages.
		switch (m_chatWindow.animState)
		{
			case StarChatUIObject.ChatWindowState.Closed:
			{
				Open();
			}
			break;
			case StarChatUIObject.ChatWindowState.Opened:
			{
				if(CurrentWindow.Pages.Count > 0)
					NextPage();
			}
			break;
			default: break;
		}
	}

	/// <summary>
	/// Marks the scene camera as the HUD camera. For non-calls it zooms in for quest bubbles and
	/// pans to 300 above and 300 toward the bubble side; an object at (0,0) with onRight false pans
	/// to (-300,300).
	/// </summary>
	private void FocusOnText()
	{
		GameObject goCanvas = GameObject.Find("SceneHudCanvas");
		StarChatCamera chatCamera = goCanvas.GetComponent<StarChatCamera>();

		goCanvas = GameObject.Find("SceneCamera");
		SceneCamera backgroundCmp = goCanvas.GetComponent<SceneCamera>();
		backgroundCmp.isHudCamera = true;

		if(m_isCall)
			return;

		if(isQuest)
			chatCamera.SetZoom(70, 2.0f);

		Vector3 pos = transform.position;
		pos.y += 300.0f;
		if(onRight)
			pos.x += 300.0f;
		else
			pos.x -= 300.0f;

		chatCamera.PanCameraTo(pos, 1.0f);
	}

	/// <summary>
	/// Clears the HUD flag; for non-calls it zooms back to 0 over 5 and pans to the scene camera's
	/// x with y taken from the camera bounds.
	/// </summary>
	private void UnfocusOnText()
	{
		GameObject goCanvas = GameObject.Find("SceneHudCanvas");
		StarChatCamera chatCamera = goCanvas.GetComponent<StarChatCamera>();

		goCanvas = GameObject.Find("SceneCamera");
		SceneCamera backgroundCmp = goCanvas.GetComponent<SceneCamera>();
		backgroundCmp.isHudCamera = false;

		if(m_isCall)
			return;

		chatCamera.SetZoom(0.0f, 5.0f);
		Vector3 pos = backgroundCmp.transform.position;
		pos.y = backgroundCmp.UnitySceneBackground.m_CameraBounds.transform.position.y;
		chatCamera.PanCameraTo(pos, 1.0f);
	}
}
