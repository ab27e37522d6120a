/*
 * Drives one row of a travel list: a top-level city row, or a neighborhood row nested under a city
 * row's holder. A caller links a neighborhood with SetParent and then fills the row with SetText,
 * SetImage, SetLocked and SetCost. SetLocked reads the text and icons that SetText and SetImage
 * chose, so those must run first. SetCost does nothing once the row is locked. Expand and Collapse
 * tween a city's children and every later list row by whole row heights and also resize the list's
 * RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using pellaNo.UI;

public class StarTravelListEntry : gtUIObject {
	/// <summary>
	/// For a city row, this is the holder's child count, refreshed by each child's SetParent call.
	/// </summary>
	[HideInInspector]
	public int numberOfChildren = 0;

	[HideInInspector]
	public System.Boolean isLocked = false;

	[HideInInspector]
	public StarTravelListEntry parent = null;

	/// <summary>
	/// The index of this neighborhood under its parent's holder, from 0; Expand places the child
	/// that many rows plus one below the city.
	/// </summary>
	[HideInInspector]
	public int childNumber = -1;
	[HideInInspector]
	public string locationName = string.Empty;

	/// <summary>
	/// Expand and Collapse read this both as a sibling index in travelListRectTransform and as a
	/// count of rows from the list's top.
	/// </summary>
	[HideInInspector]
	public int entryNumber = -1;
	[HideInInspector]
	public int cost = -1;

	public GameObject backgrounds;
	public GameObject currentBackground;
	public GameObject leftIcons;
	public GameObject currentLeftIcon;
	public GameObject rightIcons;
	public GameObject currentRightIcon;
	public GameObject cityText;
	public GameObject cityTextLocked;
	public GameObject neighborhoodText;
	public GameObject neighborhoodTextLocked;
	public GameObject currentText;
	public GameObject costObject;
	public UnityEngine.UI.Image costIcon;
	public UnityEngine.UI.Text costText;

	/// <summary>
	/// The container that neighborhood rows are parented to; Expand and Collapse move and show or
	/// hide its children.
	/// </summary>
	public GameObject holder;

	/// <summary>
	/// Set true when Expand or Collapse starts, and cleared only when the right-icon rotation tween
	/// calls back.
	/// </summary>
	public System.Boolean isTweening = false;

	[HideInInspector]
	public RectTransform travelListRectTransform;
	
	[HideInInspector]
	public System.Boolean isExpanded = false;

	[HideInInspector]
	public System.Boolean isPlayerCity = false;

	[HideInInspector]
	public StarTravelWindow window;

	public void SetIsPlayerCity(bool isCurrentCity) {
		isPlayerCity = isCurrentCity;
	}

	public void SetLocationName(string newName) {
		locationName = newName;
	}

	/// <summary>
	/// Picks the text object by whether a parent is already set, so SetParent must run before this.
	/// </summary>
	public void SetText(string displayName) {
		if(parent != null) {
			currentText = neighborhoodText;
			currentText.SetActive(true);
		}
		else {
			currentText = cityText;
			currentText.SetActive(true);
		}
		currentText.GetComponent<Text>().text = displayName;
	}

	/// <summary>
	/// If the parent has no holder, only the reference is stored and the hierarchy and child counts
	/// are left unchanged.
	/// </summary>
	public void SetParent(StarTravelListEntry newParent) {
		parent = newParent;
		if(parent.holder == null) {
			return;
		}
		transform.SetParent(parent.holder.transform);
		transform.localScale = new Vector2(1, 1);
		GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		gameObject.SetActive(false);
		// Example: adding a third neighborhood gives the holder three children, so the parent's
		// count becomes 3 and this childNumber becomes 2.
		parent.numberOfChildren = parent.holder.transform.childCount;
		childNumber = parent.holder.transform.childCount - 1;
	}

	public void SetCostValue(int value) {
		cost = value;
	}

	public bool OwnsCarForCity() {
		if(parent == null) {
			return false;
		}
		// Reads the table flag named "owns_car_" plus the parent city's locationName; only the
		// value 1 counts as owned.
		return gtVariableTable.GetValue("owns_car_" + parent.locationName) == 1;
	}

	public bool OwnsPlane() {
		return false;
	}

	/// <summary>
	/// The cost branches are tested in order, and the first match sets the label. A neighborhood
	/// whose parent is the player's city shows "Free" if a car is owned there, and otherwise its
	/// own cost. Under another city, a neighborhood with a car shows only parent.cost; without one
	/// it shows both costs added, so cost 20 and parent.cost 100 give "120".
	/// </summary>
	public void SetCost() {
		bool isCity = parent == null ? true : false;
		bool ownsPlane = OwnsPlane();
		bool ownsCarForCity = OwnsCarForCity();
		bool isPlayerCurrentCity = parent == null ? false : parent.isPlayerCity;
		if(isLocked == true) {
			return;
		}
		if(parent == null) {
				costObject.SetActive(false);
			return;
		}
		costObject.SetActive(true);

		costIcon.gameObject.SetActive(true);
		costText.gameObject.SetActive(true);
		if(currentRightIcon != null) {
			currentRightIcon.SetActive(false);
		}
		// This row's own player-city flag hides the price and shows the third right icon instead.
		if(isPlayerCity == true) {
			costIcon.gameObject.SetActive(false);
			costText.gameObject.SetActive(false);
			currentRightIcon = rightIcons.transform.GetChild(2).gameObject;
			currentRightIcon.SetActive(true);
		}
		else if(ownsPlane == true && ownsCarForCity == true) {
			costIcon.gameObject.SetActive(false);
			costText.text = "Free!";
		}
		else if(isPlayerCurrentCity == false && ownsPlane == true && ownsCarForCity == false) {
			costText.text = string.Empty + cost;
		}
		else if(isPlayerCurrentCity == false && ownsPlane == false && ownsCarForCity == false) {
			costText.text = string.Empty + (cost + parent.cost);
		}
		else if(isPlayerCurrentCity == false && ownsCarForCity == true) {
			costText.text = string.Empty + parent.cost;
		}
		else if(isPlayerCurrentCity == true && ownsCarForCity == true) {
			costIcon.gameObject.SetActive(false);
			costText.text = "Free";
		}
		else if(isPlayerCurrentCity == true && ownsCarForCity == false) {
			costText.text = string.Empty + cost;
		}

	}

	/// <summary>
	/// City rows show the first background and icons. Neighborhood rows hide the left icon group
	/// and clear both current icon references.
	/// </summary>
	public void SetImage() {
		if(parent != null) {
			leftIcons.SetActive(false);
			currentLeftIcon = null;
			currentRightIcon = null;
			currentBackground = backgrounds.transform.GetChild(1).gameObject; 
		}
		else {
			currentBackground = backgrounds.transform.GetChild(0).gameObject; 
			currentLeftIcon = leftIcons.transform.GetChild(0).gameObject;
				currentLeftIcon.SetActive(true);
			currentRightIcon = rightIcons.transform.GetChild(0).gameObject;
				currentRightIcon.SetActive(true);
		}
		currentBackground.SetActive(true);
	}

	/// <summary>
	/// An unlocked row is left as it is, so this never undoes a locked look.
	/// </summary>
	public void SetLocked(int levelReq, bool lockedOverride) {
		isLocked = levelReq > StarPlayerInfo.Instance.m_CurLevel || lockedOverride;
		if(isLocked == true && parent != null) {
			costIcon.gameObject.SetActive(false);
			currentText.gameObject.SetActive(false);
			GameObject newText = neighborhoodTextLocked;
			newText.GetComponent<Text>().text = currentText.GetComponent<Text>().text;
			currentText = newText;
			currentText.SetActive(true);
			costObject.SetActive(true);
			costText.gameObject.SetActive(true);
			costText.text = "Locked";
			// Each channel is 180/255, about 0.71, a light gray.
			costText.color = new Color(180.0f / 255.0f, 180.0f / 255.0f, 180.0f / 255.0f);
		}
		else if(isLocked == true && parent == null) {
			// Relies on SetImage having set both current icons for a city; the locked versions are
			// child 1 of each icon group.
			currentLeftIcon.SetActive(false);
			currentLeftIcon = leftIcons.transform.GetChild(1).gameObject;
			currentLeftIcon.SetActive(true);
			currentRightIcon.SetActive(false);
			currentRightIcon = rightIcons.transform.GetChild(1).gameObject; 
			currentRightIcon.SetActive(true);
			currentText.gameObject.SetActive(false);
			GameObject newText = cityTextLocked;
			newText.GetComponent<Text>().text = currentText.GetComponent<Text>().text;
			currentText = newText;
			currentText.SetActive(true);
		}
	}

	/// <summary>
	/// Only city rows expand, and the rotation tween's callback ends the tweening state.
	/// </summary>
	public void Expand() {
		if (parent != null) {
			return;
		}
		isExpanded = true;
		isTweening = true;
        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTravelMenuSwitch);
		gtTweener.AddTween(currentRightIcon.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, true, false).TweenZRotate(0).WithCallback(FinishExpand);
		for (int i = 0; i < holder.transform.childCount; ++i){
			GameObject child = holder.transform.GetChild(i).gameObject;
			child.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, child.GetComponent<RectTransform>().anchoredPosition.y);
			// Example: with rows 50 high, childNumber 0 slides to y -50 and childNumber 2 to y
			// -150 below the city.
			gtTweener.AddTween(child.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, false, true).TweenYRect(-1 * (child.GetComponent<StarTravelListEntry>().childNumber + 1) * GetComponent<RectTransform>().sizeDelta.y);
			child.SetActive(true);
		}
		// The list grows by one row height per child so that the moved rows remain inside it.
		travelListRectTransform.sizeDelta = new Vector2(travelListRectTransform.sizeDelta.x, travelListRectTransform.sizeDelta.y + (numberOfChildren * rectTransform.sizeDelta.y));
		int offset = numberOfChildren;
		for(int i = entryNumber + 1; i < travelListRectTransform.childCount; ++i) {
			GameObject child = travelListRectTransform.GetChild(i).gameObject;
			child.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, child.GetComponent<RectTransform>().anchoredPosition.y);
			// Later rows move down by this city's child count; with 3 children and rows 50 high,
			// entryNumber 5 moves to y -400.
			gtTweener.AddTween(child.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, false, true).TweenYRect(-1 * (child.GetComponent<StarTravelListEntry>().entryNumber + offset) * GetComponent<RectTransform>().sizeDelta.y);
		}
	}

	/// <summary>
	/// Each child slides back to y 0 behind the city row and is hidden when its own tween ends.
	/// </summary>
	public void Collapse() {
		if (parent != null) {
			return;
		}
		isExpanded = false;
		isTweening = true;
        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTravelMenuSwitch);
		gtTweener.AddTween(currentRightIcon.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, true, false).TweenZRotate(90).WithCallback(FinishCollapse);
		
		for (int i = 0; i < holder.transform.childCount; ++i){
			GameObject child = holder.transform.GetChild(i).gameObject;
			child.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, child.GetComponent<RectTransform>().anchoredPosition.y);
			gtTweener.AddTween(child.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, false, true).TweenYRect(0).WithCallback(ChildFinishCollapse, child);
		}
		travelListRectTransform.sizeDelta = new Vector2(travelListRectTransform.sizeDelta.x, travelListRectTransform.sizeDelta.y - (numberOfChildren * rectTransform.sizeDelta.y));
		// With a zero offset, each later row goes back to entryNumber rows down, e.g. entryNumber
		// 5 returns to y -250.
		int offset = 0;
		for(int i = entryNumber + 1; i < travelListRectTransform.childCount; ++i) {
			GameObject child = travelListRectTransform.GetChild(i).gameObject;
			child.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, child.GetComponent<RectTransform>().anchoredPosition.y);
			gtTweener.AddTween(child.GetComponent<gtImage>(), 200, gtTweener.EProgressStyle.EaseIn, false, true).TweenYRect(-1 * (child.GetComponent<StarTravelListEntry>().entryNumber + offset) * GetComponent<RectTransform>().sizeDelta.y);
		}
	}
	private void FinishExpand(gtEvent e) {
		isTweening = false;
	}
	private void FinishCollapse(gtEvent e) {
		isTweening = false;
	}
	private void ChildFinishCollapse(gtEvent e) {
		// The child GameObject comes back as the UserData that was passed when the tween was
		// added.
		GameObject child = (GameObject)e.UserData;
		child.SetActive(false);
	}
	protected override void Init() {
		base.Init();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
