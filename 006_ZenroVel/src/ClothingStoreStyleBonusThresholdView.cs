/*
 * Shows a score by filling the text and setting the CanvasGroup alpha to 1, and hides it by
 * setting alpha to 0 and clearing the text.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class ClothingStoreStyleBonusThresholdView : MonoBehaviour
{
    
    public CanvasGroup CanvasGroup;

    public Text ScoreText;

    // Use this for initialization
    void Start ()
    {
        // The fallback always finds a CanvasGroup, because RequireComponent guarantees one on this
        // object.
        if (CanvasGroup == null)
        {
            CanvasGroup = GetComponent<CanvasGroup>();
        }
    }

    public void Show(int score)
    {
        ScoreText.text = score.ToString();
        CanvasGroup.alpha = 1f;
    }

    public void Hide()
    {
        CanvasGroup.alpha = 0f;
        ScoreText.text = string.Empty;
    }
    
    
}
