using UnityEngine;
using System;
using UnityEngine.UI;


public class ChatEmoteScrollItem : StarScrollListUIEntry
{
    public Image icon;

    /// <summary>
    /// The same-reference check in SetData skips reloading when the scroll list rebinds the same
    /// entry.
    /// </summary>
    private Data entryData = null;
    private Sprite loadedSprite = null;

    public class Data
    {
        public ChatEmoteData.ChatEmoteInfo info;
        public HudChatPanelView chatPanel = null;
        public bool isBoy;
        
        /**
         * info = the ChatEmoteInfo we wish to initialize the Data with
         * chatPanel = the HudChatPanelView we wish to use to push events back into.  This should be null for non-chat panel implementations.
         */
        public Data(ChatEmoteData.ChatEmoteInfo info, HudChatPanelView chatPanel, bool isBoy = false)
        {
            this.info = info;
            this.chatPanel = chatPanel;
            this.isBoy = isBoy;
        }
    }

    public override void SetData(object data)
    {
        Data dataObj = data as Data;

        if (this.entryData == dataObj)
        	return;

        this.entryData = dataObj;
        // entryData is set before this null check, so a null or non-Data argument clears the
        // binding.
        if (data == null) return;

        if (this.icon.sprite == null)
        {
            this.LoadIcon(this.entryData.info.emoteIconPath);    
        }
        else{
            // A sprite is already shown, so it is replaced without unloading the previous asset
            // first.
            LoadIcon(this.entryData.info.emoteIconPath, false);
        }
    }

    // Unload the texture along with the sprite in order to not leak assets.
    private void LoadIcon(string iconPath, bool unloadIcon = true)
    {
        if (this.icon == null || String.IsNullOrEmpty(iconPath))
        {
            return;
        }

        if (unloadIcon)
        {
            this.UnloadIcon();
        }

        Sprite tempTextLoadFromFile = null;
        {
            // Load emote images from file explicitly

            tempTextLoadFromFile = Resources.Load<Sprite>(iconPath);
        }
        

		if (tempTextLoadFromFile != null)
        {
            this.icon.enabled = true;

            this.icon.sprite = tempTextLoadFromFile;
            this.loadedSprite = tempTextLoadFromFile;
        }
    }

    private void UnloadIcon()
    {
        if (this.icon != null)
        {
            this.icon.sprite = null;
        }

        if (loadedSprite != null)
        {
            // The texture is unloaded before the sprite so that it is released along with it.
            Resources.UnloadAsset(loadedSprite.texture);
            Resources.UnloadAsset(loadedSprite);

            this.loadedSprite = null;
        }
    }

	// scroll UI item binding functions
    public void ClickedEmote()
    {
		// Ignores the click when the emote has no animation for the player's gender, or when chat
		// isn't available.
		if (this.entryData == null ||
            (this.entryData.isBoy && String.IsNullOrEmpty(this.entryData.info.boyEmoteAnimName)) ||
            (!this.entryData.isBoy && String.IsNullOrEmpty(this.entryData.info.girlEmoteAnimName)) ||
			ChatWrapper.Instance == null)
        {
            return;
        }

        if (this.entryData.chatPanel != null)
        {
            // A null chatPanel means the item is used outside the chat panel, and no popup is
            // hidden.
            this.entryData.chatPanel.ShowEmotesPopup(false); // hide the emotes popup panel after clicking an emote            
        }

        ChatWrapper.Instance.RequestEmoteToPlay(this.entryData.isBoy ? this.entryData.info.boyEmoteAnimName : this.entryData.info.girlEmoteAnimName, this.entryData.info.analyticID);
    }
}
