/*
 * Slides the chat log panel sideways by the chat log's width when the global Toggle event fires,
 * alternating between sliding in and sliding out. Start records the rest and slid positions, and
 * OnToggle picks a direction from hasSlidOut. AnimateIn or AnimateOut then run the PerformSlide
 * coroutine, which flips hasSlidOut only when a slide finishes. The animating flag is shared by
 * the toggle handler and the coroutine, so toggles that arrive mid-slide are ignored.
 */
using System;
using System.Collections;
using pellaNo;
using pellaNo.Manager;
using UnityEngine;
using UnityEngine.UI;

public class ChatLogTransition : MonoBehaviour
{
    public enum ToggleEvent
    {
        Toggle
    }
    
    #region Variables
    public AnimationCurve slideInCurve;
    public AnimationCurve slideOutCurve;
    public GameObject chatPanel;
    public RectTransform chatLogTrans;

    /// <summary>
    /// Flipped only when a slide finishes, so a slide that is stopped part way leaves it unchanged.
    /// </summary>
    private bool hasSlidOut;
    private bool animating;
    private Coroutine animationCoroutine;
    private RectTransform rectTransformToSlide;
    private Vector2 startPosition;
    private Vector2 targetPosition;
    #endregion //Variables
    
    private void OnToggle(gtEvent pEvent)
    {
        // Don't process event if owning script's animation isn't complete.
        if (animating)
        {
            return;
        }
        
        if (!hasSlidOut)
        {
            AnimateIn();
        }
        else
        {
            AnimateOut();
        }
    }
    
    void Start()
    {
        if (gtGameManager.instance != null)
        {
            gtGameManager.instance.EventHandler.AddCallback(ToggleEvent.Toggle, OnToggle);
        }

        rectTransformToSlide = this.gameObject.GetComponent<RectTransform>();

        if (chatLogTrans != null && rectTransformToSlide != null)
        {
            startPosition = rectTransformToSlide.anchoredPosition;
            // The slid position is the rest position moved right by the chat log's width, e.g.
            // rest (0, 0) and width 400 give (400, 0).
            targetPosition = new Vector2(rectTransformToSlide.anchoredPosition.x + chatLogTrans.rect.width, rectTransformToSlide.anchoredPosition.y);
        }
    }

    /// <summary>
    /// A negative time, which is the default, means 0.5 seconds; the chat panel is activated before
    /// the slide so it is visible while moving in.
    /// </summary>
    public void AnimateIn(float time = -1f)
    {
        if(rectTransformToSlide == null)
        {
            return;
        }

        if (time < 0)
        {
            time = 0.5f;
        }

        Safe.SetActive(chatPanel, true);

        StopAnimationCoroutine();

        animationCoroutine = StartCoroutine(PerformSlide(targetPosition, time, slideInCurve));
        // Registers this object so the back key invokes the same click as the ChatLogButton child;
        // AnimateOut removes the entry.
        BackKeyManager.Instance.AddToStack(this.gameObject, transform.Find("ChatLogButton").GetComponent<Button>().onClick.Invoke);
    }

    public void AnimateOut(float time = -1f)
    {
        if(rectTransformToSlide == null)
        {
            return;
        }

        if (time < 0)
        {
            time = 0.5f;
        }

        StopAnimationCoroutine();

        animationCoroutine = StartCoroutine(PerformSlide(startPosition, time, slideOutCurve));
        BackKeyManager.Instance.RemoveFromStack(this.gameObject);
    }

    private void StopAnimationCoroutine()
    {
        // If animation coninuting, stop it.
        if (animationCoroutine != null)
        {
            StopCoroutine(animationCoroutine);
            // Cleared here because the stopped coroutine never reaches its own reset, and the next
            // PerformSlide would otherwise wait forever in its first loop.
            animating = false;
        }
    }

    private IEnumerator PerformSlide(Vector2 targetPosition, float animTime, AnimationCurve animationCurve)
    {
        float currentTime = 0f;
        Vector2 startingPos = rectTransformToSlide.anchoredPosition;

        // Just to be safe wait for the anim to finish.
        while (animating)
        {
            yield return null;
        }

        animating = true;

        while (currentTime < animTime)
        {
            // Progress is currentTime/animTime, e.g. 0.25 s into a 0.5 s slide samples the curve
            // at 0.5.
            rectTransformToSlide.anchoredPosition = StarUtilities.UnclampedLerp(startingPos, targetPosition, animationCurve.Evaluate(currentTime/animTime));
            currentTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        // The loop ends once currentTime reaches animTime, so its last frame was set at progress
        // below 1; this snaps to the exact target.
        rectTransformToSlide.anchoredPosition = targetPosition;
		animating = false;
        hasSlidOut = !hasSlidOut;
        // After a slide back to the rest position, the chat panel is deactivated again, undoing
        // the activation in AnimateIn.
        if (!hasSlidOut)
        {
            Safe.SetActive(chatPanel, false);
        }
    }
}
