/*
 * Drives the bottom-right HUD panel through Animator triggers and tweens. Update polls
 * QuestUIManager every frame; once a completed quest is waiting, it fires "collectOut" a single
 * time. OnTouchComplete then collects that quest through QuestDataManager and plays "collectIn".
 * The phone menu slides between y 0 and -320. Its open flag flips only when the tween's callback
 * runs, using the bool that PhoneMenuOpen or PhoneMenuClose attached. The store and options
 * buttons start scene transitions, and the hide and show handlers return status strings.
 */
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;
using UnityEngine;
using UnityEngine.UI;

public class StarBottomRightHud : gtUIObject
{
	public GameObject contactsWindow;
	public gtButton customizationButton;
	public gtButton tasksButton;
	public gtButton starnewsButton;
	public gtButton completeQuestButton;
	public gtButton closeButton;
	public GameObject rightSideContainer;
	public gtUIText rightFameRank;
	public gtUIText rightTotalFan;
	public StarPhoneChatWindow phoneChatWindow;
	public StarGoalsHud goalsHud;
	public gtImage phoneMenu;


	private enum TabType
	{
		None,
		AllContacts,
		FriendsOnly,
		TopStars
	}

	private enum ButtonType
	{
		None,
		Contacts,
		Custom,
		Goals,
		Starnews
	}

    /// <summary>
    /// Set only in PhoneMenuFinished after a tween ends, so a second toggle before then picks the
    /// same direction as the first.
    /// </summary>
    private bool phoneMenuOpen = false;
    /// <summary>
    /// Keeps Update from firing "collectOut" on every frame while a completed quest is pending;
    /// OnTouchComplete clears it.
    /// </summary>
    private bool collectOpen = false;
	private Animator m_animator;
	private StarInputBlocker m_inputBlocker;

	public new void Start()
	{
		base.Start();

		// Update calls SetTrigger on this animator without a null check, so the GameObject needs
		// an Animator component.
		m_animator = gameObject.GetComponent<Animator>();
		m_inputBlocker = gameObject.GetComponent<StarInputBlocker>();

		if (phoneChatWindow != null)
		{
			this.SetPhoneCheckTimer();
			phoneChatWindow.Start();
			phoneChatWindow.AddClosedCallback(PhoneChatClosed);
		}
	}

    public void Update()
    {
        // The quest is polled each frame, not pushed, so a quest that completes while the button
        // is out is picked up after the next OnTouchComplete clears collectOpen.
        if (gtSingleton<QuestUIManager>.Instance.GetNextCompletedQuest() != null && !collectOpen) 
        {
            collectOpen = true;
            m_animator.SetTrigger("collectOut");
        }
    }

    private void SetPhoneCheckTimer()
    {
    }

	private void PhoneChatClosed(gtEvent e)
	{
		// Goes through the static StarPhoneChatWindow.Instance rather than the phoneChatWindow
		// field that registered this callback.
		StarPhoneChatWindow.Instance.ResetPhone();
		gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
	}

	/// <summary>
	/// Has a command-handler shape (int, string[]) returning a message, but ignores both arguments.
	/// </summary>
	private string OnHideHud(int cmdName, string[] args)
	{
		m_animator.SetTrigger("hidehud");
		return "hiding bottom right hud";
	}

	private string OnShowHud(int cmdName, string[] args)
	{
		m_animator.SetTrigger("showhud");
		return "showing bottom right hud";
	}

	private void OnTouchComplete(gtEvent pEvent)
	{
		ActiveQuest aNextQuest = gtSingleton<QuestUIManager>.Instance.GetNextCompletedQuest();

		// A quest is collected only if one is pending and QuestDataManager exists, but the reset
		// below runs in every case.
		if(aNextQuest != null)
		{
			if(gtSingleton<QuestDataManager>.Exists())
			{
				gtSingleton<QuestDataManager>.Instance.CollectQuest(aNextQuest.idHash);
			}
		}

        collectOpen = false;
		m_animator.SetTrigger("collectIn");
		completeQuestButton.enabled = false;
	}

	public void DisableInput()
	{
		m_inputBlocker.DisableBackgroundInput();
	}

	public void EnableInput()
	{
		m_inputBlocker.EnableBackgroundInput();
	}

	private void Hidebuttons()
	{
	}

	public void OnContactsFull()
	{
	}

	public void OnContactsButtonClicked(int type)
	{
	}

	public void OnStoreButtonClicked()
	{
        // The store type is set before the transition to "store" starts.
        StarGameManager.Instance.m_storeType = StarGameManager.EStoreType.Player;
		gtGameManager.StartSceneTransition("store");
	}

	public void OnOptionsButtonClicked()
	{
        gtGameManager.StartSceneTransition("options_menu");
	}

    public void OnAlbumFeedButtonClicked()
    {
    }

    public void OnRecordLabelButtonClicked()
    {
    }

    public void OnPhoneButtonClicked()
   {
       TogglePhoneMenu();
	}

    public void PhoneMenuOpen()
    {
        // User data false means "opened", so PhoneMenuFinished sets phoneMenuOpen to true.
        gtTweener.AddTween(phoneMenu.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseInOut, true, true).TweenYRect(0.0f).WithCallback(PhoneMenuFinished, false);
    }

    public void PhoneMenuClose()
    {
        // User data true means "closed", so PhoneMenuFinished sets phoneMenuOpen to false.
        gtTweener.AddTween(phoneMenu.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseInOut, true, true).TweenYRect(-320.0f).WithCallback(PhoneMenuFinished, true);
    }

    public void TogglePhoneMenu()
    {
        if (phoneMenuOpen)
        {
            PhoneMenuClose();
        }
        else
        {
            PhoneMenuOpen();
        }
    }

    void PhoneMenuFinished(gtEvent e)
    {
        // UserData is the bool given to WithCallback; negating it turns the "was a close" flag
        // into the open state.
        phoneMenuOpen = !((bool)e.UserData);
    }
}
