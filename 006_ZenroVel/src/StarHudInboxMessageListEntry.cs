/*
 * A scroll-list row that displays one inbox message and handles its buttons. SetData fills the
 * title, body and date, and enables every button group. It picks a one- or two-button animator
 * state and shows either a gift thumbnail or an icon prefab that the message instantiates. The
 * thumbnail is loaded from an asset bundle, with Resources as the fallback. A button press hides
 * the buttons, shows the waiting group and acknowledges the message, and RemoveEntryFromScrollList
 * is passed as the completion callback. The stored message is shared by these handlers, so a press
 * does nothing until SetData has stored one.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;
using pellaNo;


public class StarHudInboxMessageListEntry : StarScrollListUIEntry
{
	public Text headerText;
	public Text bodyText;
	public Text messageRecievedDateText;

	public Transform iconLocation;

	public GameObject waitingOnServerAckGroup;

	public GameObject thumbnailImageGroup;
	public Image thumbnailImage;

	public Animator stateAnimator;

	public List<StarHudInboxMessageButtonGroup> buttonGroups = new List<StarHudInboxMessageButtonGroup>();
	
	private InboxMessage inboxMessage = null;
	public GameObject moreInfoGroup;

	
	public override void SetData(object data)
	{
		// A non-InboxMessage object makes this cast throw. Null stores null, so later presses are
		// ignored, while the previous visuals stay on screen.
		inboxMessage = (InboxMessage) data;

		if(inboxMessage == null) 
		{
			return;
		}

		Safe.SetText(headerText, inboxMessage.LocalizedTitle);
		Safe.SetText(bodyText, inboxMessage.LocalizedBody);
		Safe.SetActive(waitingOnServerAckGroup, false);
		Safe.SetText(messageRecievedDateText, inboxMessage.LocalizedDateCreated());

        // OnButtonPressed disables the animator, so running SetData again re-enables it and
        // returns it to the Normal state.
        if (stateAnimator != null)
        {
            stateAnimator.enabled = true;
            stateAnimator.Play("Normal");
        }

		// setting the button text and visibility
		foreach(StarHudInboxMessageButtonGroup group in buttonGroups) 
		{
			if(group != null) 
			{
				Safe.SetActive(group, true);
				group.SetButtonText(inboxMessage);
			}
		}
		
		// State 1 is the default. Only friend invites from the queue source use state 2, which
		// gives the state name InboxMessageListEntry_States_2Button.
		int animIndex = 1;
		if(inboxMessage is WebMsgFriendInvite) 
		{
			WebMsgFriendInvite friendInviteMsg = (WebMsgFriendInvite) inboxMessage;
			
			if(friendInviteMsg.SourceType == AppProtos.SourceType.Queue) 
			{
				animIndex = 2;
			}
		}

		if(stateAnimator != null) 
		{
            stateAnimator.CrossFade("InboxMessageListEntry_States_" + animIndex + "Button", 0.0f);
		}

		// setting the gift icon if applicable
		bool hasIcon = true;
		// hasIcon stays true, and so requests the prefab icon, unless a clothing or furniture gift
		// yields a thumbnail name. Other message types leave the name null.
		String thumbnailImageName = null;
		if(inboxMessage is WebMsgClothingGift) 
		{
			thumbnailImageName = ((WebMsgClothingGift) inboxMessage).FindThumbnailImageName();
		}
		else if(inboxMessage is WebMsgFurnitureGift) 
		{
			thumbnailImageName = ((WebMsgFurnitureGift) inboxMessage).FindThumbnailImageName();
		}

		if(!String.IsNullOrEmpty(thumbnailImageName)) 
		{
            Safe.SetActive(thumbnailImageGroup, true);
			StartCoroutine(SetClothingThumbnail(thumbnailImageName));
			hasIcon = false;
		}

        // falling back to using a prefab to give the icon
		if(hasIcon && iconLocation != null) 
		{
            Safe.SetActive(thumbnailImageGroup, false);

			// Removes icons left by an earlier SetData so they don't pile up under iconLocation.
			for(int i = iconLocation.childCount - 1; i >= 0; i--)
			{
				Destroy(iconLocation.GetChild(i).gameObject);
			}

			// The callback may run after this method returns. With worldPositionStays false, the
			// zeroed local position is kept, which places the icon at iconLocation's origin.
			inboxMessage.InstantiateIcon(delegate(GameObject iconInstance) 
			{
				if(iconInstance != null) 
				{
					RectTransform iconRect = iconInstance.GetComponent<RectTransform>();
					iconRect.localPosition = Vector3.zero;
					iconRect.SetParent(iconLocation, false);
				}
			});
		}

        Safe.SetActive(moreInfoGroup, inboxMessage.MoreInfoAvailable());
	}
	
	/// <summary>
	/// First unloads the bundle from the previous call. It then derives the new bundle and icon
	/// names from the clothing path and waits for the bundle to load before taking the sprite from
	/// it. If the image still has no sprite, imageName is tried as a Resources path.
	/// </summary>
	public IEnumerator SetClothingThumbnail(String imageName) 
	{
		if(thumbnailImage == null) 
        {
			yield break;
		}
		
		Safe.SetActive(thumbnailImage, true);
		
		//thumbnail is the fallback image. if the image fails to load, we keep the imagename.
		StarAssetBundleManager.Instance.unloadAssetBundle(thumbnailBundleName, true);
		
		ShopCardController.IconInfo iconInfo = ShopCardController.IconInfo.FromClothingPath(imageName);
		thumbnailBundleName = iconInfo.BundleName;		
		
		yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(thumbnailBundleName, false));
		if(StarAssetBundleManager.Instance.IsAssetBundleLoaded(thumbnailBundleName))
		{	
			thumbnailImage.sprite = StarAssetBundleManager.Instance.LoadAssetFile<Sprite>(thumbnailBundleName, iconInfo.BundleIconName);
		}
		
		if(thumbnailImage.sprite != null) 
        {
			yield break;
		}
			
		thumbnailImage.sprite = Resources.Load(imageName) as Sprite;
	}

    /// <summary>
    /// Holds the name of the bundle loaded by the last SetClothingThumbnail call, so the next call
    /// can unload it. It is empty before the first call.
    /// </summary>
    private string thumbnailBundleName = "";

	/// <summary>
	/// Hides every button group and shows the waiting group before acknowledging, so the buttons
	/// can't be pressed again while the acknowledgement is pending.
	/// </summary>
	public void OnButtonPressed(int buttonIndex) 
	{
		if(inboxMessage == null) 
		{
			return;
		}

        if (stateAnimator != null)
        {
            stateAnimator.enabled = false;
        }
		
		foreach(StarHudInboxMessageButtonGroup group in buttonGroups) 
		{
			Safe.SetActive(group, false);
		}
		
		Safe.SetActive(waitingOnServerAckGroup, true);

		if(inboxMessage is WebMsgFriendInvite) 
		{
			WebMsgFriendInvite friendInviteMsg = (WebMsgFriendInvite) inboxMessage;
			
			
			if(friendInviteMsg.SourceType == AppProtos.SourceType.Queue) 
			{
				// Queue-sourced invites have two buttons: index 0 declines and plays the delete
				// sound, and any other index accepts.
				if(buttonIndex == 0) 
				{
					friendInviteMsg.AckMessage(AppProtos.AckEntry.AckType.DECLINED, this.RemoveEntryFromScrollList);
					StarSFXManager.TriggerSFX(sfxTriggerEvent.OnMessDelete);
				}
				else 
				{
					friendInviteMsg.AckMessage(AppProtos.AckEntry.AckType.ACCEPTED, this.RemoveEntryFromScrollList);
				}
			}
			else if(friendInviteMsg.SourceType == AppProtos.SourceType.LeaveProfile) 
			{
				// Profile invites are accepted whichever button was pressed. Friend invites from
				// any other source send no acknowledgement.
				friendInviteMsg.AckMessage(AppProtos.AckEntry.AckType.ACCEPTED, this.RemoveEntryFromScrollList);
			}
		}
		else 
		{
			// Every message that is not a friend invite is acknowledged as accepted, regardless of
			// the index.
			inboxMessage.AckMessage(AppProtos.AckEntry.AckType.ACCEPTED, this.RemoveEntryFromScrollList);
		}
	}

	/// <summary>
	/// Only friend invites respond here, by raising a ShowProfile event that carries the friend's
	/// ID. Nothing happens when the game manager is absent.
	/// </summary>
	public void OnMoreInformationPressed()
	{
		if(inboxMessage is WebMsgFriendInvite) 
		{
			WebMsgFriendInvite friendInviteMsg = (WebMsgFriendInvite) inboxMessage;
			
			if(gtGameManager.instance != null) 
			{
				gtGameManager.instance.EventHandler.Raise(new gtEvent(BeatBookManager.BeatBookEvent.ShowProfile, friendInviteMsg.FriendZenmetorID));
			}
		}
	}

	/// <summary>
	/// Raises a removal event carrying this entry so the owning list can drop it. Unlike
	/// OnMoreInformationPressed, this does not check the game manager for null.
	/// </summary>
	private void RemoveEntryFromScrollList() 
	{
		gtGameManager.instance.EventHandler.Raise(new gtEvent(EBeatbookAction_Type.RemovedNoticeFromList, this));
	}
}
