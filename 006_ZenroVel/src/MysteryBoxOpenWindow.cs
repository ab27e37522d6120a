using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using pellaNo.Collections;
using pellaNo.Objects;

/// <summary>
/// Box-opening grid. The first open is included with the box. Each later open is charged at the
/// prize pool's cost for the number of boxes opened so far, until GetMaxNumOpens is reached.
/// </summary>
public class MysteryBoxOpenWindow : MonoBehaviour 
{
	public Text titleText;

	public Text doneBtnText;
	public GameObject DoneBtn;
	public GameObject OpenAnotherBtn;
	public GameObject CollectBtn;

	public Text costText;
	public GameObject cashIcon;
	public GameObject crownIcon;
	
	MysteryBoxContents prizePool;
	public MysteryBoxOpenCard[] mysteryBoxCards = new MysteryBoxOpenCard[8];
	public List<MysteryBoxOpenCard> openedCards = new List<MysteryBoxOpenCard>();
	int numBoxesOpened;
	RewardCurrency currCost;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void SetupWindow(MysteryBoxContents contents, Sprite mboxImage)
	{
		// Resets the per-session state so that showing the window again starts from zero opens and
		// no held rewards.
		numBoxesOpened = 0;
		openedCards.Clear();
		
		prizePool = contents;
		CollectBtn.SetActive(false);
		for (int i = 0; i < mysteryBoxCards.Length; i++)
		{
			mysteryBoxCards[i].Init(prizePool, mboxImage);
		}
		SetupOpenBoxState();
	}

	/// <summary>
	/// Only "prem" and "cash" show an icon; any other currency type shows the amount with no icon.
	/// The cost is stored so that OnOpenAnotherClicked checks and charges exactly the amount on
	/// screen.
	/// </summary>
	void SetupCost(RewardCurrency cost)
	{
		crownIcon.SetActive(cost.currencyType == "prem");
		cashIcon.SetActive(cost.currencyType == "cash");
		costText.text = cost.amount.ToString();
		currCost = cost;
	}

	void SetupOpenBoxState()
	{
		titleText.text = "PICK A BOX TO OPEN!";

		OpenAnotherBtn.gameObject.SetActive(false);
		
		DoneBtn.gameObject.SetActive(false);

		foreach (MysteryBoxOpenCard mbCard in mysteryBoxCards)
		{
			mbCard.PrepareForClick();
		}
	}

	void SetupClosedBoxState()
	{
		foreach (MysteryBoxOpenCard mbCard in mysteryBoxCards)
		{
			mbCard.DisableClick();
		}
	}

	public void OnOpenAnotherClicked()
	{
		//first check if player has enough to pay
		if (StarPlayerInfo.Instance.CheckCost(currCost))
		{
			StarPlayerInfo.Instance.SpendCost(currCost);
			SetupOpenBoxState();
		}
	}

	public void OnBoxClicked(MysteryBoxOpenCard openedBox)
	{
		// The counter is increased before the limit check and the cost lookup. After the first
		// open, GetCost(1) is the price of the second box.
		numBoxesOpened++;
		SetupClosedBoxState();

		openedCards.Add(openedBox);
		titleText.text = "LOOK WHAT WAS INSIDE!";
		
		//check to see if this plays has used all of their opens
		if (numBoxesOpened >= prizePool.GetMaxNumOpens())
		{
			OnDoneClicked();
		}
		else
		{
			//alow them to click the done if they want
			DoneBtn.gameObject.SetActive(true);
			OpenAnotherBtn.gameObject.SetActive(true);
			
			//setup the amount that they have to pay for the next opening
			SetupCost(prizePool.GetCost(numBoxesOpened));
		}
	}

	public void OnDoneClicked()
	{
		titleText.text = "Thanks for playing!";
		
		DoneBtn.gameObject.SetActive(false);
		OpenAnotherBtn.SetActive(false);
		CollectBtn.SetActive(true);
		
		RevealUnopenedBoxes();
	}

	/// <summary>
	/// Rewards for opened cards are granted here, one RewardItem per entry in openedCards.
	/// </summary>
	public void OnCollectClicked()
	{
		//make sure to give the player items for everything they have won
		for (int i = 0; i < openedCards.Count; i++)
		{
			openedCards[i].selectedItem.RewardItem();
		}
		
		//turn this window off
		gameObject.SetActive(false);
	}

	void RevealUnopenedBoxes()
	{
		//determine what could have been revealed from the rest of the boxes
		List<MysteryBoxItem> revealItems = prizePool.GetRevealItems(openedCards);
		
		//randomly made a nicer animation to happen for revealing the rest of the rewards
		ShuffleItems(ref revealItems);
		
		List<MysteryBoxOpenCard> notOpenedBoxes = GetUnopenedBoxes();
		// If there are fewer reveal items than unopened boxes, nothing is revealed at all, rather
		// than only some boxes.
		if (notOpenedBoxes.Count > revealItems.Count)
		{
			return;
		}
			
		for (int i = 0; i < notOpenedBoxes.Count; i++)
		{
			notOpenedBoxes[i].ShowReward(revealItems[i]);
		}
	}

	List<MysteryBoxOpenCard> GetUnopenedBoxes()
	{
		List<MysteryBoxOpenCard> notOpenedBoxes = new List<MysteryBoxOpenCard>();
		//first determine which boxes were never clicked
		for (int i = 0; i < mysteryBoxCards.Length; i++)
		{
			if (!mysteryBoxCards[i].wasClicked)
			{
				notOpenedBoxes.Add(mysteryBoxCards[i]);
			}
		}

		return notOpenedBoxes;
	}

	/// <summary>
	/// Fisher-Yates shuffle. Position i swaps with a random index in [i, Count), because
	/// Random.Range excludes the int upper bound. Lists of zero or one item are left unchanged.
	/// </summary>
	void ShuffleItems(ref List<MysteryBoxItem> items)
	{
		for (int i = 0; i < items.Count - 1; i++)
		{
			int randomIndex = Random.Range(i, items.Count);
			MysteryBoxItem temp = items[i];
			items[i] = items[randomIndex];
			items[randomIndex] = temp;
		}
	}
}
