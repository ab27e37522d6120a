/*
 * Popup for a royalty check, shown in one of two modes chosen by Setup. A pending check raises
 * PendingMode and starts a coroutine that sends the remaining time every half second. An expired
 * check raises ExpiredMode and shows cash, song name and player name. Both modes show the hint,
 * sales and likes and load the signature sprite named by the signee number. The collect and ok
 * buttons each fire their own event and then OnClose, and Close destroys the popup's game object.
 */
using pellaNo.Manager;
using pellaNo.Utilities;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class RoyaltyCheckPopupview : MonoBehaviour, IRoyaltyCheckView
{
    public UnityEvent PendingMode;
    public UnityEvent ExpiredMode;
    
    public HudCurrencyView.LongEvent UpdateTimer;
    public HudCurrencyView.IntEvent UpdateSongSales;
    public HudCurrencyView.IntEvent UpdateLikes;
    public HudCurrencyView.IntEvent UpdateSongCash;
    public HudCurrencyView.StringEvent UpdateSongName;
    public HudCurrencyView.StringEvent UpdatePlayerName;
    public HudCurrencyView.StringEvent UpdateTelrotecHint;

    [SerializeField] private StarSpriteBundleLoader spriteLoader;
    [SerializeField] private Image checkSignature;
    
    [Serializable]
    public class RoyaltyCheckData
    {
        public bool isPending;
        public string songName;
        public string playerName;
        public string telrotecHint;
        public int totalSales;
        public int likes;
        public int cash;
        /// <summary>
        /// Unix time at which the pending check ends; it is converted again on every timer tick.
        /// </summary>
        public long timer;
        /// <summary>
        /// Number used both as the signature sprite's asset name and as the file name in its bundle
        /// path.
        /// </summary>
        public int signee;
        public string rapID;
    }

    public event Action OnCollectClicked;
    public event Action OnOkClicked;
    public event Action OnClose;

    private RoyaltyCheckData data;

    public void Setup(RoyaltyCheckData data)
    {
        this.data = data;

        if (data.isPending)
        {
            PendingMode.Invoke();
            
            // The loop keeps ticking while the component is enabled.
            StartCoroutine(UpdateTimerRoutine());
        }
        else
        {
            ExpiredMode.Invoke();
            UpdateSongCash.Invoke(data.cash);
            UpdateSongName.Invoke(data.songName);
            UpdatePlayerName.Invoke(data.playerName);
        }

        UpdateTelrotecHint.Invoke(data.telrotecHint);
        UpdateSongSales.Invoke(data.totalSales);
        UpdateLikes.Invoke(data.likes);
        LoadMainImage(data.signee.ToString()); 
        
    }

    private IEnumerator UpdateTimerRoutine()
    {
        while (enabled)
        {
            // Sends the remaining time in ticks of 100 ns: 90 seconds left gives 900,000,000. Once
            // the end time passes the value turns negative, and the loop keeps running.
            UpdateTimer.Invoke((gtHelpers.FromUnixTime(data.timer) - gtHelpers.GetCurrentTimeDateTime()).Ticks);
            yield return new WaitForSeconds(0.5f);
        }
    }
    
    public void CollectClicked()
    {
        OnCollectClicked.FireAction();
        OnClose.FireAction();
    }

    public void OkClicked()
    {
        OnOkClicked.FireAction();
        OnClose.FireAction();
    }
    
    public void Close()
    {
        Destroy(gameObject);
    }

    public Transform GetDooberSpawnOrigin()
    {
        return gameObject.transform;
    }

    //Main Icon Image
    private void LoadMainImage(string imagePath)
    {
        string bundleName = "checksignatures";

        var bundlePath = "Assets/Exported/RoyaltyCheckSignatures/" + (gtHelpers.GetIs2xDevice() ? "2x/" : "1x/") + imagePath + ".png";

        spriteLoader.SetImage(bundleName, data.signee.ToString(), bundlePath, () => { }, true);
    }

    /// <summary>
    /// Separate loader that puts a sprite on checkSignature from an asset bundle or from Resources.
    /// </summary>
    private void LoadIcon(ShopCardController.IconInfo iconInfo)
    {
        StartCoroutine(LoadIconRoutine(iconInfo));
    }

    private IEnumerator LoadIconRoutine(ShopCardController.IconInfo iconInfo)
    {
        Sprite newSprite = null;
        // If the bundle exists it is loaded, the sprite is read only if loading succeeded, and the
        // bundle is then unloaded. Otherwise the sprite comes from Resources by IconPath.
        if (StarAssetBundleManager.Instance.DoesAssetBundleExist(iconInfo.BundleName))
        {
            yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(iconInfo.BundleName, false));

            if (StarAssetBundleManager.Instance.IsAssetBundleLoaded(iconInfo.BundleName))
            {
                newSprite = StarAssetBundleManager.Instance.LoadAssetFile<Sprite>(iconInfo.BundleName,
                    iconInfo.BundleIconName);
            }

            StarAssetBundleManager.Instance.unloadAssetBundle(iconInfo.BundleName, false);
        }
        else
        {
            newSprite = Resources.Load<Sprite>(iconInfo.IconPath);
        }

        // A sprite that fails to load leaves the current signature image unchanged.
        if (newSprite == null)
        {
            yield break;
        }

        checkSignature.sprite = newSprite;
    }
    
}
