/*
 * Runs a dialogue window through its open and close sequences. Opening zooms the scene camera
 * (except for phone calls), reparents the window under mainChat, tweens it from its closed size to
 * a height fitted to its text, fades the text elements in, slides the option buttons out and
 * raises an Opened chat event. Closing runs those stages in reverse and then restores the old
 * parent, the camera and the canvas order. m_windowState is shared by every stage and by Update,
 * which keeps the animator on the clip that matches the style and the state. Option buttons are
 * built into a waiting list and shown only after a switch moves them into the live list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using pellaNo;
using pellaNo.Objects;
using pellaNo.UI;

using pellaNo.Manager;

[Serializable]
public class StarChatUIObject : pellaNo.UI.gtUIObject
{
	/// <summary>
	/// Zooming covers the camera zoom and the one-second wait in Open before the size tween starts.
	/// When Update picks a clip, it treats Zooming like Closed.
	/// </summary>
	public enum ChatWindowState
	{
		Closing,
		Closed,
		Opening,
		Opened,
		Zooming,
	}
	
	public enum ChatWindowStyle
	{
		Normal,
		NormalLeft,
		QuestStyle,
		QuestLeft,
		RomanceStyle,
		RomanceLeft,
		SocialStyle,
		SocialLeft,
		PhoneCall,
	}

	public enum FameRank
	{
		None,
		E,
		D,
		C,
		B,
		A,
		Count,
	}
	
	public  static readonly Color kUI_StarColourA = new Color(  219.0f / 255.0f, 188.0f / 255.0f, 83.0f / 255.0f);	// "DBBC53"
	public  static readonly Color kUI_StarColourB = new Color(   43.0f / 255.0f, 179.0f / 255.0f, 65.0f / 255.0f);	// "2BB341"
	public  static readonly Color kUI_StarColourC = new Color(   68.0f / 255.0f, 140.0f / 255.0f, 198.0f / 255.0f);	// "448CC6"
	public  static readonly Color kUI_StarColourD = new Color(  161.0f / 255.0f,  58.0f / 255.0f, 82.0f / 255.0f);	// "A13A52"
	public  static readonly Color kUI_StarColourE = new Color(   76.0f / 255.0f,  81.0f / 255.0f,  86.0f / 255.0f);	// "4C5156"
	public  static readonly Color kUI_StarColourNone = new Color(187.0f / 255.0f, 159.0f / 255.0f,  239.0f / 255.0f);	// "BB9FEF"
	
	/// <summary>
	/// A third of 1000 (about 333.33). Every option button slide uses this as its duration.
	/// </summary>
	public  static readonly float OptionBtnTweenTime = 1000.0f / 3.0f;
	
	protected Animator      m_animator;
	public GameObject		mainChat;
	public GameObject		oldParent;
	public gtImage			mainBackground;
	public gtImage			pointer;
	public gtImage			phonePointer;
	public gtImage			topBar;
	public gtImage			questAlert;
	public gtButton			nextPage;
	public gtUIText			mainChatContent;
	public gtUIText			speakerName;
	public GameObject		speakerIconContainer;
	public gtImage			fansIcon;
	public gtUIText			fansText;
	public gtUIText			fansAmount;
	public GameObject		optionsButtonContainer;
	public StarChatOptionUIObject	chatOptionBtnPrefab;
	/// <summary>
	/// The duration of the open and close size and position tweens, and of the resize after the
	/// text changes.
	/// </summary>
	public int				openTweenTime = 500;
	public int				fadeInOutTweenTime = 150;
	public float			chatBoxClosedWidth = 112.0f;
	public float			chatBoxClosedHeight = 120.0f;
	public float			chatBoxOpenedWidth = 900.0f;
	public float			textSideMargin = 100.0f;
	/// <summary>
	/// Added twice, once for the top and once for the bottom, to the text height estimated in
	/// GetChatOpenedHeight.
	/// </summary>
	public float			textTopBottomMargin = 120.0f;
	public ChatWindowState	m_windowState = ChatWindowState.Closed;
	public GameObject		zoomSpot;
	/// <summary>
	/// The base zoom used by FocusOnText, which multiplies it by the hud canvas scale. Init
	/// replaces it on wider screens when zoomSpot is set.
	/// </summary>
	public float			zoomedIn = 40.0f;
	public AudioClip		phoneCallSound;
	
	/// <summary>
	/// The parent's anchored position, captured in Open before its move tweens start.
	/// Close(gtEvent) tweens the parent back to these values.
	/// </summary>
	private float			previousBoxY;
	private float			previousBoxX;
	/// <summary>
	/// Copied from chatBoxOpenedWidth in TransitionToScreenSpace. The open tween and later text
	/// resizes use it as the opened width.
	/// </summary>
	private float			finalChatBoxOpenedWidth;
	private bool			wasHudCamera;
	private ChatWindowStyle m_chatWindowStyle;
	/// <summary>
	/// Buttons currently attached to the open window and moved by the show and hide slides.
	/// </summary>
	private List<StarChatOptionUIObject> m_chatOptionObjects = new List<StarChatOptionUIObject>();
	/// <summary>
	/// Buttons built by AddOptionButton that are not yet shown. A switch moves them into
	/// m_chatOptionObjects.
	/// </summary>
	private List<StarChatOptionUIObject> m_waitingChatOptionObjects = new List<StarChatOptionUIObject>();

	public ChatWindowState animState
	{
		get
		{
			return m_windowState;
		}
	}
	
	/// <summary>
	/// Starts each assigned child UI element and caches the Animator, which SetStartingLook and
	/// Open depend on. It then adjusts zoomSpot and zoomedIn for the screen aspect ratio.
	/// </summary>
	protected override void Init()
	{
		base.Init();
		
		if(mainBackground != null)
		{
			mainBackground.Start();
		}
		if(topBar != null)
		{
			topBar.Start();
		}
		if(nextPage != null)
		{
			nextPage.Start();
		}
		if(mainChatContent != null)
		{
			mainChatContent.Start();
		}
		if(speakerName != null)
		{
			speakerName.Start();
		}
		if(fansText != null)
		{
			fansText.Start();
		}
		if(fansAmount != null)
		{
			fansAmount.Start();
		}
		
		m_animator = GetComponent<Animator>();
		
		// Only the first matching branch runs. At 16:9 (1.78), zoomSpot moves down 80 and zoomedIn
		// becomes 70; at 16:10 (1.6), it moves down 80 and zoomedIn becomes 100; at 4:3 (1.33), it
		// also moves 75 to the right. Below 1.3 nothing changes, and every branch leaves zoomedIn
		// as it is when zoomSpot is null.
		if(Camera.main.aspect >= 1.7f)
		{
			if(zoomSpot!=null)
			{
			    zoomSpot.GetComponent<RectTransform>().anchoredPosition = new Vector2(zoomSpot.GetComponent<RectTransform>().anchoredPosition.x, zoomSpot.GetComponent<RectTransform>().anchoredPosition.y - 80.0f);
				zoomedIn = 70.0f;
			}
			return;
		}
		if(Camera.main.aspect >= 1.5f)
		{
			if(zoomSpot != null)
			{
			    zoomSpot.GetComponent<RectTransform>().anchoredPosition = new Vector2(zoomSpot.GetComponent<RectTransform>().anchoredPosition.x, zoomSpot.GetComponent<RectTransform>().anchoredPosition.y - 80.0f);
				zoomedIn = 100.0f;
			}
			return;
		}
		if(Camera.main.aspect >= 1.3f && zoomSpot != null)
		{
			zoomSpot.GetComponent<RectTransform>().anchoredPosition = new Vector2(zoomSpot.GetComponent<RectTransform>().anchoredPosition.x + 75.0f, zoomSpot.GetComponent<RectTransform>().anchoredPosition.y - 80.0f);
			zoomedIn = 100.0f;
		}
	}
	
	/// <summary>
	/// Raises a touch event with a zero position and this GameObject as the source, so listeners
	/// can tell that the window itself was clicked.
	/// </summary>
	public void OnClick()
	{
		gtTouchEvent touchEvent = new gtTouchEvent(ETouchEvent_Type.Click, Vector3.zero, gameObject);
		Raise(touchEvent);
	}

	public void OnTouchOff()
	{
		gtTouchEvent touchEvent = new gtTouchEvent(ETouchEvent_Type.Off, Vector3.zero, gameObject);
		Raise(touchEvent);
	}

	/// <summary>
	/// Moves the window under mainChat while keeping its world position. Keeping the world position
	/// can leave a non-unit local scale, so the scale is then reset to one and z is reset to zero.
	/// </summary>
	private void TransitionToScreenSpace(Vector3 canvasLocalScale)
	{
		m_animator.enabled = false;
		// This check stops a repeat open from recording mainChat as oldParent, which would leave
		// the close with no original parent to return to.
		if(transform.parent != mainChat.transform)
		{
			oldParent = transform.parent.gameObject;

			Vector2 anchoredPos = transform.GetComponent<RectTransform>().anchoredPosition;
			transform.SetParent(mainChat.transform, true);
			// Shifts mainChat by the difference between the window's anchored position under
			// mainChat and its anchored position under the old parent.
			mainChat.transform.GetComponent<RectTransform>().anchoredPosition = transform.GetComponent<RectTransform>().anchoredPosition - anchoredPos;
		}

		m_animator.enabled = true;

		finalChatBoxOpenedWidth = chatBoxOpenedWidth;

		transform.localScale = new Vector3(1, 1, 1);
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0.0f);
	}

	/// <summary>
	/// Undoes TransitionToScreenSpace on close. Tweens on mainChat are cleared before its position
	/// is zeroed, so a running tween cannot move it afterwards. The window then returns to
	/// oldParent and the camera pans back.
	/// </summary>
	private void TransitionFromScreenSpace()
	{
		pellaNo.gtTweener.RemoveTween(mainChat);

		transform.SetParent(oldParent.transform, true);

		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0.0f);
		transform.localScale = new Vector3(1, 1, 1);
		mainChat.transform.localPosition = new Vector2(0.0f, 0.0f);
		mainChat.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, 0.0f);

		UnfocusOnText();
	}

	/// <summary>
	/// Open has to run as a coroutine because it waits one second for the camera zoom.
	/// </summary>
	public void OpenHelper()
	{
		StartCoroutine(Open());
	}

	private IEnumerator Open()
	{
		// The sorting order is raised before the Zooming guard, so a second call made during the
		// zoom still sets it to 1 and then leaves.
		transform.GetComponentInParent<Canvas>().sortingOrder = 1;

		if (m_windowState == ChatWindowState.Zooming)
		{
			yield break;
		}

		SceneCamera camera = GameObject.Find("SceneCamera").GetComponent<SceneCamera>();
		wasHudCamera = camera.isHudCamera;
		// The scene camera stays in hud mode for the whole conversation. OnCloseComplete sets it
		// back to false.
		camera.isHudCamera = true;

		m_windowState = ChatWindowState.Zooming;
		
		Transform canvasT = GameObject.Find("SceneHudCanvas").transform;
		Vector3 canvasLocalScale = canvasT.localScale;

		// Phone calls skip the camera zoom and the one-second wait, so they open at once.
		if (m_chatWindowStyle != ChatWindowStyle.PhoneCall)
		{
			//zoom
			FocusOnText();
			yield return new WaitForSeconds(1.0f);
		}

		TransitionToScreenSpace(canvasLocalScale);

		// The state may have changed during the wait. If it is now Opened, the open completes
		// immediately. If it is Opening or Closing, this open is abandoned. Only a window that is
		// still Zooming (or Closed) goes on to animate.
		if (m_windowState == ChatWindowState.Opened)
		{
			//zoom in before we knew the chat was open
			//we should just go ahead and open it now
			OnOpenComplete(null);
			yield break;
		}
		else if(m_windowState != ChatWindowState.Closed && m_windowState != ChatWindowState.Zooming)
		{
			//we dont need to open this now as a state change has occured
			//and it will be reopened as and when it needs to
			yield break;
		}
		
		if(m_chatWindowStyle != ChatWindowStyle.PhoneCall)
		{
			if(m_animator == null)
			{
				m_animator = GetComponent<Animator>();
			}

			// Only NormalLeft and QuestLeft have a left open clip; every other non-phone style
			// uses chat_open. This matches what GetStyleAnimation expects, so Update does not
			// replace the clip.
			if(m_chatWindowStyle == ChatWindowStyle.NormalLeft
				|| m_chatWindowStyle == ChatWindowStyle.QuestLeft)
			{
				m_animator.Play("chat_open_left");
			}
			else
			{
				m_animator.Play("chat_open");
			}
		}
		
		// From here, the size tween to finalChatBoxOpenedWidth by GetChatOpenedHeight chains into
		// FadeIn, then ShowOptions, then OnOpenComplete, and only that last step sets Opened.
		m_windowState = ChatWindowState.Opening;

		// The parent needs a gtImage because the position tweens below target that component.
		if(transform.parent.GetComponent<pellaNo.UI.gtImage>() == null)
		{
			transform.parent.gameObject.AddComponent<pellaNo.UI.gtImage>();
		}
		
		//let's tween that sucker
		
		//base_UI should tween to the right dimensions
		gtTweener.AddTween(this, openTweenTime, gtTweener.EProgressStyle.EaseOut, true, false)
			.TweenDimensions(new Vector2(finalChatBoxOpenedWidth, GetChatOpenedHeight()))
			.WithCallback(FadeIn);
		
		// Saved before the parent move tweens are added, so these values hold the pre-open
		// position that Close(gtEvent) returns to.
		previousBoxY = transform.parent.GetComponent<RectTransform>().anchoredPosition.y;
		previousBoxX = transform.parent.GetComponent<RectTransform>().anchoredPosition.x;
		
		// Non-phone windows move the parent down by 30, and phone calls move it up by 30 below.
		// Both move X to half the opened width, which is 450 for a width of 900.
		if(m_chatWindowStyle != ChatWindowStyle.PhoneCall)
		{
			gtTweener.AddTween(transform.parent.GetComponent<pellaNo.UI.gtImage>(),
			                   openTweenTime, gtTweener.EProgressStyle.EaseOut, true, true)
				.TweenYRect(-30);
		}
		
		gtTweener.AddTween(transform.parent.GetComponent<pellaNo.UI.gtImage>(), openTweenTime, gtTweener.EProgressStyle.EaseOut, true, true)
			.TweenXRect(finalChatBoxOpenedWidth / 2.0f);
		
		if(m_chatWindowStyle == ChatWindowStyle.PhoneCall)
		{
			gtTweener.AddTween(transform.parent.GetComponent<pellaNo.UI.gtImage>(), openTweenTime,
			                   gtTweener.EProgressStyle.EaseOut, true, true)
				.TweenYRect(30.0f);
		}
	}
	
	public void CloseHelper()
	{
		Close();
	}
	
	/// <summary>
	/// Only an Opened window starts closing; requests made while Opening, Closing or Zooming are
	/// dropped. An already Closed window re-runs OnCloseComplete, so it raises Closed again.
	/// </summary>
	private void Close()
	{
		if(m_windowState == ChatWindowState.Closed)
		{
			//already closed, don't close.
			OnCloseComplete(null);
			return;
		}
		
		if(m_windowState != ChatWindowState.Opened)
		{
			//we shouldn't be attempting to close at this point.
			return;
		}

		HideOptions();
	}
	
	/// <summary>
	/// The last close stage, reached after the options are hidden and the text has faded. The
	/// window shrinks to its closed size, and OnCloseComplete runs off the size tween's callback.
	/// </summary>
	private void Close(gtEvent e)
	{
		m_windowState = ChatWindowState.Closing;
		
		if(transform.parent.GetComponent<pellaNo.UI.gtImage>() == null)
		{
			transform.parent.gameObject.AddComponent<pellaNo.UI.gtImage>();
		}
		
		//let's tween that sucker
		
		//base_UI should tween to the right dimensions
		gtTweener.AddTween(this, openTweenTime, gtTweener.EProgressStyle.EaseIn, true, false).TweenDimensions(new Vector2(chatBoxClosedWidth, chatBoxClosedHeight)).WithCallback(OnCloseComplete);
		// Together with the next line, this returns the parent to the position saved in Open.
		gtTweener.AddTween(transform.parent.GetComponent<pellaNo.UI.gtImage>(), openTweenTime, gtTweener.EProgressStyle.EaseIn, true, true).TweenXRect(previousBoxX);
		gtTweener.AddTween(transform.parent.GetComponent<pellaNo.UI.gtImage>(), openTweenTime, gtTweener.EProgressStyle.EaseIn, true, true).TweenYRect(previousBoxY);
	}

	/// <summary>
	/// Each present element fades to alpha 1. The callback hangs on the last tween created; all the
	/// fades share the same linear duration, so it fires when the fade ends. If no element is
	/// present, ShowOptions is called directly so the open chain still completes.
	/// </summary>
	private void FadeIn(gtEvent e)
	{
		gtTweenObject tween = null;

		if(topBar != null)
		{
			tween = gtTweener.AddTween(topBar, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(1f);
		}
		if(nextPage != null)
		{
			tween = gtTweener.AddTween(nextPage, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(1f);
		}
		if(mainChatContent != null)
		{
			tween = gtTweener.AddTween(mainChatContent, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(1f);
		}
		if(speakerName != null)
		{
			tween = gtTweener.AddTween(speakerName, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(1f);
		}
		// The fans icon, label and amount fade only when an amount is shown. SetFansAmount(0)
		// blanks the text, which keeps all three hidden.
		if(fansAmount != null && fansAmount.text.text != string.Empty)
		{
			if(fansIcon != null)
			{
				tween = gtTweener.AddTween(fansIcon, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(1f);
			}
			if(fansText != null)
			{
				tween = gtTweener.AddTween(fansText, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(1f);
			}
			if(fansAmount != null)
			{
				tween = gtTweener.AddTween(fansAmount, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(1f);
			}
		}

		if(tween != null)
		{
			tween.WithCallback(ShowOptions);
		}
		else
		{
			ShowOptions(null);
		}
	}

	/// <summary>
	/// Mirrors FadeIn, fading to alpha 0 and then continuing to Close(gtEvent). With no elements
	/// present, it calls Close(gtEvent) directly so OnCloseComplete is still reached.
	/// </summary>
	private void FadeOut(gtEvent e)
	{
		LoseFocusOnText();

		gtTweenObject tween = null;

		if(topBar != null)
		{
			tween = gtTweener.AddTween(topBar, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(0f);
		}
		if(nextPage != null)
		{
			tween = gtTweener.AddTween(nextPage, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(0f);
		}
		if(mainChatContent != null)
		{
			tween = gtTweener.AddTween(mainChatContent, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(0f);
		}
		if(speakerName != null)
		{
			tween = gtTweener.AddTween(speakerName, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(0f);
		}
		if(fansAmount != null && fansAmount.text.text != string.Empty)
		{
			if(fansIcon != null)
			{
				tween = gtTweener.AddTween(fansIcon, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(0f);
			}
			if(fansText != null)
			{
				tween = gtTweener.AddTween(fansText, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(0f);
			}
			if(fansAmount != null)
			{
				tween = gtTweener.AddTween(fansAmount, fadeInOutTweenTime, gtTweener.EProgressStyle.Linear, true, false).TweenAlpha(0f);
			}
		}
		if(tween != null)
		{
			tween.WithCallback(Close);
		}
		else
		{
			Close(null);
		}
	}
	
	/// <summary>
	/// TweenOptionButtons returns without running its callback when the list is empty, so the empty
	/// case calls OnOpenComplete directly.
	/// </summary>
	private void ShowOptions(gtEvent e)
	{
		if(m_chatOptionObjects.Count == 0)
		{
			OnOpenComplete(null);
		}
		else
		{
			TweenOptionButtons(false, OnOpenComplete);
		}
	}

	/// <summary>
	/// For the same reason as ShowOptions, an empty list goes straight to FadeOut.
	/// </summary>
	private void HideOptions()
	{
		if(m_chatOptionObjects.Count == 0)
		{
			FadeOut(null);
		}
		else
		{
			TweenOptionButtons(true, OptionButtonsHidden);
		}
	}
	
	/// <summary>
	/// Showing slides each button into a stack below the window; hiding slides them all back to y
	/// 0. Each button is activated first so it is visible during the slide. On an empty list the
	/// callback never runs, so callers must handle that case themselves.
	/// </summary>
	public void TweenOptionButtons(bool hide, gtTweenObject.TweenCallbackFunction callback)
	{
		if(m_chatOptionObjects.Count == 0)
		{
			return;
		}
		
		for(int i = 0 ; i < m_chatOptionObjects.Count ; ++i)
		{
			m_chatOptionObjects[i].gameObject.SetActive(true);
			
			gtTweenObject tween = gtTweener.AddTween(m_chatOptionObjects[i], OptionBtnTweenTime, gtTweener.EProgressStyle.Linear, true, false);
			
			if(!hide)
			{
				// For example, buttons 60 high slide to -60, -120 and -180 for i = 0, 1 and 2.
				tween.TweenYRect(-m_chatOptionObjects[i].GetComponent<RectTransform>().sizeDelta.y * (i + 1));
			}
			else
			{
				tween.TweenYRect(0f);
			}
			
			m_chatOptionObjects[i].transform.localPosition = new Vector3(m_chatOptionObjects[i].transform.localPosition.x, m_chatOptionObjects[i].transform.localPosition.y, 0.0f);
			
			// Only the first button's tween carries the callback. All the tweens share
			// OptionBtnTweenTime, so the callback runs once, when the slide finishes.
			if(i == 0)
			{
				tween.WithCallback(callback);
			}
		}
	}

	/// <summary>
	/// Once stacked back at y 0, the buttons are deactivated before the text fades out.
	/// </summary>
	private void OptionButtonsHidden(gtEvent e)
	{
		for(int i = 0 ; i < m_chatOptionObjects.Count ; ++i)
		{
			m_chatOptionObjects[i].gameObject.SetActive(false);
		}
		
		FadeOut(null);
	}
	
	/// <summary>
	/// The end of the open chain. Close() accepts requests only after this point.
	/// </summary>
	private void OnOpenComplete(gtEvent e)
	{
		m_windowState = ChatWindowState.Opened;

		stChatEvent chatEvent = new stChatEvent(stChatEventType.Opened, this);
		Raise(chatEvent);
	}
	
	/// <summary>
	/// The end of the close chain. It raises Closed and plays the close sound, then restores the
	/// parent, camera, hud mode, canvas order and closed-style clip.
	/// </summary>
	private void OnCloseComplete(gtEvent e)
	{
		m_windowState = ChatWindowState.Closed;

		stChatEvent chatEvent = new stChatEvent(stChatEventType.Closed, this);
		Raise(chatEvent);

		StarSFXManager.TriggerSFX(sfxTriggerEvent.OnConvoClose);

		TransitionFromScreenSpace();

		pellaNo.Objects.SceneCamera camera = GameObject.Find("SceneCamera").GetComponent<pellaNo.Objects.SceneCamera>();
		camera.isHudCamera = false;

		transform.GetComponentInParent<Canvas>().sortingOrder = 0;

		SetStartingLook();
	}
	
	/// <summary>
	/// The flag patterns are mutually exclusive, so at most one branch fires. For example, isRight
	/// false with isQuest true gives QuestLeft. Combinations with two or more of quest, romance and
	/// social match no branch and leave the style unchanged. PhoneCall can only be set through the
	/// enum overload.
	/// </summary>
	public void SetStyle(bool isRight, bool isQuest, bool isRomance, bool isSocial)
	{
		if(!isRight && !isQuest && !isRomance && !isSocial)
		{
			SetStyle(ChatWindowStyle.NormalLeft);
		}
		if(!isRight && isQuest && !isRomance && !isSocial)
		{
			SetStyle(ChatWindowStyle.QuestLeft);
		}
		if(isRight && !isQuest && !isRomance && !isSocial)
		{
			SetStyle(ChatWindowStyle.Normal);
		}
		if(isRight && isQuest && !isRomance && !isSocial)
		{
			SetStyle(ChatWindowStyle.QuestStyle);
		}
		if(isRight && !isQuest && isRomance && !isSocial)
		{
			SetStyle(ChatWindowStyle.RomanceStyle);
		}
		if(isRight && !isQuest && !isRomance && isSocial)
		{
			SetStyle(ChatWindowStyle.SocialStyle);
		}
		if(!isRight && !isQuest && isRomance && !isSocial)
		{
			SetStyle(ChatWindowStyle.RomanceLeft);
		}
		if(!isRight && !isQuest && !isRomance && isSocial)
		{
			SetStyle(ChatWindowStyle.SocialLeft);
		}
	}
	
	public void SetStyle(ChatWindowStyle style)
	{
		m_chatWindowStyle = style;
		
		SetStartingLook();
	}

	/// <summary>
	/// Does nothing until Init has cached the Animator.
	/// </summary>
	private void SetStartingLook()
	{
		if(m_animator == null)
		{
			return;
		}

		switch(m_chatWindowStyle)
		{
			case ChatWindowStyle.NormalLeft:
				m_animator.Play("chat_normal_left");
				break;
			case ChatWindowStyle.QuestLeft:
				m_animator.Play("quest_chat_left");
				break;
			case ChatWindowStyle.Normal:
				m_animator.Play("chat_normal");
				break;
			case ChatWindowStyle.QuestStyle:
				m_animator.Play("quest_chat");
				break;
			case ChatWindowStyle.RomanceStyle:
				m_animator.Play("romance_chat");
				break;
			case ChatWindowStyle.SocialStyle:
				m_animator.Play("social_chat");
				break;
			case ChatWindowStyle.RomanceLeft:
				m_animator.Play("romance_chat_left");
				break;
			case ChatWindowStyle.SocialLeft:
				m_animator.Play("social_chat_left");
				break;
			case ChatWindowStyle.PhoneCall:
				m_animator.Play("phone_call");
				break;
		}
	}
	
	/// <summary>
	/// Names the clip that Update expects. Phone calls always use phone_call. Opening, Opened and
	/// Closing use the open clip, while Closed and Zooming use the style's closed clip. It returns
	/// an empty string only for a value outside the enum.
	/// </summary>
	private string GetStyleAnimation()
	{
		if(m_chatWindowStyle == ChatWindowStyle.PhoneCall)
		{
			return "phone_call";
		}
		
		if(m_windowState != ChatWindowState.Closed && m_windowState != ChatWindowState.Zooming)
		{
			//normal version
			if(m_chatWindowStyle == ChatWindowStyle.NormalLeft
				|| m_chatWindowStyle == ChatWindowStyle.QuestLeft)
			{
				//we have left versions
				return "chat_open_left";
			}
			else
			{
				//we don't - PCs
				return "chat_open";
			}
		}
		
		//closed or too early - open version
		switch(m_chatWindowStyle)
		{
			case ChatWindowStyle.NormalLeft:
				return "chat_normal_left";
			case ChatWindowStyle.QuestLeft:
				return "quest_chat_left";
			case ChatWindowStyle.Normal:
				return "chat_normal";
			case ChatWindowStyle.QuestStyle:
				return "quest_chat";
			case ChatWindowStyle.SocialStyle:
				return "social_chat";
			case ChatWindowStyle.SocialLeft:
				return "social_chat_left";
			case ChatWindowStyle.RomanceStyle:
				return "romance_chat";
			case ChatWindowStyle.RomanceLeft:
				return "romance_chat_left";
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Each frame, compares the expected clip with the clips playing on layer 0 and plays it if
	/// none match. A change of style or m_windowState therefore swaps the clip by the next frame.
	/// For example, a Normal window stays on chat_open while Closing and moves to chat_normal once
	/// it is Closed.
	/// </summary>
	public void Update()
	{
		AnimatorClipInfo[] animationClipInfo = m_animator.GetCurrentAnimatorClipInfo(0);
		
		string correctAnimation = GetStyleAnimation();

		bool foundCorrect = false;
		for(int i = 0 ; i < animationClipInfo.Length ; ++i)
		{
			if(correctAnimation == animationClipInfo[i].clip.name)
			{
				foundCorrect = true;
				break;
			}
		}
		
		if(!foundCorrect)
		{
			if(m_animator != null)
			{
				m_animator.Play(correctAnimation);
			}
		}
	}

	public void SetMainChatContent(string text)
	{
		if(mainChatContent == null)
		{
			return;
		}
		
		// Placeholders in the text are filled in by gtVariableTable before the text is shown.
		mainChatContent.text.text = gtVariableTable.FillInString(text);
		
		// While Opened, the box re-tweens to the height that fits the new text. Otherwise, Open's
		// size tween measures the text when the window opens.
		if(m_windowState == ChatWindowState.Opened)
		{
			gtTweener.AddTween(this, openTweenTime, gtTweener.EProgressStyle.EaseIn, true, false)
				.TweenDimensions(new Vector2(finalChatBoxOpenedWidth, GetChatOpenedHeight()));
		}
	}

	public void StyleForNPC(StarNPCComponent npc)
	{
		SetSpeakerName(npc.NPC_Name);
		SetFansAmount(npc.NPC_FameAmount);
	}

	public void SetSpeakerName(string name)
	{
		if(speakerName == null)
		{
			return;
		}
		
		speakerName.text.text = name;
	}
	
	/// <summary>
	/// A zero amount blanks the text. Any other amount is converted by GetNumFans and then
	/// formatted.
	/// </summary>
	public void SetFansAmount(float amount)
	{
		if(fansAmount == null)
		{
			return;
		}
		
		if(amount == 0)
		{
			fansAmount.text.text = string.Empty;
		}
		else
		{
			fansAmount.text.text = StarUtilities.FormatNumber(StarUtilities.GetNumFans(amount), false);
		}
	}
	
	public void SetSpeakerIcon(int selection)
	{
		if(selection < 0)
		{
			return;
		}
	}
	
	public void SetTopBarColor(int selection)
	{
	}
	
	public void HideNextPageButton()
	{
		if(nextPage == null)
		{
			return;
		}
		
		nextPage.gameObject.SetActive(false);
	}
	
	public void ShowNextPageButton()
	{
		if(nextPage == null)
		{
			return;
		}
		
		nextPage.gameObject.SetActive(true);
	}

	public StarChatOptionUIObject AddOptionButton(string text, gtEventHandler.CallbackFunction callback, object data = null)
	{
		if(chatOptionBtnPrefab == null)
		{
			throw new pellaNo.Objects.gtException("You are trying to add option buttons and no chatOptionBtnPrefab is specified for the window.");
		}
		
		// The new button starts inactive and hidden. It is only queued in the waiting list until
		// SetNewOptionButtonsActive, ClickFirstOption or a switch shows it.
		StarChatOptionUIObject chatOptionBtn = Instantiate(chatOptionBtnPrefab);
		chatOptionBtn.Start();//since these are all new.
		chatOptionBtn.AddCallback(ETouchEvent_Type.Click, callback, data);
		chatOptionBtn.gameObject.SetActive(false);
        chatOptionBtn.SetOptionText(text);
		// The cast throws if data is of another type. A null data value passes to StyleOption as
		// null.
		ChatOptionData optionData = (ChatOptionData)data;
		chatOptionBtn.StyleOption(optionData);
        
		if(optionsButtonContainer != null)
		{
			chatOptionBtn.transform.SetParent(optionsButtonContainer.transform);
		}
		else
		{
			chatOptionBtn.transform.parent = transform;
		}

		// Zeroing the position makes the show slide start from the window's origin. The scale is
		// reset after reparenting.
		chatOptionBtn.rectTransform.anchoredPosition = new Vector2(0, 0);
		chatOptionBtn.transform.localScale = Vector3.one;

		m_waitingChatOptionObjects.Add(chatOptionBtn);

		return chatOptionBtn;
	}

	/// <summary>
	/// When the window is Closed, the lists are swapped without animation. Otherwise, any current
	/// buttons slide away first, and then SwitchOptionButtons replaces them and slides the new ones
	/// out.
	/// </summary>
	public void SetNewOptionButtonsActive()
	{
		if (m_windowState == ChatWindowState.Closed)
		{
			DeleteAllOptionButtons();
			m_chatOptionObjects.AddRange(m_waitingChatOptionObjects);
			m_waitingChatOptionObjects.Clear();
			return;
		}

		if (m_chatOptionObjects.Count > 0)
		{
			TweenOptionButtons(true, SwitchOptionButtons);
		}
		else
		{
			SwitchOptionButtons(null);
		}
	}

	/// <summary>
	/// With waiting buttons [A, B, C] and current buttons [X], A is taken out and the current list
	/// becomes [X, B, C]. That whole list is then destroyed, and A is clicked and destroyed. With
	/// nothing waiting, it only clears the current buttons.
	/// </summary>
	public void ClickFirstOption()
	{
		if (m_windowState == ChatWindowState.Closed)
		{
			DeleteAllOptionButtons();
			m_chatOptionObjects.AddRange(m_waitingChatOptionObjects);
			m_waitingChatOptionObjects.Clear();
			return;
		}

		if (m_waitingChatOptionObjects.Count > 0)
		{
			StarChatOptionUIObject option = m_waitingChatOptionObjects[0];
			m_waitingChatOptionObjects.RemoveAt(0);

			m_chatOptionObjects.AddRange(m_waitingChatOptionObjects);

			m_waitingChatOptionObjects.Clear();

			DeleteAllOptionButtons();

			option.OnClick(null);

			Destroy(option.gameObject);
			return;
		}
		else
		{
			SwitchOptionButtons(null);
		}
	}

	/// <summary>
	/// Leaves the waiting list untouched. An Opened window slides its buttons away before they are
	/// destroyed.
	/// </summary>
	public void RemoveAllOptionButtons()
	{
		if(m_windowState == ChatWindowState.Opened)
		{
			TweenOptionButtons(true, DeleteAllOptionButtons);
		}
		else
		{
			DeleteAllOptionButtons();
		}
	}

	/// <summary>
	/// The default parameter lets this method serve as a tween callback.
	/// </summary>
	public void DeleteAllOptionButtons(gtEvent e = null)
	{
		for (int i = 0; i < m_chatOptionObjects.Count; ++i)
        {
			Destroy(m_chatOptionObjects[i].gameObject);
        }
		
		m_chatOptionObjects.Clear();
	}

	public void DeleteAllWaitingOptionButtons(gtEvent e = null)
	{
		for (int i = 0; i < m_waitingChatOptionObjects.Count; ++i)
		{
			Destroy(m_waitingChatOptionObjects[i].gameObject);
		}

		m_waitingChatOptionObjects.Clear();
	}
	
	/// <summary>
	/// Replaces the current buttons with the waiting ones and slides them out with no callback.
	/// </summary>
	private void SwitchOptionButtons(gtEvent e)
	{
		DeleteAllOptionButtons();
		m_chatOptionObjects.AddRange(m_waitingChatOptionObjects);
		m_waitingChatOptionObjects.Clear();

		TweenOptionButtons(false, null);
	}
	
	/// <summary>
	/// Estimates the number of wrapped lines as the text's single-line preferred width divided by
	/// the usable width, at 39 units per line, without rounding. With the defaults and a preferred
	/// width of 1660: 240 + (1660 / 830) × 39 = 318.
	/// </summary>
	public float GetChatOpenedHeight()
	{
		float returnVal = textTopBottomMargin * 2;
		
		if(mainChatContent != null)
		{
			returnVal += ((mainChatContent.text.preferredWidth / (chatBoxOpenedWidth - 70.0f)) * 39.0f);
		}
		
		return returnVal;
	}

	/// <summary>
	/// Pans the camera component on the hud canvas to zoomSpot's height and zooms to zoomedIn times
	/// the canvas scale, passing 3 as the second argument. Phone calls return without zooming.
	/// </summary>
	private void FocusOnText()
	{
		GameObject cam = GameObject.Find("SceneHudCanvas");
		StarChatCamera c = cam.GetComponent<StarChatCamera>();

		if(m_chatWindowStyle == ChatWindowStyle.PhoneCall)
		{
			//don't zoom
			return;
		}
		
        //normal version
        float wantZoom = 0.0f;
        float wantPanOffset = 0.0f;
        
        wantZoom = zoomedIn * cam.transform.localScale.x; //for when using ScreenSpace-Camera
        if (m_chatWindowStyle != ChatWindowStyle.NormalLeft
            && m_chatWindowStyle != ChatWindowStyle.QuestLeft)
        {
            wantPanOffset = -wantPanOffset;
        }
        // center camera on the zoomSpot object in the prefab
        if (zoomSpot != null)
        {
            c.PanCameraToParallaxObj(zoomSpot, 1.0f, wantPanOffset,
                                     zoomSpot.transform.position.y, false);
        }
        
        c.SetZoom(wantZoom, 3.0f);
	}

	/// <summary>
	/// Zooms back to 0 and pans to the scene camera's position, with y taken from the background's
	/// camera bounds. Both lookups run before the phone call check.
	/// </summary>
	private void UnfocusOnText()
	{
		GameObject cam = GameObject.Find("SceneHudCanvas");
		StarChatCamera c = cam.GetComponent<StarChatCamera>();

		cam = GameObject.Find("SceneCamera");
		pellaNo.Objects.SceneCamera sceneCam = cam.GetComponent<pellaNo.Objects.SceneCamera>();

		if(m_chatWindowStyle == ChatWindowStyle.PhoneCall)
		{
			//don't zoom
			return;
		}
		
		c.SetZoom(0.0f, 5.0f);
		Vector3 wantedPos = sceneCam.transform.position;
		wantedPos.y = sceneCam.UnitySceneBackground.m_CameraBounds.transform.position.y; 
		c.PanCameraTo(wantedPos, 1.0f, true);
	}
	
	private void LoseFocusOnText()
	{

	}
}
