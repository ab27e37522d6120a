/*
 * Drives one clickable mystery box card. Init binds the card to a box and resets it, and a click
 * draws a weighted prize from that box, shows it and notifies parent objects. ShowReward can also
 * display a prize chosen elsewhere. wasClicked records whether the card was opened by a draw,
 * which decides both the button state and the border art.
 */
using UnityEngine;
using UnityEngine.UI;

public class MysteryBoxOpenCard : MonoBehaviour
{    
    public Image bgImage;
    public StarSpriteBundleLoader bgImageLoader;
    public StarSpriteBundleLoader rewardImageLoader;
    /// <summary>
    /// Set by a draw; stays false on cards that only show a reward passed in directly.
    /// </summary>
    public bool wasClicked = false;
    
    public Button openButton;
    public GameObject currencyAmountPanel;
    public Text currencyRewardAmount;
    
    private MysteryBoxContents contents;
    public MysteryBoxItem selectedItem;
    
    // Use this for initialization
    void Start ()
    {
    }
    
    // Update is called once per frame
    void Update ()
    {
        
    }
    
    /// <summary>
    /// Hides the currency amount and prize image so a reused card starts face down.
    /// </summary>
    public void Init( MysteryBoxContents mbox_contents, Sprite boxSprite )
    {
        contents = mbox_contents;
        ShowBackgroundImage( boxSprite );
        wasClicked = false;
        currencyAmountPanel.SetActive(false);
        rewardImageLoader.gameObject.SetActive(false);
    }
    
	private void ShowBackgroundImage( Sprite icon )
	{
        bgImage.sprite = icon;
    }
    
    public void OnClick()
    {
        wasClicked = true;
        RollForRandomItem( true );
        DisableClick();
        // Sent after the draw so receivers can read selectedItem; every ancestor component with an
        // OnBoxClicked method receives it.
        SendMessageUpwards("OnBoxClicked", this);        
    }
    
    public void RollForRandomItem( bool shouldRewardItem )
    {
        // Setting wasClicked before ShowReward gives drawn prizes the winning border.
        wasClicked = true;
        selectedItem = contents.PickRandomItem();            
        ShowReward( selectedItem );
    }
    
    public void ShowReward( MysteryBoxItem reward )
    {        
        if(reward.itemType == MysteryBoxItem.MBoxItemType.CURRENCY)
        {
            currencyAmountPanel.SetActive( true );
            currencyRewardAmount.text = reward.currencyReward.amount.ToString();
        }
        else
        {
            currencyAmountPanel.SetActive( false );
        }
        
        // Cards revealed without a draw keep wasClicked false and so get the grey border.
        bgImageLoader.SetImage(contents.GetBorderIconInfo( wasClicked ));
        rewardImageLoader.gameObject.SetActive(true);
        ShopCardController.IconInfo rewardInfo = reward.GetIconInfo();
        if(rewardInfo == null)
        {
            // A null icon, possible only for an unknown item type, clears the image to red instead
            // of loading one.
            rewardImageLoader.ClearImage( Color.red );
        }
        else
        {
            rewardImageLoader.SetImage(reward.GetIconInfo());
        }
    }
    
    /// <summary>
    /// Leaves the button usable only on cards not yet opened.
    /// </summary>
    public void PrepareForClick()
    {
        if( wasClicked )
        {        
            openButton.interactable = false;
        }
        else
        {
            openButton.interactable = true;
        }
    }
    
    public void DisableClick()
    {
        openButton.interactable = false;
    }
}
