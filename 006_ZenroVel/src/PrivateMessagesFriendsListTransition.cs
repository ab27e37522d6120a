using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;

/// <summary>
/// Slides friendsListPanel sideways by its own width on each "Toggle" event. hasSlidOut flips only
/// when a slide finishes, and the panel is shown before sliding out and hidden after sliding back.
/// </summary>
public class PrivateMessagesFriendsListTransition : MonoBehaviour
{
    public AnimationCurve slideInCurve;
    public AnimationCurve slideOutCurve;
    public GameObject friendsListPanel;
    public RectTransform panelTrans;
    public enum ToggleEvent { Toggle }

    bool hasSlidOut = false;
    bool animating = false;
    Coroutine animationCoroutine = null;
    RectTransform rectTransformToSlide = null;

    //positiions to slide in and out of
    Vector2 startPosition;
    Vector2 targetPosition;

    //opens::Toggles the visibility of the widget
    //called from "Toggle" gtEvent
    void OnToggle(gtEvent pEvent)
    {
        // A toggle during a slide is dropped, so a burst of taps cannot queue up opposite slides.
        if (animating)
            return;

        if (!hasSlidOut)
        {
            //slide out when hidden
            AnimateIn();
        }
        else
        {
            //slide in when visible
            AnimateOut();
        }
    }

    void OnEnable()
    {
        // This is null until Start has run, so the first enable keeps the layout position. Later
        // enables snap the panel back to closed, because a slide cut short by disabling never
        // clears its flags.
        if (rectTransformToSlide != null)
        {
            //reset
            rectTransformToSlide.anchoredPosition = startPosition;
            hasSlidOut = false;
            animating = false;
        }
    }

    void Start()
    {
        //add event              
        if (gtGameManager.instance != null)
        {
            gtGameManager.instance.EventHandler.AddCallback(ToggleEvent.Toggle, OnToggle, null, true);
        }
        
        if(panelTrans != null)
        {
            
            rectTransformToSlide = panelTrans;

            //setup the slide positions
            if (rectTransformToSlide != null)
            {
                startPosition = rectTransformToSlide.anchoredPosition;
                // The open position is the closed one shifted right by the panel width. For
                // example, x = 0 with width 300 opens at x = 300.
                targetPosition = new Vector2(rectTransformToSlide.anchoredPosition.x + panelTrans.rect.width, rectTransformToSlide.anchoredPosition.y);
            }       
        }
    }

	/// <summary>
	/// Animates the slide control to slide in.
	/// </summary>
	/// <param name="time">Time.  Set to a negative number to use the default value.</param>
	public void AnimateIn(float time = -1)
    {
        if (rectTransformToSlide == null)
            return;

        if (time < 0)
        {
            time = 0.5f;
        }

		// The panel is activated before the slide starts so that it is visible while moving in.
		Safe.SetActive(friendsListPanel, true);

        StopAnimationCoroutine();

        animationCoroutine = StartCoroutine(PerformSlide(targetPosition, time, slideInCurve));
    }

	/// <summary>
	/// Animates the slide control to slide out.
	/// </summary>
	/// <param name="time">Time.  Set to a negative number to use the default value.</param>
	public void AnimateOut(float time = -1)
    {
        if (rectTransformToSlide == null)
            return;

        if (time < 0)
        {
            time = 0.5f;
        }

        StopAnimationCoroutine();

        animationCoroutine = StartCoroutine(PerformSlide(startPosition, time, slideOutCurve));
    }

    void StopAnimationCoroutine()
    {
        if (animationCoroutine != null)
        {
            StopCoroutine(animationCoroutine);
            // The animating flag is cleared here because a stopped coroutine never reaches its own
            // reset. Otherwise the next slide would wait forever.
            animating = false;
        }
    }

    /// <summary>
    /// Perform the slide
    /// </summary>
    IEnumerator PerformSlide(Vector2 targetPosition, float animTime, AnimationCurve animationCurve)
    {
        float currentTime = 0.0f;
        // The slide starts from the current position rather than the stored one, so reversing
        // mid-slide does not jump.
        Vector2 startingPos = rectTransformToSlide.anchoredPosition;

        while (animating)
        {
            yield return null;
        }

        animating = true;

        while ( currentTime < animTime)
        {
            // The lerp is unclamped so that curves overshooting 0..1 can bounce past the ends.
            rectTransformToSlide.anchoredPosition = StarUtilities.UnclampedLerp(startingPos, targetPosition, animationCurve.Evaluate(currentTime / (animTime)));
            currentTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        //assure we are set perfectly
        rectTransformToSlide.anchoredPosition = targetPosition;
        animating = false;
        // The toggle state changes only on completion. A stopped slide leaves hasSlidOut
        // unchanged, even if the panel has moved part of the way.
        hasSlidOut = !hasSlidOut;

        if (!hasSlidOut)
        {
            Safe.SetActive(friendsListPanel, false);
        }
    }

}
