/*
 * Shows one sticker inside its parent rect and fades it in or out. Position is given as a fraction
 * of the parent's size. A coroutine evaluates a curve over time and writes the result to the image
 * alpha, while `animating` reports whether a fade is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LyricVideoSticker : MonoBehaviour
{
    public Image image;
    public Transform imageTransform;

    public AnimationCurve fadeInCurve;
    public AnimationCurve fadeOutCurve;

    /// <summary>
    /// The record that this sticker displays. The handle writes position, rotation and scale back
    /// into it.
    /// </summary>
    public LyricVideoData.Sticker data { get; set; }
    public bool animating { get; private set; }

    private Coroutine animationCoroutine;

    /// <summary>
    /// Fractions are multiplied by the parent rect's size. For example, (0.25, -0.5) in an 800 by
    /// 600 parent gives a local position of (200, -300).
    /// </summary>
    public void SetNormalizedPosition(Vector2 pos)
    {
        RectTransform rectTransform = transform.parent as RectTransform;
        pos.x *= rectTransform.rect.width;
        pos.y *= rectTransform.rect.height;
        transform.localPosition = new Vector3(pos.x, pos.y, 0f);
    }

    public void SetRotation(float degrees)
    {
        transform.localRotation = Quaternion.AngleAxis(degrees, Vector3.forward);
    }

    public void SetScale(float scale)
    {
        transform.localScale = Vector3.one * scale;
    }

    public void AnimateIn(float time = -1f)
    {
        // A negative time, which is the default, means a half-second fade.
        if (time < 0f)
        {
            time = 0.5f;
        }

        // Stops any running fade first, so two curves never write the alpha in the same frame.
        StopAnimationCoroutine();
        animationCoroutine = StartCoroutine(UpdateAlphaFromCurve(fadeInCurve, time));
        animating = true;
    }

    public void AnimateOut(float time = -1f)
    {
        if (time < 0f)
        {
            time = 0.5f;
        }

        animating = true;

        StopAnimationCoroutine();
        animationCoroutine = StartCoroutine(UpdateAlphaFromCurve(fadeOutCurve, time));
        animating = true;
    }

    void StopAnimationCoroutine()
    {
        if (animationCoroutine != null)
        {
            StopCoroutine(animationCoroutine);
            animating = false;
        }
    }

    /// <summary>
    /// Clamping makes the last step evaluate the curve exactly at 1. A time of zero skips the loop
    /// and leaves the alpha unchanged.
    /// </summary>
    IEnumerator UpdateAlphaFromCurve(AnimationCurve curve, float time)
    {
        float t = 0f;

        while (t < time)
        {
            t += Time.deltaTime;
            t = Mathf.Clamp(t, 0f, time);

            Color c = image.color;
            c.a = curve.Evaluate(t / time);
            image.color = c;

            yield return null;
        }

        animating = false;
    }
}
