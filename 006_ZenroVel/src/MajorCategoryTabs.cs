/*
 * Defines a serializable Unity event carrying a selected card's slot name and the sending
 * GameObject.
 */
using System;

using UnityEngine;
using UnityEngine.Events;
using pellaNo;
using pellaNo.Utilities;
using DG.Tweening;

[System.Serializable]
public class CardSelectionEvent : UnityEvent<CardSelectionEventData>
{

}

public class CardSelectionEventData
{
    public string slotName;
    public GameObject sender;
}
