/*
 * A single row of the HUD contacts list. Callers fill its name, profession, fans and style labels,
 * pick which upper-right badge shows, and set the relationship meter from a crew definition.
 * Selection is shown by swapping paired selected and unselected background and info-bar images. A
 * click that does not end a drag is forwarded as a click touch event through the base gtUIObject's
 * Raise, with this row's GameObject as the source.
 */
using UnityEngine;
using UnityEngine.UI;


using pellaNo;
using pellaNo.UI;
using pellaNo.Manager;
using UnityEngine.EventSystems;

public class StarHudContactsListEntry : gtUIObject, IPointerClickHandler {
	
	// Public Variables
	
	public Image selectedBackground;
	public Image unselectedBackground;
	
	public Image selectedInfoBar;
	public Image unselectedInfoBar;
	
	public Image center;
	
	public gtUIText nameText;
	
	public gtUIText professionText;
	public gtUIText fansText;
	
	public gtUIText styleText;
	
	public GameObject professionalIcon;
	public GameObject romanticIcon;
	
	public GameObject relationshipMeter;
	public GameObject relationshipMeterBG;
	public GameObject maximumMeter;
	
	public GameObject upperRightIcons;
	
	public Text relationshipText;
	public Button callButton;

	public int contactListNumber = -1;
	public int entryNumber = 0;
	public int unavailableSeconds = 0;
	
	
	public string npcKey = "";

	// Member Variables
	
	private float baseValue;

    /// <summary>
    /// Each image pair must end with exactly one member active; SetUnselected is the mirror image
    /// of this method.
    /// </summary>
    public void SetSelected()
    {
        selectedBackground.gameObject.SetActive(true);
        unselectedBackground.gameObject.SetActive(false);

        selectedInfoBar.gameObject.SetActive(true);
        unselectedInfoBar.gameObject.SetActive(false);
    }

    public void SetUnselected()
    {
        selectedBackground.gameObject.SetActive(false);
        unselectedBackground.gameObject.SetActive(true);

        selectedInfoBar.gameObject.SetActive(false);
        unselectedInfoBar.gameObject.SetActive(true);
    }

    public void SetName(string newNameText)
    {
        nameText.text.text = newNameText;
    }

    public void SetProfession(string newProfessionText)
    {
        professionText.text.text = newProfessionText;
    }

    public void SetFans(string newFansText)
    {
        fansText.text.text = newFansText;
    }

    /// <summary>
    /// Unlike the other setters, this takes a number and formats it with
    /// StarUtilities.FormatNumber.
    /// </summary>
    public void SetStyle(int style)
    {
		styleText.text.text = StarUtilities.FormatNumber(style);
    }

    /// <summary>
    /// Activates only the child whose position equals index and hides the rest, so an index outside
    /// 0..childCount-1, such as -1, hides every icon.
    /// </summary>
    public void SetUpperRightIcon(int index)
    {
        for (int i = 0; i < upperRightIcons.transform.childCount; ++i)
        {
            if (index == i)
            {
                upperRightIcons.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                upperRightIcons.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each step of the five-step meter spans 5 relationship points: val = value/5 + 1, capped at
    /// 5, and the bar shows progress within the current step. For 12, val is 3, the fill is 2/5 =
    /// 0.4 and the label is "3/5". Any value of 20 or more gives val 5, a full bar and "MAX!".
    /// </summary>
    public void SetRelationshipValue(StarContactManager.CrewDefinition crew)
    {
		int rlValue = crew.relationshipValue;
		int val = (rlValue / 5) + 1;
		
		if (val > 5) {
			val = 5;
		}
		
		float fillAmount = 0;
		if (val == 5) {
			fillAmount = 1;
		}
		else
		{
			fillAmount = (rlValue % 5) / 5.0f;
		}

		if (val == 5) {
			relationshipText.text = "MAX!";
		}
		else
		{
			relationshipText.text = val + "/5";
		}
		
		relationshipMeter.GetComponent<Image>().fillAmount = fillAmount;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A release that ends a drag, such as scrolling the list, raises nothing. The event
        // carries no position, only this GameObject as its source.
        if (!eventData.dragging)
        {
            gtTouchEvent e = new gtTouchEvent(ETouchEvent_Type.Click, Vector3.zero, this.gameObject);
            Raise(e);
        }
    }

    /// <summary>
    /// Each gtUIText is optional and is started explicitly here. The meter's initial width is also
    /// recorded in baseValue.
    /// </summary>
    protected override void Init()
	{
		base.Init ();
		
		if (nameText)
		{
			nameText.Start();
		}
		
		if (professionText)
		{
			professionText.Start();
		}
		
		if (fansText)
		{
			fansText.Start();
		}
		
		if (styleText)
		{
			styleText.Start();
		}
		
		if (relationshipMeter) {
			baseValue = relationshipMeter.GetComponent<RectTransform>().sizeDelta.x;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

    }
}
