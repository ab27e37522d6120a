/*
 * Slides a phone notification panel between its layout position and a hidden spot below it,
 * raising OnOpened or OnClosed when a slide finishes. SlideIn and SlideOut each start a
 * PerformSlide coroutine. StartAutoOpenCountdown waits, then slides the panel out unless it is
 * already hidden or leaving.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HudPhoneNotificationView : MonoBehaviour, IHudPhoneNotificationView
{
    [SerializeField] private RectTransform notificationRectTrans;
    [SerializeField] private Button openPhoneBtn;
    [SerializeField] private float slideTime = 5f;
    [SerializeField] private float RingTimeBeforeAutoOpen;

    public UnityEvent OnOpened;
    public UnityEvent OnClosed;

    /// <summary>
    /// True while a slide-out runs; it is cleared when a slide-in starts or any slide finishes.
    /// </summary>
    private bool isSlidingOut;
    /// <summary>
    /// Incremented by every slide; a running slide keeps going only while its own number is the
    /// latest.
    /// </summary>
    private int slideVersion;

    private Vector2 startingPos;
    private Vector2 hidePos;

    public event Action OpenPhoneClicked;

	private void Awake() {
        startingPos = notificationRectTrans.anchoredPosition;
        // The hidden position sits one panel height below the start: an anchored position of (0,
        // 50) with height 120 gives (0, -70).
        hidePos = new Vector2(startingPos.x, startingPos.y - notificationRectTrans.rect.height);
        notificationRectTrans.anchoredPosition = hidePos;
    }

    public Coroutine SlideIn() {
        return StartCoroutine(PerformSlide(notificationRectTrans, startingPos, slideTime, AnimationCurve.EaseInOut(0f, 0f, 1f, 1f), OnOpened, true));
    }

    public Coroutine SlideOut() {
        return StartCoroutine(PerformSlide(notificationRectTrans, hidePos, slideTime, AnimationCurve.EaseInOut(0f, 0f, 1f, 1f), OnClosed, false));
    }

    public Coroutine StartAutoOpenCountdown() {
        return StartCoroutine(AutoOpenPhoneCountdown());
    }

    /// <summary>
    /// Discards the returned Coroutine, giving a void method that a UnityEvent or button can call.
    /// </summary>
    public void OnSlideOut() {
        SlideOut();
    }

    IEnumerator AutoOpenPhoneCountdown() {
        yield return new WaitForSeconds(RingTimeBeforeAutoOpen);
        // Skips the slide-out when one is already running or the panel already rests at the hidden
        // position.
        if (!isSlidingOut && notificationRectTrans.anchoredPosition != hidePos) {
            SlideOut();
        }
     }

    /// <summary>
    /// Starts from wherever the panel is now, so a slide that begins mid-way does not jump. Slides
    /// started later take over, and an earlier one stops without invoking its finish event.
    /// </summary>
    IEnumerator PerformSlide(RectTransform panel, Vector2 targetPosition, float animTime, AnimationCurve animationCurve, UnityEvent finishAction, bool isSlidingIn) {
        float currentTime = 0;
        var startingPos = panel.anchoredPosition;
        int version = ++slideVersion;

        if (isSlidingIn) {
            isSlidingOut = false;
        } else {
            isSlidingOut = true;
        }

        while (currentTime < animTime && version == slideVersion) {
            // The curve maps the elapsed fraction to progress; with EaseInOut from (0, 0) to (1,
            // 1) it stays within 0 to 1.
            panel.anchoredPosition = StarUtilities.UnclampedLerp(startingPos, targetPosition, animationCurve.Evaluate(currentTime / animTime));
            currentTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        if (version != slideVersion) {
            yield break;
        }

        // Snaps to the exact target, since the last frame's step can stop short of it.
        panel.anchoredPosition = targetPosition;
        finishAction.Invoke();
        isSlidingOut = false;
    }
}
