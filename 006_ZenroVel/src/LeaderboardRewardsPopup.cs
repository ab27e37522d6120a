using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup listing a leaderboard bracket's rewards; the HUD sets it up with the bracket's
/// metadata record whenever the bracket changes, and it is opened and closed by its buttons.
/// </summary>
public class LeaderboardRewardsPopup : MonoBehaviour
{
    public Text bracketNameText;
    public Image coloredImage;

    public void Init(LeaderboardDataSchema leaderboardMetadata)
    {
        if (leaderboardMetadata == null)
        {
            return;
        }

        Safe.SetText(bracketNameText, leaderboardMetadata.LocalizedName);
        Safe.SetColor(coloredImage, leaderboardMetadata.Color);
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
