/*
 * Runs the incoming phone-call presentation for the chat window as a singleton. A popup slides in
 * and its tween callback starts the animator's ring state. PhoneAnimationCompleteEvent then moves
 * and enlarges the phone icon while fading the background and text. Its callback marks the call
 * active, styles and refreshes the chat window and opens it. ResetPhone and ResetPhoneFinished
 * return everything to the layout recorded in Initialize.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo.UI;
using pellaNo.Manager;
using pellaNo.Utilities;
using static pellaNo.gtLogger;

/// <summary>
/// Star phone chat window.
/// </summary>
public class StarPhoneChatWindow : StarChatWindow
{
	/// <summary>
	/// Lets Start run Init(false) only once, even if Start is called again.
	/// </summary>
	private bool m_initialized = false;
	public bool m_InPhoneCall = false;
	public gtImage popup;
	public gtImage phoneIcon;
	public gtImage phoneBackground;
	public gtUIText phoneText;
	private float startingAlpha;
	private float startingPopupY;
	private float startingPhoneIconY;
	private float startingPhoneIconX;
	private int loop = 0;
	private ChatNodeData chatInfo;
	private string callerName = string.Empty;

	#region Singleton
	protected static StarPhoneChatWindow s_PCnstance = null;
	public static StarPhoneChatWindow Instance
	{
		get
		{
			if(s_PCnstance == null)
				return null;
			else
				return s_PCnstance;
		}
	}
	
	public void Awake()
	{
		// A second instance on another game object destroys that object at once. If the slot
		// already holds this object, nothing is reassigned.
		if(s_PCnstance != null)
		{
			if(s_PCnstance.gameObject != gameObject)
			{
				DestroyImmediate(gameObject);
			}
			return;
		}
		
		s_PCnstance = this;

	
	}
	#endregion

	#region Overrides

	public void Start()
	{
		if(!m_initialized)
		{
			m_initialized = true;
			Init(false);
		}
		Animator animator = gameObject.GetComponent<Animator>();
		animator.Play("idle");
		// Initialize runs on every Start call and records the starting layout that the reset
		// tweens return to.
		Initialize();
	}
	
	#endregion
	
	public void Initialize()
	{
		startingAlpha = phoneBackground.GetComponent<Image>().color.a;
		startingPopupY = popup.gameObject.GetComponent<RectTransform>().anchoredPosition.y;
		startingPhoneIconY = phoneIcon.gameObject.GetComponent<RectTransform>().anchoredPosition.y;
		startingPhoneIconX = phoneIcon.gameObject.GetComponent<RectTransform>().anchoredPosition.x;
		
		if(phoneText != null)
			phoneText.Start();
	}
	
	public void StopPhoneAnimation()
	{
		Animator animator = gameObject.GetComponent<Animator>();
		animator.Play("phone_ring_finished");
	}

	public bool IncrementLoopCounter()
	{
		loop++;
		Animator animator = gameObject.GetComponent<Animator>();
		// Each call pushes the raised count to the animator's loopAmount integer, so after three
		// calls it reads 3.
		animator.SetInteger("loopAmount", loop);
		
		return true;

	}
	
	/// <summary>
	/// Adds the closed callback.
	/// </summary>
	/// <param name="func">Func.</param>
	public void AddClosedCallback(gtEventHandler.CallbackFunction func)
	{
		ChatWindow.AddCallback(stChatEventType.Closed, func);
	}
	
	private void ShowPhone(ChatNodeData chatNode)
	{
		//popup animation then phone animation
		gtTweener.AddTween(popup, 300, gtTweener.EProgressStyle.EaseOut, true, true).TweenYRect(-225).WithCallback(PhonePopupFinished, chatNode);
	}
	
	public void PhonePopupFinished(gtEvent e)
	{
		Animator animator = gameObject.GetComponent<Animator>();
		animator.Play("phone_ring");
	}
	
	public bool PhoneAnimationCompleteEvent()
	{
		float ypos = 0;
		float ratio = Camera.main.aspect;
		
		// Picks the icon's target height from the camera aspect: 16:9 (about 1.78) gives 260, 4:3
		// (about 1.33) gives 500, and anything at or below 1.3 keeps 0.
		if(ratio >= 1.7f)
			ypos = 260;
		else if (ratio > 1.3f)
			ypos = 500;

		// Only this tween carries the completion callback. The scale and fade tweens run alongside
		// it.
		gtTweener.AddTween(phoneIcon, 500, gtTweener.EProgressStyle.EaseIn, true, true).TweenYRect(ypos).TweenXRect(-230).WithCallback(PhoneAnimationComplete);
		gtTweener.AddTween(phoneIcon, 500, gtTweener.EProgressStyle.EaseIn, true, false).TweenScaleY(2).TweenScaleX(2);
		gtTweener.AddTween(phoneBackground, 300, gtTweener.EProgressStyle.EaseIn, true, false).TweenAlpha(0);
		gtTweener.AddTween(phoneText, 300, gtTweener.EProgressStyle.EaseIn, true, false).TweenAlpha(0);

		return true;
	}
	
	public void PhoneAnimationComplete(gtEvent e)
	{
		m_InPhoneCall = true;

		ChatWindow.SetSpeakerName(callerName);
		ChatWindow.SetStyle(StarChatUIObject.ChatWindowStyle.PhoneCall);
		RefreshUI(chatInfo);
		AutoOpen();
	}
	
	public void ResetPhone()
	{
		// Targets the coordinates recorded in Initialize. If Initialize has not run, they are
		// still zero.
		gtTweener.AddTween(phoneIcon, 500, gtTweener.EProgressStyle.EaseIn, true, true).TweenYRect(startingPhoneIconY).TweenXRect(startingPhoneIconX).WithCallback(ResetPhoneFinished);
		gtTweener.AddTween(popup, 500, gtTweener.EProgressStyle.EaseIn, true, true).TweenYRect(startingPopupY);
		gtTweener.AddTween(phoneIcon, 500, gtTweener.EProgressStyle.EaseIn, true, false).TweenScaleY(0.5f).TweenScaleX(0.5f);
	}
	
	public void ResetPhoneFinished(gtEvent e)
	{
		Color i  = phoneBackground.GetComponent<Image>().color;
		phoneBackground.GetComponent<Image>().color = new Color(i.r, i.g, i.b, startingAlpha);

		popup.rectTransform.anchoredPosition = new Vector2(popup.rectTransform.anchoredPosition.x, startingPopupY);
		phoneIcon.LocalScale = new Vector2(0.5f, 0.5f);
		phoneIcon.rectTransform.anchoredPosition = new Vector2(startingPhoneIconX, startingPhoneIconY);

		
		// Unity's Destroy is deferred, so the component and child still exist for the rest of this
		// callback.
		Destroy(phoneIcon.GetComponent<StarNPCComponent>());
		
		if(phoneIcon.transform.childCount > 0)
			Destroy(phoneIcon.transform.GetChild(phoneIcon.transform.childCount - 1).gameObject);
		
		m_InPhoneCall = false;
	}
}
