/*
 * Web inbox message that stores a named furniture item once the server confirms the
 * acknowledgement.
 */
using System.Collections.Generic;
using UnityEngine;

using AppProtos;

public class WebMsgFurnitureGift : WebInboxMessage
{
	string assetName;

	public WebMsgFurnitureGift( AckEntry.NotificationType p_msgType, string messageID, string message, List<string> messageBodyKeyValueParams, string titleLocTag, string assetName, long dateCreated ) 
		: base( p_msgType, messageID, message, messageBodyKeyValueParams, titleLocTag, dateCreated )
	{
		this.assetName = assetName;
	}

	override protected void AckSuccess( RestAck restAck ) 
	{
		AcceptGift();
		base.AckSuccess( restAck );
	}

	void AcceptGift() 
	{
		// One unit of the item is added, tagged with "gift" as its source.
		StarPlayerInfo.Instance.AddStoredFurniture( assetName, 1, "gift" );
	}

	public string FindThumbnailImageName() 
	{
		// The thumbnail path is built straight from the asset name, with no lookup.
		return ( "Furniture/Icons/2X/" + assetName );
	}
}
