/*
 * Fades a UI Image's alpha toward a target, easing in and out, and hides the Image once its alpha
 * is below one 8-bit step (1/255). StartFadeImageTo is the entry point. It cancels any running
 * fade, then either applies the alpha at once for near-zero durations or starts FadingRoutine.
 * FadingRoutine shows the Image, moves its alpha each frame, snaps to the target, updates
 * visibility and runs the callback.
 */
using System;
using System.Collections;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.UI;

public class StarImageFade : MonoBehaviour
{
	/// <summary>
	/// Groups a target alpha, a duration that defaults to one second, and a completion callback.
	/// </summary>
	public class FadeEventData
	{
		public float targetAlpha;

		public float transitionTime = 1f;

		public Action completionAction;
	}

	[SerializeField]
	private Image attachedImage;

	private Coroutine currentCoroutine;

	/// <summary>
	/// Maps normalized time 0..1 to 0..1 with a slow start and end; for example, 0.5 maps to 0.5.
	/// </summary>
	private AnimationCurve curve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);

	private void Awake()
	{
	}

	private void Start()
	{
		if (attachedImage == null)
		{
			// Falls back to an Image on this object or a parent; if none is found,
			// StartFadeImageTo does nothing.
			attachedImage = GetComponentInParent<Image>();
			if (attachedImage == null)
			{
				return;
			}
		}
		// 1/255 is the smallest nonzero alpha an 8-bit channel can hold, so any lower value is
		// treated as invisible.
		if (attachedImage.color.a < 1f / 255f)
		{
			attachedImage.enabled = false;
		}
	}

	private void Update()
	{
	}

	public void StartFadeImageTo(float alpha, float seconds, Action onFadeComplete = null)
	{
		if (!(attachedImage == null))
		{
			if (currentCoroutine != null)
			{
				// A stopped fade never reaches its callback, so only the newest request's callback
				// runs.
				StopCoroutine(currentCoroutine);
			}
			// Applied at once; here the callback fires before visibility is updated, the reverse
			// of the coroutine path.
			if (seconds <= 0.0001f)
			{
				Color color = attachedImage.color;
				color.a = alpha;
				attachedImage.color = color;
				if (onFadeComplete != null)
				{
					onFadeComplete();
				}
				SetImageEnabledBasedOnAplha();
			}
			else
			{
				currentCoroutine = StartCoroutine(FadingRoutine(alpha, seconds, onFadeComplete));
			}
		}
	}

	private IEnumerator FadingRoutine(float alpha, float transitionTime, Action onFadeComplete)
	{
		// Enabled first so that a fade up from a hidden image is visible while it runs.
		attachedImage.enabled = true;
		Color currentColor = attachedImage.color;
		float startingAlpha = currentColor.a;
		float currentTime = 0f;
		while (currentTime < transitionTime)
		{
			if (attachedImage == null)
			{
				break;
			}
			// Example: start 0, target 1 and 2 seconds give an eased value of 0.25 at 0.5 s, which
			// the curve slows further.
			currentColor.a = Mathf.Lerp(startingAlpha, alpha, curve.Evaluate(currentTime / transitionTime));
			attachedImage.color = currentColor;
			currentTime += Time.deltaTime;
			yield return null;
		}
		// The loop stops on time before the curve reaches exactly 1, so the target is set
		// explicitly.
		currentColor.a = alpha;
		attachedImage.color = currentColor;
		SetImageEnabledBasedOnAplha();
		if (onFadeComplete != null)
		{
			onFadeComplete();
		}
		currentCoroutine = null;
		yield break;
	}

	private void SetImageEnabledBasedOnAplha()
	{
		if (attachedImage.color.a < 1f / 255f)
		{
			attachedImage.enabled = false;
		}
		else
		{
			attachedImage.enabled = true;
		}
	}
}
