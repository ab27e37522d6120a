/*
 * Holds the color definitions and the clothing, color and brand store models that Setup fills in,
 * plus the Unity events that LockCrib, UnlockCrib and SetName invoke.
 */
using AppProtos;
using System;
using UnityEngine;
using UnityEngine.Events;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using PlayerSaveSerializers;
using AppProtoSerializers;
using Object = UnityEngine.Object;

public partial class StarPlayerInfo : MonoBehaviour
{
	public DefinedColors DefinedColors;

	public ClothingStoreDataModel storeData;

	public ColorStoreDataModel colorStoreData;

	public BrandDataModel brandData;

    public UnityEvent OnCribLocked;
    public UnityEvent OnCribUnlocked;
    public UnityEvent OnNameChanged;
}
