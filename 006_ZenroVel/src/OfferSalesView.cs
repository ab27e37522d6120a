/*
 * Runs the sales panel in one of four modes: a purchasable offer, a tiered event, a non-tiered
 * event, or an event not yet started. Each Setup method picks a mode, which chooses the body and
 * timer Text in use and fires a UnityEvent, then fills item cards in the scroll content. Update
 * refreshes countdowns every timerUpdateTime seconds and animates tier marks while the progress
 * slider moves. It can also re-raise BuyClicked after a premium-currency purchase popup closes.
 * User actions leave as C# events, and tier goal marks are handled as four quarters of the slider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class OfferSalesView : MonoBehaviour {

	/// <summary>
	/// The mode selects which body and timer Text fields are current; only EventTiered enables tier
	/// progress updates in Update.
	/// </summary>
	public enum Mode
	{
		Offer,
		EventTiered,
		NonTiered,
		NonStart
	};

	//LEFT SIDE PANEL CONTAINER STUFF
	public Text OfferTitleTxt;
	public Text LvlExpirationTxt;
	public Text TimerExpirationTxt;
	public Text preEventTimerTxt;
	public Text nonTieredTimerTxt;
	public Text OfferBodyText;
	public Text TieredText;
	public Text PreEventText;
	public Text NonTieredTxt;
	public Button BuyButton;
	public Text BuyBtnText;
	public GameObject BuyPremCurrencyIcon;
	public Text BuyBtnNonIAPCurrencyText;
	public Text PercentOffText;
	public GameObject AdditionalButton;

	//RIGHT SIDE MAIN PANEL STUFF
	public ScrollRect OfferScrollRect;
	public GameObject OfferScrollContents;
	public StarDisplayCharacterSpawner CharSpawner;
	public Image TitleBackground;

	public OfferSalesTabItemView OfferButtonPrefab;
	public OfferCardController OfferItemCardPrefab;
	public Color expirationColor;
	public GameObject WeekendEventPanel;
	public AnimatedSlider progressSlider;
	public HudCurrencyView.StringEvent currencyRequired;
	public HudCurrencyView.IntEvent progressLevel;
	public Image BannerImage;
	public GameObject offerMainHeader;
	public float timerUpdateTime = 0.25f;
	/// <summary>
	/// Starts equal to the default interval so the first Update refreshes timers at once.
	/// </summary>
	private float currentTimerCounter = 0.25f;

	private OfferSalesData currentOffer;
	private WkEventData currentWkEvent;
	private OfferSalesTabItemView[] offerTabs;
	private List<OfferSalesData> offers;
	private TimeSpan currentExpirationTimeSpan;
	private int currentNumOfUnlockedTieredRewardPanels = 0;
	private int currentPoints = 0;
	private bool startedProgressSlider = false;
	/// <summary>
	/// Expected in the same order as tier rewards and item cards; the tier progress code indexes
	/// marks 0 to 3 directly.
	/// </summary>
	public WkEventCheckMark[] checkMarks;
	
    public event Action<int> OfferTabClicked;
	public event Action Close;
	public event Action BuyClicked;
    public event Action<int> CollectTierRewardClicked;

	private OfferCardController[] itemCards;

	private bool isTieredEvent = false;
	private Text currentBodyText;
	private Text currentTimerText;
	private Mode currentMode;

	private StarSpriteBundleLoader bannerLoader;
	public UnityEvent OfferMode;
	public UnityEvent TieredMode;
	public UnityEvent NonTieredMode;
	public UnityEvent PreEventMode;
	
	private bool attemptingToPurchaseCurrency = false;
	private DateTime attemptingToPurchaseCurrency_Time = DateTime.MinValue;
	/// <summary>
	/// Records the UTC time; Update acts on it later, once the need-currency popup is no longer
	/// active.
	/// </summary>
	public void NotifyIsAttemptingToPurchaseCurrency()
	{
		attemptingToPurchaseCurrency = true;
		attemptingToPurchaseCurrency_Time = DateTime.UtcNow;
	}
	
	/// <summary>
	/// Hides every body and timer text; the Setup methods re-enable only the ones the chosen mode
	/// makes current.
	/// </summary>
	void Awake()
	{
		OfferBodyText.gameObject.SetActive(false);
		TieredText.gameObject.SetActive(false);
		PreEventText.gameObject.SetActive(false);
		NonTieredTxt.gameObject.SetActive(false);
		TimerExpirationTxt.gameObject.SetActive(false);
		preEventTimerTxt.gameObject.SetActive(false);
		nonTieredTimerTxt.gameObject.SetActive(false);
	}
		
	void Update()
	{
		// Timers are throttled: with the default 0.25, about four refreshes happen per second
		// regardless of frame rate.
		if (currentTimerCounter >= timerUpdateTime)
		{
			UpdateTimers();
			currentTimerCounter = 0f;
		}
		
		if (currentMode == Mode.EventTiered && currentWkEvent != null && currentWkEvent.tierRewardItems != null)
		{
			UpdateTieredProgress();
		}

		currentTimerCounter += Time.deltaTime;

		// The character display is hidden while the need-currency popup is showing and shown again
		// once it closes.
		if( pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.m_NeedCurrencyPopup != null &&
		    CharSpawner != null )
		{
			CharSpawner.gameObject.SetActive( !pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.m_NeedCurrencyPopup.gameObject.activeSelf ) ;
		}
		
		// After a premium-priced offer triggered a currency purchase and that popup has closed,
		// the buy is retried once.
		if(currentOffer != null && 
		   pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.m_NeedCurrencyPopup != null && 
		   pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.m_NeedCurrencyPopup.gameObject.activeSelf == false &&
		   currentOffer.currencyType == "prem" && 
		   attemptingToPurchaseCurrency == true)
		{
			DateTime currentTime = DateTime.UtcNow;
			// For the first 0.2 s after the notification nothing happens and the flag stays set.
			// From then up to 300 s, BuyClicked is raised; after 300 s the flag is just cleared.
			// Example: if the popup closes 12 s later, the buy fires once.
			if ((currentTime - attemptingToPurchaseCurrency_Time).TotalSeconds < 0.2)
			{
				return;
			}
			
			if ((currentTime - attemptingToPurchaseCurrency_Time).TotalSeconds < 300)
			{
				OnBuyClicked();
			}
			attemptingToPurchaseCurrency = false;
		}
	}

	void UpdateTieredProgress()
	{
		// While the slider animates, the marks refresh every frame. When an animation started by
		// UpdateProgressBar ends, one last refresh runs and the current points go to the next
		// locked mark, if there is one.
		if (progressSlider.IsSliderUpdating)
		{
			CheckForTieredGoalMarksUpdate();
		}
		else
		{
			if (startedProgressSlider)
			{
				CheckForTieredGoalMarksUpdate();
				// With 4 marks and 4 unlocked panels the index is 4, so no mark receives the
				// points.
				if (currentNumOfUnlockedTieredRewardPanels <= checkMarks.Length - 1)
					checkMarks[currentNumOfUnlockedTieredRewardPanels].SetCurrentPoints(currentPoints.ToString());
				startedProgressSlider = false;
			}
		}
	}
	
	void UpdateTimers()
	{
		// An offer takes priority; event timers run only when no offer is set.
		if (currentOffer != null)
		{
			UpdateOfferTimers();
		}
		else if (currentWkEvent != null)
		{
			UpdateEventTimers();
		}
	}

	/// <summary>
	/// For each card, an uncollected reward gets an active button only once its mark is activated.
	/// A collected reward with an activated mark shows the collected state; otherwise the button is
	/// disabled. This relies on currentWkEvent being set and checkMarks being at least as long as
	/// itemCards.
	/// </summary>
	void UpdateCollectButtons(bool force)
	{
		if (itemCards == null)
				return;

		for (int i = 0; i < itemCards.Length; i++)
		{
			if (!currentWkEvent.eventSave[i])
			{
				if (checkMarks[i].hasBeenActivated)
					itemCards[i].SetCollectButtonActivateState(true, force);
				else
					itemCards[i].SetCollectButtonActivateState(false, force);
			}
			else
			{
				if (checkMarks[i].hasBeenActivated)
				{
					itemCards[i].SetAlreadyCollectedState();
				}
				else
				{
					itemCards[i].SetCollectButtonActivateState(false, force);
				}
			}
		}
	}
	/// <summary>
	/// Single-card variant used during slider animation; unlike UpdateCollectButtons, a collected
	/// reward here just gets a disabled button.
	/// </summary>
	void UpdateCollectButton(bool force, int index)
	{
		if (itemCards == null)
			return;

		if (!currentWkEvent.eventSave[index])
		{
			if (checkMarks[index].hasBeenActivated)
				itemCards[index].SetCollectButtonActivateState(true, force);
			else
				itemCards[index].SetCollectButtonActivateState(false, force);
		}
		else
		{
			itemCards[index].SetCollectButtonActivateState(false, force);
		}
	}

	public void SetBuyButtonEnabledState(bool isEnabled)
	{
		BuyButton.interactable = isEnabled;
	}

	public void OnBuyClicked()
	{
		Safe.FireAction(this.BuyClicked);
	}

	public void ChangeOffer(int index)
	{
		Safe.FireAction(OfferTabClicked, index);
	}

	public void OnClose()
	{
		// Close subscribers run before the GameObject is destroyed.
		Safe.FireAction(this.Close);
		GameObject.Destroy(this.gameObject);
	}

	public void SetupOffer(OfferSalesData offer)
	{
		// The mode must be set first, since it picks which body and timer Text the following lines
		// fill.
		SetToOffer();
		currentOffer = offer;
		OfferTitleTxt.text = offer.offerTitle;
		currentTimerText.gameObject.SetActive(true);
		currentBodyText.gameObject.SetActive(true);
		currentBodyText.text = offer.description;
		// Clears any pending purchase retry left over from an earlier offer.
		attemptingToPurchaseCurrency = false;

		// A maxLvl of 0 or less hides the level-limit text.
		if (offer.maxLvl > 0)
		{
			LvlExpirationTxt.text = "EXPIRES AT LEVEL " + offer.maxLvl;
		}
		else
		{
			LvlExpirationTxt.gameObject.SetActive(false);
		}


		// A "prem" offer shows the price next to the premium icon; any other currency type shows
		// "Buy " plus the price string.
		if (offer.currencyType == "prem")
		{
			BuyBtnText.gameObject.SetActive(false);
			BuyBtnNonIAPCurrencyText.gameObject.SetActive(true);
			BuyBtnNonIAPCurrencyText.text = offer.price;
			BuyPremCurrencyIcon.SetActive(true);
		}
		else
		{
			BuyBtnText.gameObject.SetActive(true);
			BuyBtnText.text = "Buy " + offer.price;
			BuyBtnNonIAPCurrencyText.gameObject.SetActive(false);
			BuyPremCurrencyIcon.SetActive(false);
		}

		if (string.IsNullOrEmpty(offer.percentOff))
		{
			// The parent is toggled so the whole percent-off badge hides along with the text.
			PercentOffText.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			PercentOffText.transform.parent.gameObject.SetActive(true);
			PercentOffText.text = offer.percentOff + "\nOFF";
		}

		SetupOfferItemList();
	}

	public void SetupOfferTabs(List<OfferSalesData> offers)
	{
		this.offers = offers;
		// The prefab instance already in the scene serves as tab 0, and tabs 1 onward are clones
		// placed under the same parent. With 3 offers, that is the prefab plus 2 clones.
		offerTabs = new OfferSalesTabItemView[offers.Count];
		offerTabs[0] = OfferButtonPrefab;
		if (offers.Count > 1)
		{
			for (int i = 1; i < offers.Count; i++)
			{
				OfferSalesTabItemView tempTabView = GameObject.Instantiate(OfferButtonPrefab);
				tempTabView.transform.SetParent(OfferButtonPrefab.transform.parent);
				offerTabs[i] = tempTabView.GetComponent<OfferSalesTabItemView>();
			}
		}

		for (int i = 0; i < offerTabs.Length; i++)
		{
			offerTabs[i].SetOfferName.Invoke(offers[i].offerTitle);
			// Uses the same remaining-seconds formula as OfferSalesTabItemView.SetOfferData.
			offerTabs[i].SetOfferExpiration.Invoke(gtHelpers.SecondsDurationInFriendlyReallyShort((uint)(offers[i].expiration - gtHelpers.GetCurrentTimeDateTime()).TotalSeconds));
		}
	}

	public void SelectOffer(int offerIndex)
	{
		// Only the tab at offerIndex shows its selected state; an index outside the range
		// deselects all tabs.
		for (int i = 0; i < offerTabs.Length; i++)
		{
			offerTabs[i].SetSelectedState(offerIndex == i);
		}
	}



	public void SetupTiered(WkEventData wkEvent)
	{
		// Concatenates the spend types that count for the event in a fixed order; for example,
		// prem and cash enabled gives "premcash".
		string currencyTwitter = string.Empty;
		currencyTwitter += wkEvent.evt.eventDefinition.OnPremSpend ? "prem" : string.Empty;
		currencyTwitter += wkEvent.evt.eventDefinition.OnCashSpend ? "cash" : string.Empty;
		currencyTwitter += wkEvent.evt.eventDefinition.OnEnergySpend ? "energy" : string.Empty;
		currencyTwitter += wkEvent.evt.eventDefinition.OnProjectComplete ? "project" : string.Empty;
		currencyRequired.Invoke (currencyTwitter);

		// Assigned before the mode switch because SetToTiered reads
		// currentWkEvent.tierRewardItems.
		currentWkEvent = wkEvent;
		if (wkEvent.hasNotStarted)
		{
			SetToEventNotStarted();
		}
		else
		{
			SetToTiered();
		}
		currentTimerText.gameObject.SetActive(true);
		currentBodyText.gameObject.SetActive(true);

		currentBodyText.text = wkEvent.description;
		SetupWkEventItemList();
		SetupBanner();
	}

	public void SetupNonTiered(WkEventData wkEvent)
	{
		// A not-started event fires PreEventMode and then switches to NonTiered, so the non-tiered
		// body and timer texts end up current.
		if(wkEvent.hasNotStarted)
		{
			SetToEventNotStarted();
			SetToEventNonTiered();
		}
		else
		{
			SetToEventNonTiered();
		}
		currentTimerText.gameObject.SetActive(true);
		currentBodyText.gameObject.SetActive(true);

		currentBodyText.text = wkEvent.description;
		currentWkEvent = wkEvent;
		SetupBanner();
	}

	private void SetupBanner()
	{
		bannerLoader = this.BannerImage.GetComponent<StarSpriteBundleLoader>();
		string bundleName = "wevent";
		// The asset path picks the 2x or 1x banner folder by device and appends the event's banner
		// name.
		string iconName = "Assets/Exported/WeekendEventBanners/" + (gtHelpers.GetIs2xDevice() ? "2x/" : "1x/") + currentWkEvent.evt.banner + ".png";

		bannerLoader.SetImage(bundleName, currentWkEvent.evt.banner, iconName, delegate() {}	, true);
	}

	public void UpdateProgressBar(float value, int currentAmount, int numUnlockedPanels)
	{
		// Animation time scales with the number of panels unlocking in this step: going from 1 to
		// 3 unlocked multiplies the current slideAnimTime by 3, and the result carries into later
		// calls.
		progressSlider.slideAnimTime = progressSlider.slideAnimTime * (numUnlockedPanels - currentNumOfUnlockedTieredRewardPanels + 1);
		// This flag tells UpdateTieredProgress to do a final refresh when the animation stops.
		startedProgressSlider = true;
		progressSlider.SetSlider(value);
		this.currentPoints = currentAmount;
		currentNumOfUnlockedTieredRewardPanels = numUnlockedPanels;
	}

	public void SetProgressBar(float value, int currentAmount, int numUnlockedPanels)
	{
		// Sets the bar without animation. Marks below numUnlockedPanels are activated with force,
		// so their Activated event does not fire, and only the mark at numUnlockedPanels shows its
		// points. Example: with 2 unlocked, marks 0 and 1 are checked, mark 2 shows points and
		// mark 3 is hidden.
		progressSlider.value = Mathf.Clamp(value, 0f, 1f);
		currentNumOfUnlockedTieredRewardPanels = numUnlockedPanels;
		for (int i = 0; i < checkMarks.Length; i++)
		{
			if (i < numUnlockedPanels)
			{
				checkMarks[i].SetActiveState(true, true);
			}
			if (i == numUnlockedPanels)
			{
				checkMarks[i].pointsContainer.SetActive(true);
				checkMarks[i].SetCurrentPoints(currentAmount.ToString());
			}
			else
			{
				checkMarks[i].pointsContainer.SetActive(false);
			}
		}

		UpdateCollectButtons(true);
	}

	private void SetToOffer()
	{

		OfferMode.Invoke();
		currentMode = Mode.Offer;
		currentBodyText = OfferBodyText;
		currentTimerText = TimerExpirationTxt;
	}

	private void SetToTiered()
	{

		TieredMode.Invoke();
		currentMode = Mode.EventTiered;
		isTieredEvent = true;
		// Puts each mark used by a tier reward into its unactivated visuals and writes its goal; a
		// mark already activated ignores the reset.
		for (int i = 0; i < currentWkEvent.tierRewardItems.Length; i++)
		{
			checkMarks[i].SetActiveState(false, true);
			checkMarks[i].pointsContainer.SetActive(false);
			checkMarks[i].SetGoalPoints(currentWkEvent.tierRewardItems[i].goal);
		}

		currentBodyText = TieredText;
		currentTimerText = TimerExpirationTxt;
	}

	private void SetToEventNonTiered()
	{

		NonTieredMode.Invoke();
		currentMode = Mode.NonTiered;
		isTieredEvent = false;
		currentBodyText = NonTieredTxt;
		currentTimerText = nonTieredTimerTxt;
	}

	private void SetToEventNotStarted()
	{
		PreEventMode.Invoke();
		currentMode = Mode.NonStart;
		currentBodyText = PreEventText;
		currentTimerText = preEventTimerTxt;
	}

	private void SetupOfferItemList()
	{
		for (int i = 0; i < currentOffer.OfferItems.Length; i++)
		{
			CreateOfferItemCard(currentOffer.OfferItems[i], null);
		}
		for (int i = 0; i < currentOffer.currencyRewards.Length; i++)
		{
			CreateOfferItemCard(null, currentOffer.currencyRewards[i]);
		}
	}

	private void SetupWkEventItemList()
	{
		itemCards = new OfferCardController[currentWkEvent.tierRewardItems.Length];
		for (int i = 0; i < currentWkEvent.tierRewardItems.Length; i++)
		{
			OfferCardController tempCardView = CreateWkEventItemCard(currentWkEvent.tierRewardItems[i]);
			itemCards[i] = tempCardView;
			// A copy of i, so each card's handler raises its own index rather than the loop's
			// final value.
			int index = i;
			tempCardView.CollectClicked += () => 
			{
				Safe.FireAction(this.CollectTierRewardClicked, index);
				// After the handler runs, every button is refreshed with force.
				UpdateCollectButtons(true);
			};
		}
	}

	private void UpdateOfferTimers()
	{
		DateTime currentTime = gtHelpers.GetCurrentTimeDateTime();
		if (offerTabs != null)
		{
			for (int i = 0; i < offerTabs.Length; i++)
			{
				offerTabs[i].UpdateTimer(offers[i].expiration - currentTime);
			}
		}

		// The label text is rebuilt only when the remaining span changes.
		TimeSpan ts = currentOffer.expiration - currentTime;
		if (ts != currentExpirationTimeSpan)
		{
			currentExpirationTimeSpan = ts;
			if (currentExpirationTimeSpan > TimeSpan.Zero)
				currentTimerText.text = "ONLY <color=#" + expirationColor.ToHexStringRGBA() + ">" + gtHelpers.TimeSpanToFriendlyShort(currentExpirationTimeSpan).ToUpper() + "</color> LEFT!";
			else
				currentTimerText.text = "OFFER EXPIRED";
		}
	}

	private void UpdateEventTimers()
	{
		DateTime currentTime = gtHelpers.GetCurrentTimeDateTime();
		// Counts down to eventSave.startTime before the event starts, and to expiration after.
		TimeSpan ts = (currentWkEvent.hasNotStarted ? currentWkEvent.eventSave.startTime : currentWkEvent.expiration) - currentTime;
		if (ts != currentExpirationTimeSpan)
		{
			currentExpirationTimeSpan = ts;
			if (currentExpirationTimeSpan > TimeSpan.Zero)
			{
				if (currentWkEvent.hasNotStarted)
				{
					currentTimerText.text = "STARTS IN " + gtHelpers.TimeSpanToFriendlyShort(currentExpirationTimeSpan).ToUpper() + "!";
				}
				else if (isTieredEvent)
				{
					currentTimerText.text = "ONLY <color=#" + expirationColor.ToHexStringRGBA() + ">" + gtHelpers.TimeSpanToFriendlyShort(currentExpirationTimeSpan).ToUpper() + "</color> LEFT!";
				}
				else
				{
					currentTimerText.text = "EXPIRES IN " + gtHelpers.TimeSpanToFriendlyShort(currentExpirationTimeSpan).ToUpper() + "!";
				}
			}
			else
			{
				currentTimerText.text = "EVENT EXPIRED";
			}
		}
	}

	private void CreateOfferItemCard(ShopCardController.IconInfo icon, RewardCurrency currencyItem)
	{
		OfferCardController tempCardView = GameObject.Instantiate(OfferItemCardPrefab);
		tempCardView.transform.SetParent(OfferScrollContents.transform);
		OfferCardController controller = tempCardView.GetComponent<OfferCardController>();
		// A card shows either an icon, when no currency is given, or a currency type and amount.
		if (currencyItem == null)
		{
			StartCoroutine(LoadIcon(icon, controller));
		}
		else
		{
			controller.CurrencySelected.Invoke(currencyItem.currencyType);
			controller.currencyAmount.text = currencyItem.amount.ToString();
		}
	}

	private OfferCardController CreateWkEventItemCard(WkEventData.TieredRewardData reward)
	{
		OfferCardController tempCardView = GameObject.Instantiate(OfferItemCardPrefab);
		tempCardView.transform.SetParent(OfferScrollContents.transform);
		OfferCardController controller = tempCardView.GetComponent<OfferCardController>();

		// A reward with currency shows that currency; otherwise the reward's icon is loaded.
		if (reward.currency != null)
		{
			controller.CurrencySelected.Invoke(reward.currency.currencyType);
			controller.currencyAmount.text = reward.currency.amount.ToString();
		}
		else
		{
			StartCoroutine(LoadIcon(reward.icon, controller));
		}
		return controller;
	}

	private IEnumerator LoadIcon(ShopCardController.IconInfo iconInfo, OfferCardController cardController)
	{
		// Unload the old sprite
		UnloadIcon(cardController);

		// Load the new sprite
		Sprite newSprite = null;

		// See if the asset bundle exists
		if (StarAssetBundleManager.Instance.DoesAssetBundleExist(iconInfo.BundleName))
		{
			// Load the icon from the asset bundle
			yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(iconInfo.BundleName));
			if (StarAssetBundleManager.Instance.IsAssetBundleLoaded(iconInfo.BundleName))
			{
				newSprite = StarAssetBundleManager.Instance.LoadAssetFile<Sprite>(iconInfo.BundleName, iconInfo.BundleIconName);
			}

			// The bundle is unloaded once the sprite has been taken from it, whether or not the
			// load succeeded.
			StarAssetBundleManager.Instance.unloadAssetBundle(iconInfo.BundleName);
		}
		else
		{
			// Load the icon from the resources folder
			newSprite = Resources.Load<Sprite>(iconInfo.IconPath);
		}
		// Can't do anything until we have an actual sprite to load

		if (newSprite == null)
			yield break;

		// Reached only when a sprite was found; on failure the card keeps no sprite, because the
		// old one was unloaded first.
		cardController.sprite.enabled = true;
		cardController.sprite.sprite = newSprite;
	}

	private void UnloadIcon(OfferCardController cardController)
	{
		// Releases the texture and the sprite through Resources.UnloadAsset, then clears the
		// image.
		if (cardController.sprite.sprite != null)
		{
			// Unload the Texture
			Resources.UnloadAsset(cardController.sprite.sprite.texture);

			// Unload the sprite
			Resources.UnloadAsset(cardController.sprite.sprite);

			// Set the card image to null
			cardController.sprite.sprite = null;
		}
	}

	private void CheckForTieredGoalMarksUpdate()
	{
		// Each quarter of the slider belongs to one of four marks. The mark ending a reached
		// quarter is activated, and the next mark shows points scaled within its quarter. All
		// containers are hidden first, so at most one shows.
		checkMarks[3].pointsContainer.SetActive(false);
		checkMarks[2].pointsContainer.SetActive(false);
		checkMarks[1].pointsContainer.SetActive(false);
		checkMarks[0].pointsContainer.SetActive(false);

		// At a full slider the last mark activates and no points are shown.
		if (progressSlider.value >= 1f)
		{
			if (!checkMarks[3].hasBeenActivated)
			{
				checkMarks[3].SetActiveState(true, false);
				UpdateCollectButton(false, 3);
			}
			checkMarks[3].pointsContainer.SetActive(false);
		}
		else if (progressSlider.value >= 0.75f)
		{
			if (!checkMarks[2].hasBeenActivated)
			{
				checkMarks[2].SetActiveState(true, false);
				UpdateCollectButton(false, 2);
			}

			// Example: a value of 0.8 gives (0.8 - 0.75) * 4 = 0.2, so with a goal of 500, mark 3
			// shows 100.
			float percent = Mathf.Lerp(0f, 1f, (progressSlider.value - 0.75f) * 4);
			checkMarks[3].pointsContainer.SetActive(true);
			checkMarks[3].SetCurrentPoints(Mathf.FloorToInt(Mathf.Lerp(0f, currentWkEvent.tierRewardItems[3].goal, percent)).ToString());
		}
		else if (progressSlider.value >= 0.5f)
		{
			if (!checkMarks[1].hasBeenActivated)
			{
				checkMarks[1].SetActiveState(true, false);
				UpdateCollectButton(false, 1);
			}

			float percent = Mathf.Lerp(0f, 1f, (progressSlider.value - 0.5f) * 4);
			checkMarks[2].pointsContainer.SetActive(true);
			checkMarks[2].SetCurrentPoints(Mathf.FloorToInt(Mathf.Lerp(0f, currentWkEvent.tierRewardItems[2].goal, percent)).ToString());
		}
		else if (progressSlider.value >= 0.25)
		{
			if (!checkMarks[0].hasBeenActivated)
			{
				checkMarks[0].SetActiveState(true, false);
				UpdateCollectButton(false, 0);
			}

			float percent = Mathf.Lerp(0f, 1f, (progressSlider.value - 0.25f) * 4);
			checkMarks[1].pointsContainer.SetActive(true);
			checkMarks[1].SetCurrentPoints(Mathf.FloorToInt(Mathf.Lerp(0f, currentWkEvent.tierRewardItems[1].goal, percent)).ToString());
		}
		else
		{
			// Below 0.25 no mark activates, and mark 0 shows points rising from 0 toward its goal.
			float percent = Mathf.Lerp(0f, 1f, (progressSlider.value) * 4);
			checkMarks[0].pointsContainer.SetActive(true);
			checkMarks[0].SetCurrentPoints(Mathf.FloorToInt(Mathf.Lerp(0f, currentWkEvent.tierRewardItems[0].goal, percent)).ToString());
		}
	}


	/// <summary>
	/// Editor context-menu entries that only switch the mode visuals, without loading any data.
	/// </summary>
	[ContextMenu("Test Offer")]
	private void TestOffer()
	{
		SetToOffer();
	}
	[ContextMenu("Test Tiererd")]
	private void TestTiered()
	{
		SetToTiered();
	}
	[ContextMenu("Test Non Tiered")]
	private void TestNonTiered()
	{
		SetToEventNonTiered();
	}
	[ContextMenu("Test Has Not Started")]
	private void TestHasntStarted()
	{
		SetToEventNotStarted();
	}
}

/// <summary>
/// Plain data for one offer: currencyType "prem" switches the buy button to the premium display,
/// OfferItems become icon cards and currencyRewards become currency cards.
/// </summary>
public class OfferSalesData
{
	public string offerTitle;
	public int maxLvl;
	public DateTime expiration;
	public string description;
	public string currencyType;
	public string price;
	public string percentOff;

	public RewardCurrency[] currencyRewards;
	public ShopCardController.IconInfo[] OfferItems;

}

[Serializable]
public class WkEventCheckMark
{
	public GameObject[] activated;
	public GameObject[] unactivated;
	public Text pointsTxt;
	public GameObject pointsContainer;
	/// <summary>
	/// Set only by SetActiveState and never cleared in this class.
	/// </summary>
	public bool hasBeenActivated
	{
		get;
		set;
	}
	private int currentGoal = 0;
	private StringBuilder pointsString = new StringBuilder(13);
	private string currentPoints = "0";
	public UnityEvent Activated;
	/// <summary>
	/// Once a mark is activated, later calls return early, so it cannot be reset. Passing force
	/// skips the Activated event: SetProgressBar passes true, and the slider animation passes
	/// false.
	/// </summary>
	public void SetActiveState(bool isActive, bool force)
	{
		if (hasBeenActivated)
			return;

		if (isActive)
		{
			hasBeenActivated = true;
			if (!force)
				Activated.Invoke();
		}
		for (int i = 0; i < activated.Length; i++)
		{
			activated[i].SetActive(isActive);
		}
		for (int i = 0; i < unactivated.Length; i++)
		{
			unactivated[i].SetActive(!isActive);
		}
	}

	public void SetGoalPoints(int goal)
	{
		this.currentGoal = goal;
		// Appends to the builder, which gives "0/500" on a fresh mark with a goal of 500.
		pointsString.Append("0/" + goal.ToString());
		pointsTxt.text = pointsString.ToString();
	}

	public void SetCurrentPoints(string points)
	{
		if (currentGoal <= 0)
			return;

		// Swaps the leading point count. With "0/500" and currentPoints "0", setting "120" removes
		// 1 character and inserts the new count, giving "120/500". Marks without a positive goal
		// ignore updates.
		if (!string.IsNullOrEmpty(currentPoints))
		{
			pointsString.Remove(0, currentPoints.Length);
		}
		pointsString.Insert(0, points);
		currentPoints = points;
		pointsTxt.text = pointsString.ToString();
	}

}

public class RewardCurrency
{
	public string currencyType;
	public uint amount;

	public RewardCurrency(string currencyType, uint amount)
	{
		this.currencyType = currencyType;
		this.amount = amount;
	}

	/// <summary>
	/// Parses "type:amount", for example "cash:100" gives cash and 100; any other number of parts
	/// leaves currencyType null and amount 0.
	/// </summary>
	public RewardCurrency(string unsplitString)
	{
		string[] splitResult = unsplitString.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
		if (splitResult == null || splitResult.Length != 2)
			return;

		this.currencyType = splitResult[0];
		this.amount = uint.Parse(splitResult[1]);
	}
}
