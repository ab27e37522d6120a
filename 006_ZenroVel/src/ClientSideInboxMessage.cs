/*
 * An inbox message built on the client and keyed by a type string. That string names its icon
 * prefab and prefixes its button text tags. Acknowledging it completes at once, with no server
 * reply.
 */
using UnityEngine;
using System;
using pellaNo;

public class ClientSideInboxMessage : InboxMessage
{
    public string msgType; //the message type is also the "key" of the prefab in the bundle.
    /// <summary>
    /// Body parameters are passed as null, so the base body text is used as it is, with no
    /// string.Format step.
    /// </summary>
    public ClientSideInboxMessage(string msgType, string messageID, string messageBodyLocTag, string titleLocTag, long dateCreated)
        :base(messageID, messageBodyLocTag, null, titleLocTag, dateCreated)
    {
        this.msgType = msgType;
    }

    public override void AckMessage(AppProtos.AckEntry.AckType ackType, Action ackResponseSuccessCallback)
    {
        base.AckMessage(ackType, ackResponseSuccessCallback);
        // AckSuccess runs right after the base adds the callback, so the message leaves the user
        // inbox and the callback fires in the same call.
        AckSuccess(null);
    }

    public override string LocalizedButtonText(int index)
    {
        // For msgType "x" and index 2, the looked-up tag is "x_button_2".
        return gtVariableTable.GetStringWithFailedLoc(msgType + "_button_" + index);
    }

    public override void InstantiateIcon(Action<GameObject> callback)
    {
        string inboxMessageIconBundleName = msgType;
        StarGameManager.Instance.StartCoroutine(InstantiateIcon(inboxMessageIconBundleName,  callback));
    }
}
