/*
 * Wraps the Image on this object so callers can swap, show or hide its sprite and read it back.
 * SetImage looks up the Image itself if it is called before Awake. Until the Image is cached, the
 * other two methods do nothing or return null.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class LevelUpCard : MonoBehaviour
{
    public HudCurrencyView.StringEvent OnCardType;
    private Image mainSprite;

    void Awake()
    {
        mainSprite = this.GetComponent<Image>();
    }

    public void SetImage(Sprite sprite)
    {
        if (mainSprite == null)
        {
            mainSprite = this.GetComponent<Image>();
        }

        mainSprite.sprite = sprite;
    }

    public void SetImageEnabledState(bool state)
    {
        if (mainSprite != null)
        {
            mainSprite.enabled = state;
        }
    }

    public Sprite GetImageSprite()
    {
        Sprite sprite = null;

        if (mainSprite != null)
        {
            sprite = mainSprite.sprite;
        }

        return sprite;
    }
}
