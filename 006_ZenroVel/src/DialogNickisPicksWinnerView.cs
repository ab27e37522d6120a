/*
 * Shows the winner dialog for a featured song. Setup fills the player and song names and builds a
 * customized avatar under characterTransform. The buttons open a profile, the song's play overlay
 * or the feed tab. While the dialog exists, the HUD canvas is pushed behind it: Start sets its
 * sorting order to -1 and OnDestroy sets it back to 0. Every path that destroys the object raises
 * OnClose from OnDestroy.
 */
using pellaNo.Collections;
using pellaNo.Manager;

using UnityEngine;
using UnityEngine.UI;

using System;

public class DialogNickisPicksWinnerView : MonoBehaviour
{
    public class Init
    {
        public AppProtos.UserBaseInfo userBaseInfo;
        public AppProtos.Feed songFeed;
        public gtHashTable<StarPlayerInfo.Customization> customizations;
    }

    public Transform characterTransform;
    public Text playerNameText;
    public Text songNameText;
    
    /// <summary>
    /// Kept from Setup because the click handlers read the feed and user info later, so Setup must
    /// run before any button is used.
    /// </summary>
    private Init init;

    public event Action OnClose;

    public void Setup(Init init)
    {
        this.init = init;

        Safe.SetText(playerNameText, init.songFeed.username);
        Safe.SetText(songNameText, init.songFeed.name);

        var spawner = gameObject.GetComponent<StarDisplayCharacterSpawner>();
        // Without a StarDisplayCharacterSpawner on this same object, the names still show but no
        // avatar is built.
        if (spawner == null)
            return;

        BuildAvatar(spawner, init.customizations, init.userBaseInfo.isBoy, characterTransform);
    }

    void Start()
    {
        var hud = FindObjectOfType<HudManagerView>();
        if (hud != null)
        {
            hud.gameObject.GetComponent<Canvas>().sortingOrder = -1;
        }
    }

    public void Close()
    {
        OnCloseButtonClick();
    }

    void OnDestroy()
    {
        var hud = FindObjectOfType<HudManagerView>();
        if (hud != null)
        {
            hud.gameObject.GetComponent<Canvas>().sortingOrder = 0;
        }

        // Raising the event here means that closing through the button, the profile link or the
        // feed link all notify subscribers.
        if (OnClose != null)
            OnClose();
    }

    public void OnCloseButtonClick()
    {
        Destroy(this.gameObject);
    }

    public void OnViewProfileClick()
    {
        if (StarGameManager.Instance == null)
            return;

        var socialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();

        socialUtil.OpenBeatbook("profile", init.userBaseInfo.zenmetorId);

        Destroy(this.gameObject);
    }

    public void OnPlaySongClick()
    {
        // Fame is divided by 100 before ranking, so a fame of 2500 reaches
        // GetPreviousFameRankIndex as 25f.
        var data = new BeatBookSongScrollItem.Data()
        {
            feed = init.songFeed,
            showChartTimeGroup = false,

            AListRank = StarUtilities.GetPreviousFameRankIndex(init.userBaseInfo.fame / 100f)
        };

        RealRapPlaySongOverlay.BringUpRealRapPlaySongOverlay(data, null);
    }

    public void OnGotoRapsClick()
    {
        var socialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();

        socialUtil.OpenBeatbook("feed", subTab: "nickis_picks");

        Destroy(this.gameObject);
    }

    /// <summary>
    /// Spawns a character through GetCharacterController. Only when it has a front spine does this
    /// activate its parent, show the front and apply the customizations. A null spawner or parent
    /// spawns nothing.
    /// </summary>
    public static void BuildAvatar(StarDisplayCharacterSpawner displayCharacterSpawner, gtHashTable<StarPlayerInfo.Customization> customizations, bool isBoy, Transform parentTransform, bool faceOtherDirection = false)
    {
        var characterController = GetCharacterController(displayCharacterSpawner, isBoy, parentTransform, faceOtherDirection);

        if (characterController == null)
            return;

        if (characterController.GetFrontSpine() == null)
            return;

        Safe.SetActive(characterController.transform.parent, true);

        characterController.ShowFront();

        characterController.GetFrontSpine().UpdateCustomizations(customizations, true, true);
    }

    static TelrotecDisplayCharacterController GetCharacterController(StarDisplayCharacterSpawner displayCharacterSpawner, bool isBoy, Transform parentTransform, bool faceOtherDirection = false, bool forceSecondaryController = false)
    {
        if (displayCharacterSpawner == null || parentTransform == null) return null;

        // Stays 0 for a parent that is not a RectTransform. For a RectTransform whose sizeDelta.y
        // is 300, the character is later anchored at (0, 300).
        var parentHeight = 0f;

        var rt = parentTransform as RectTransform;

        if (rt != null)
        {
            parentHeight = rt.sizeDelta.y;
        }

        var character = displayCharacterSpawner.Spawn(isBoy ? StarDisplayCharacterSpawner.SpawnableCharacters.Guy : StarDisplayCharacterSpawner.SpawnableCharacters.Girl, string.Empty);

        // Rotation is set in both branches, so the result depends only on the flag; 180 degrees
        // around Y turns the character to face the other way.
        if (faceOtherDirection)
        {
            character.gameObject.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
        }
        else
        {
            character.gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }

        Safe.SetActive(parentTransform, true);

        // SetParent keeps the world position by default, so scale and local position are reset
        // right after to place the character at the parent's origin at unit scale.
        character.transform.SetParent(parentTransform);
        character.transform.localScale = new Vector3(1f, 1f, 1f);
        character.transform.localPosition = Vector3.zero;

        var characterRT = character.transform as RectTransform;
        if (characterRT != null)
        {
            characterRT.anchoredPosition = new Vector2(0f, parentHeight);
        }

        return character;
    }
}
