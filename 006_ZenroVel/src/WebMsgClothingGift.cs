/*
 * Web inbox message that gives the player a named clothing item once the server confirms the
 * acknowledgement.
 */
using System.Collections.Generic;
using UnityEngine;

using AppProtos;

public class WebMsgClothingGift : WebInboxMessage
{
	string assetName;

	public WebMsgClothingGift( AckEntry.NotificationType p_msgType, string messageID, string message, List<string> messageBodyKeyValueParams, string titleLocTag, string assetName, long dateCreated ) 
		: base( p_msgType, messageID, message, messageBodyKeyValueParams, titleLocTag, dateCreated )
	{
		this.assetName = assetName;
	}

	override protected void AckSuccess( RestAck restAck ) 
	{
		// The gift is granted only on a successful server response, before the base handling.
		AcceptGift();
		base.AckSuccess( restAck );
	}

	void AcceptGift()
	{
		StarPlayerInfo.GiftClothing( assetName );
	}

	public string FindThumbnailImageName() 
	{
		ClothingStoreDataModel.ClothingCardData clothing = StarPlayerInfo.Instance.storeData.GetCardByName( assetName );
		// An unknown item name falls back to a generic notification thumbnail.
		return ( clothing != null ? clothing.asset_thumbnail : "NotificationServerSpecific" );
	}
}
