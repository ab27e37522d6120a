using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a whole number in the Text on the same GameObject, with thousands separators
/// ("12,345"). Number shows a value at once; SetNumber counts from the shown value to the new one
/// over Time seconds.
/// </summary>
[RequireComponent(typeof(Text))]
public class NumbersText : MonoBehaviour
{
    /// <summary>
    /// Seconds a SetNumber count takes.
    /// </summary>
    public float Time = 0.5f;

    private Text text;
    private long shown;
    private long from;
    private long target;
    private float elapsed;
    private bool counting;

    /// <summary>
    /// The number being shown (or counted to); setting it shows it at once.
    /// </summary>
    public long Number
    {
        get { return target; }
        set { SetNumber(value, true); }
    }

    /// <summary>
    /// Counts to number over Time seconds, or shows it at once when immediate is set or Time is
    /// not above zero.
    /// </summary>
    public void SetNumber(long number, bool immediate = false)
    {
        target = number;
        if (immediate || Time <= 0f)
        {
            counting = false;
            Show(number);
            return;
        }
        from = shown;
        elapsed = 0f;
        counting = true;
    }

    void Update()
    {
        if (!counting)
        {
            return;
        }
        elapsed += UnityEngine.Time.deltaTime;
        if (elapsed >= Time)
        {
            counting = false;
            Show(target);
        }
        else
        {
            Show(from + (long)((target - from) * (double)(elapsed / Time)));
        }
    }

    private void Show(long number)
    {
        shown = number;
        if (text == null)
        {
            text = GetComponent<Text>();
        }
        if (text != null)
        {
            text.text = number.ToString("N0", CultureInfo.InvariantCulture);
        }
    }
}
