/*
 * Runs the chat options panel with three tabs, "log", "players" and "admin", switching each tab's
 * content object, its selected and unselected button images, and a sliding indicator. OnEnable
 * subscribes once to ChatWrapper's player count change, decides whether the host tab is usable,
 * resets to the log tab and refreshes the count. OnDisable unsubscribes and hides all tab
 * contents. Button clicks reach SelectTab through OnClickedChatOption.
 */
using static MainMenu;
using UnityEngine;
using UnityEngine.UI;
using pellaNo.Manager;

public class ChatOptionsManager : MonoBehaviour
{
	public Button chatLogButton;
	public Button chatPlayersButton;
	public Button hostOptionsButton;
	public GameObject unselectedLogButton;
	public GameObject selectedLogButton;
	public GameObject unselectedPlayersButton;
	public GameObject selectedPlayersButton;
	public GameObject unselectedAdminButton;
	public GameObject selectedAdminButton;
	public GameObject disabledAdminButton;
	public Text playersCountText;
	public GameObject chatLogObject;
	public GameObject chatPlayersObject;
	public GameObject hostOptionsObject;
	public RectTransform selectedTabIndicatorRT;
	private RectTransform chatLogButtonRT;
	private RectTransform chatPlayersButtonRT;
	private RectTransform hostOptionsButtonRT;
	/// <summary>
	/// Stops the count listener from being added twice over repeated enable cycles; OnDisable
	/// clears it after removing the listener.
	/// </summary>
	private bool addedPlayerCountListener;

	/// <summary>
	/// Holds the last tab that SelectTab accepted; if ChatWrapper is absent when the panel is
	/// enabled, the previous value is kept rather than reset to log.
	/// </summary>
	private string activeTabID = "log";
	void Start()
	{
		if (chatLogButton != null)
		{
			chatLogButtonRT = chatLogButton.gameObject.GetComponent<RectTransform>();
		}
		if (chatPlayersButton != null)
		{
			chatPlayersButtonRT = chatPlayersButton.gameObject.GetComponent<RectTransform>();
		}
		if (hostOptionsButton != null)
		{
			hostOptionsButtonRT = hostOptionsButton.gameObject.GetComponent<RectTransform>();
		}
	}

    private void OnDestroy()
    {
        if (ChatWrapper.Instance != null)
        {
            ChatWrapper.Instance.OnPlayerCountChange.RemoveListener(UpdatePlayerCount);
        }
    }

    void OnEnable()
	{
		if (ChatWrapper.Instance != null)
		{
			if (!addedPlayerCountListener)
			{
				ChatWrapper.Instance.OnPlayerCountChange.AddListener(UpdatePlayerCount);
				addedPlayerCountListener = true;
			}

			// disable HostOptions button if user is not in their own cribs
			bool isValidHostOption = ChatWrapper.Instance.isPlayerOwnedChatRoom && !ChatWrapper.Instance.IsVisitingRemotePlayerChatRoom();
			hostOptionsButton.interactable = isValidHostOption;
			// When host options are not usable, the disabled image replaces the unselected one;
			// SelectTab keeps the unselected image hidden for as long as the button stays
			// non-interactable.
			if (!isValidHostOption)
			{
				Safe.SetActive(disabledAdminButton, true);
				Safe.SetActive(unselectedAdminButton, false);
			}
			else
			{
				Safe.SetActive(disabledAdminButton, false);
			}
			

			// always default to log tab
			activeTabID = "log";

			UpdatePlayerCount();
		}

		SelectTab(activeTabID);
	}

	void UpdatePlayerCount()
	{
		if (playersCountText == null || ChatWrapper.Instance == null)
		{
			return;
		}

		// Shows the current count over the maximum, e.g. 3 players in a room of at most 10 gives
		// "3/10".
		string newText = ChatWrapper.Instance.GetNumPlayersInChat() + "/" + ChatWrapper.MaxPlayersInChatRoom().ToString();
		Safe.SetText(playersCountText , newText);
	}

	void OnDisable()
	{
		if (addedPlayerCountListener)
		{
			if (ChatWrapper.Instance != null)
			{
				ChatWrapper.Instance.OnPlayerCountChange.RemoveListener(UpdatePlayerCount);
			}

			addedPlayerCountListener = false;
		}

		// All tab contents are hidden while the panel is disabled; OnEnable shows one again
		// through SelectTab.
		Safe.SetActive(chatLogObject, false);
		Safe.SetActive(chatPlayersObject, false);
		Safe.SetActive(hostOptionsObject, false);
	}

	void SelectTab(string tabID)
	{
		// reset all buttons to unselected first
		Safe.SetActive(unselectedLogButton, true);
		Safe.SetActive(selectedLogButton, false);
		Safe.SetActive(unselectedPlayersButton, true);
		Safe.SetActive(selectedPlayersButton, false);
		// The unselected host button stays hidden while the host tab is disabled.
		Safe.SetActive(unselectedAdminButton, hostOptionsButton == null || hostOptionsButton.interactable);
		Safe.SetActive(selectedAdminButton, false);

		// An ID outside the three cases leaves every button in its reset state, changes no content
		// object and keeps activeTabID unchanged.
		switch (tabID)
		{
			case "log":
				Safe.SetActive(chatLogObject, true);
				Safe.SetActive(chatPlayersObject, false);
				Safe.SetActive(hostOptionsObject, false);

				//put the selected indicator at the button
				if (selectedTabIndicatorRT != null && chatLogButtonRT != null)
				{
					// Only the indicator's x moves to the button's x and its y is kept, so the
					// indicator slides along its row.
					selectedTabIndicatorRT.anchoredPosition = new Vector2(chatLogButtonRT.anchoredPosition.x, selectedTabIndicatorRT.anchoredPosition.y);
				}

				Safe.SetActive(unselectedLogButton, false);
				Safe.SetActive(selectedLogButton, true);
				activeTabID = tabID;
				break;
			case "players":
				if (ScriptManager.Instance != null)
				{
					// A TapPlayerList phone-action trigger is queued each time the players tab is
					// selected, including repeat selections of the same tab.
					ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnPhoneActions, MenuActions.TapPlayerList.ToString());
				}

				Safe.SetActive(chatPlayersObject, true);
				Safe.SetActive(chatLogObject, false);
				Safe.SetActive(hostOptionsObject, false);

				//put the selected indicator at the button
				if (chatPlayersButtonRT != null && selectedTabIndicatorRT != null)
				{
					selectedTabIndicatorRT.anchoredPosition = new Vector2(chatPlayersButtonRT.anchoredPosition.x, selectedTabIndicatorRT.anchoredPosition.y);
				}

				Safe.SetActive(unselectedPlayersButton, false);
				Safe.SetActive(selectedPlayersButton, true);
				activeTabID = tabID;
				break;
			case "admin":
				Safe.SetActive(hostOptionsObject, true);
				Safe.SetActive(chatLogObject, false);
				Safe.SetActive(chatPlayersObject, false);

				//put the selected indicator at the button
				if (hostOptionsButtonRT != null && selectedTabIndicatorRT != null)
				{
					selectedTabIndicatorRT.anchoredPosition = new Vector2(hostOptionsButtonRT.anchoredPosition.x, selectedTabIndicatorRT.anchoredPosition.y);
				}

				Safe.SetActive(unselectedAdminButton, false);
				Safe.SetActive(selectedAdminButton, true);
				activeTabID = tabID;
				break;
		}
	}

	public void OnClickedChatOption(string option)
	{
		// The option string must be one of the IDs that SelectTab handles.
		SelectTab(option);
	}
}
