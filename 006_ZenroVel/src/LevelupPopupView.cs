/*
 * Fills a level-up popup from LevelUpDialogData and relays its button and animation callbacks.
 * Setup pushes the header, the level number and any positive rewards through the string events.
 * SetupItems then starts one icon-loading coroutine for each unlocked item that has a matching
 * card. Each icon comes from an asset bundle when a bundle of that name exists, or from Resources
 * otherwise, and the card's previous sprite and texture are unloaded first. Collect and show
 * actions are raised as plain events, and Close destroys the whole GameObject.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelupPopupView : MonoBehaviour
{
	public HudCurrencyView.StringEvent SetPlayerLevel;
	public HudCurrencyView.StringEvent SetPlayerLevelNumber;
	public HudCurrencyView.StringEvent SetCash;
	public HudCurrencyView.StringEvent SetEnergy;
	public HudCurrencyView.StringEvent SetCrowns;
	
	public UnityEngine.Events.UnityEvent AnimationEnded;
	
	public string levelUpHeaderPrefixText;
	public string levelUpHeaderSuffixText;
	
	[SerializeField]
    private LevelUpCard[] cards;
	
	public event Action OnCollectClicked;
    public event Action OnShowPopup;
	
	public void Setup(DialogPopupsController.LevelUpDialogData data)
	{		
		SetPlayerLevel.Invoke(levelUpHeaderPrefixText + data.level + levelUpHeaderSuffixText);
		SetPlayerLevelNumber.Invoke(data.level.ToString());

		// Rewards of zero or less are skipped, so their text fields keep whatever they showed
		// before.
		if (data.cashReward > 0)
		{
			SetCash.Invoke("+" + data.cashReward);
		}

		if (data.premReward > 0)
		{
			SetCrowns.Invoke("+" + data.premReward);
		}

		if (data.energyReward > 0)
		{
			SetEnergy.Invoke("+" + data.energyReward);
		}
		
		SetupItems(data);
	}
	
	public void CollectClicked()
	{
		Safe.FireAction(this.OnCollectClicked);
	}
	
	public void ShowPopupView()
	{
		// OnShowPopup subscribers run before AnimationEnded listeners.
		Safe.FireAction(this.OnShowPopup);
		AnimationEnded.Invoke();
	}
	
	public void Close()
	{
		Destroy(this.gameObject);
	}
	
	private void SetupItems(DialogPopupsController.LevelUpDialogData data)
	{
		// Unlocked items map onto cards by position: with 3 cards and 2 items, only cards 0 and 1
		// get an icon and a type, and a null item leaves its card untouched.
		if (cards == null || data == null || data.unlockedItems == null)
        {
            return;
        }

        for (int i = 0; i < cards.Length; ++i)
        {
            if (data.unlockedItems.Length > i && data.unlockedItems[i] != null)
            {
                StartCoroutine(LoadIcon(data.unlockedItems[i], cards[i]));
                // featured_types is read from the level entry at data.level - 1 (so level 1 uses
                // index 0), at the same index i as the card.
                cards[i].OnCardType.Invoke(StarPlayerInfo.Instance.levelData.levels[data.level - 1].featured_types[i]);
            }
        }
	}
	
	private IEnumerator LoadIcon(ShopCardController.IconInfo iconInfo, LevelUpCard card)
    {
        // Unload the old sprite
        UnloadIcon(card);

        // Load the new sprite
        Sprite newSprite = null;

        // See if the asset bundle exists
        if (StarAssetBundleManager.Instance.DoesAssetBundleExist(iconInfo.BundleName))
        {
            // Load the icon from the asset bundle
            yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(iconInfo.BundleName));
            if (StarAssetBundleManager.Instance.IsAssetBundleLoaded(iconInfo.BundleName))
            {
                newSprite = StarAssetBundleManager.Instance.LoadAssetFile<Sprite>(iconInfo.BundleName, iconInfo.BundleIconName);
            }

            // The bundle is unloaded right after the sprite is taken from it, whether or not the
            // load succeeded.
            StarAssetBundleManager.Instance.unloadAssetBundle(iconInfo.BundleName);
        }
        else
        {
            // Load the icon from the resources folder
            newSprite = Resources.Load<Sprite>(iconInfo.IconPath);
        }
        

        // Can't do anything until we have an actual sprite to load
        if (newSprite == null)
            yield break;
        
        // Reached only when a sprite was found; if loading failed, the card stays without a sprite
        // because its old one was unloaded at the start.
        card.SetImageEnabledState(true);
        card.SetImage(newSprite);
    }
	
	private void UnloadIcon(LevelUpCard card)
    {
        // Unload any existing icon
        Sprite sprite = card.GetImageSprite();
        // Both the texture and the sprite are released through Resources.UnloadAsset before the
        // image is cleared.
        if (sprite != null)
        {
            // Unload the Texture
            Resources.UnloadAsset(sprite.texture);

            // Unload the sprite
            Resources.UnloadAsset(sprite);

            // Set the card image to null
            card.SetImage(null);
        }
    }
}
