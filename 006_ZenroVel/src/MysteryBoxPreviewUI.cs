/*
 * Shows a mystery box before it is opened: thumbnails of its display items, box and banner images,
 * a description, the cost of the first opening, and a display character wearing the box's display
 * items over a copy of the player's current outfit. SetupWindow stores the contents that
 * ShowBoxOpenWindow later hands to the open window along with the box sprite, so SetupWindow must
 * run first. The character is spawned on the first setup and reused on later ones.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.Objects;

public class MysteryBoxPreviewUI : MonoBehaviour 
{
	public GameObject boxObject;
	public Text descriptionText;
	public StarSpriteBundleLoader boxImage;
	public StarSpriteBundleLoader bannerImage;
	public GameObject crownIcon;
	public GameObject cashIcon;
	public Text costText;
	
	public StarDisplayCharacterSpawner charSpawner;
	TelrotecDisplayCharacterController displayChar;
	public Vector3 charOffset = new Vector3(0, 0, 0);

	MysteryBoxContents prizes;
	public MysteryBoxOpenWindow boxOpenWindow;
	public StarSpriteBundleLoader[] previewImages = new StarSpriteBundleLoader[4];

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void SetupWindow(MysteryBoxContents contents)
	{
		prizes = contents;
		
		boxObject.SetActive(true);
		
		SList itemPreviews = contents.GetDisplayItemNames();
		// itemPreviews[i] is read for every preview slot, so the display item list needs at least
		// as many names as this array has entries.
		for (int i = 0; i < previewImages.Length; i++)
		{
			string setPiecePreview = itemPreviews[i];
			previewImages[i].SetImage(ShopCardController.GetClothesThumbnailName(setPiecePreview));
		}
		
		boxImage.SetImage(MysteryBoxController.GetMysteryBoxIconInfo(contents.name));
		bannerImage.SetImage(MysteryBoxController.GetMysteryBoxBannerIcon(contents.name));
		// The description key is the box name with "_desc" appended.
		descriptionText.text = pellaNo.gtVariableTable.GetString(contents.name + "_desc");
		// Index 0 is the cost of the first opening; the open window asks for later costs with the
		// number of boxes already opened.
		SetupCost(contents.GetCost(0));

		// The character's gender follows m_isBoy. It is parented under the spawner, so charOffset
		// below is relative to the spawner.
		if (displayChar == null)
		{
			displayChar = charSpawner.Spawn(StarPlayerInfo.Instance.m_isBoy ?
											StarDisplayCharacterSpawner.SpawnableCharacters.Guy :
											StarDisplayCharacterSpawner.SpawnableCharacters.Girl, string.Empty);

			displayChar.transform.SetParent(charSpawner.transform);
		}
		// The offset is applied on every setup, not only after spawning.
		displayChar.transform.localPosition = charOffset;

		DressCharacter(contents.GetDisplayItemNames(), displayChar);
	}

	public void HideWindow()
	{
		boxObject.SetActive(false);
	}

	/// <summary>
	/// "prem" shows the crown icon and "cash" shows the cash icon; any other type shows neither,
	/// but the amount is still written.
	/// </summary>
	void SetupCost(RewardCurrency cost)
	{
		crownIcon.SetActive(cost.currencyType == "prem");
		cashIcon.SetActive(cost.currencyType == "cash");
		costText.text = cost.amount.ToString();
	}
	
	/// <summary>
	/// Copies every player customization, then for each clothing name that has a store
	/// customization, adds it under its slot hash and removes each slot listed as an exclusive of
	/// that slot on the front spine. The result is sent to the character. Names with no
	/// customization are skipped.
	/// </summary>
	void DressCharacter(SList clothes, TelrotecDisplayCharacterController charController) 
	{
		//get a copy of the current character 
		//then wear the clothing options
		gtHashTable<StarPlayerInfo.Customization> cusCopy = new gtHashTable<StarPlayerInfo.Customization>();
		gtHashTable<StarPlayerInfo.Customization> refCopy = new gtHashTable<StarPlayerInfo.Customization>();
		
		//create a copy so we don't mess with the real data
		foreach (int slotHash in StarPlayerInfo.Instance.m_PlayerCustomizations.Keys)
		{
			refCopy.Add(slotHash, new StarPlayerInfo.Customization(StarPlayerInfo.Instance.m_PlayerCustomizations[slotHash]));
		}

		//determine which slots are attached to
		StarSpineComponent frontSpine = charController.GetFrontSpine();
		frontSpine.Initialize(string.Empty);
		
		cusCopy = refCopy;
		
		//mimmic applying a set, except override the current preview company
		//add every valid clothing piece to the temp character info
		for (int i = 0; i < clothes.numItems; i++)
		{
			string character = clothes[i];
			StarPlayerInfo.Customization customization = StarPlayerInfo.Instance.storeData.GetCustomizationForName(character);
			if (customization != null)
			{
				cusCopy.Add(customization.SlotNameHash, customization);
				foreach (string excludedSlot in frontSpine.slots[customization.SlotNameHash].slotInfo.exclusives)
				{
					cusCopy.Remove(gtHelpers.Hash(excludedSlot));
				}
			}
		}

		//display the temp character for a preview
		charController.UpdateCustomizations(cusCopy, false);
	}

	/// <summary>
	/// Uses the contents stored by the last SetupWindow call and the sprite currently shown by the
	/// box image.
	/// </summary>
	public void ShowBoxOpenWindow()
	{
		boxOpenWindow.gameObject.SetActive(true);
		boxOpenWindow.SetupWindow(prizes, boxImage.GetComponent<Image>().sprite);
	}

}
