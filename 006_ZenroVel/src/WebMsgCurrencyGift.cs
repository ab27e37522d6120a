/*
 * Web inbox message that grants a named amount of currency once the server confirms the
 * acknowledgement. Its body fills an amount-and-currency placeholder, and its icon comes from the
 * currency name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using AppProtos;

public class WebMsgCurrencyGift : WebInboxMessage
{
	public WebMsgCurrencyGift( AckEntry.NotificationType p_msgType, string messageID, string messageBodyLocTag, List<string> messageBodyParams, string titleLocTag, string currencyName, int currencyAmount, long dateCreated ) 
		: base( p_msgType, messageID, messageBodyLocTag, messageBodyParams, titleLocTag, dateCreated ) 
	{
		CurrencyName = currencyName;
		CurrencyAmount = currencyAmount;
	}

	override protected void AckSuccess( RestAck restAck ) 
	{
		// The reward is paid only after the server confirms the acknowledgement.
		StarPlayerInfo.Instance.Reward( CurrencyName, CurrencyAmount );
		base.AckSuccess( restAck );
	}
	
	public string CurrencyName { private set; get; }
	public int CurrencyAmount { private set; get; }

	public override string LocalizedBody
	{
		get
		{
			string body = base.LocalizedBody;
			if ( !String.IsNullOrEmpty( body ) )
			{
				// An amount of 50 gives "50" followed by the localized currency name.
				string amountAndCurrency = String.Format( "{0} {1}", CurrencyAmount.ToString( ), pellaNo.gtVariableTable.GetStringWithFailedLoc( CurrencyName ) );
				body = body.Replace( "%amount_and_currency%", amountAndCurrency );
			}
			return body;
		}
	}

	public override void InstantiateIcon(Action<GameObject> callback)
	{
		// The icon asset is chosen per currency, not per notification type.
		string assetName = "Currency_" + CurrencyName;
		StarGameManager.Instance.StartCoroutine( InstantiateIcon(assetName, callback ) );
	}

}
