/*
 * Shows a tip box whose text follows StarPlayerInfo.m_TipBarText, which Update polls every frame.
 * A new non-empty text opens the box through TurnOnTip and ToggleTip, and an empty one closes the
 * box and clears m_RawString. The static enableTip and disableTip pass the first quest event
 * parameter, or an empty string, to SetHintText.
 */
using UnityEngine;

using pellaNo.Manager;
using pellaNo.UI;

public class StarTipBar : MonoBehaviour {
	public string m_RawString = string.Empty;
	public bool m_Tip_Enabled = true;
	private const int TweenDuration = 350;
	public gtUIObject tip_box = null;
	public gtUIText tip_text;
	private bool m_tabopen = false;
	// Use this for initialization
	void Start () {
		tip_box.Start();
		tip_text.Start();
	}
	
	// Update is called once per frame
	void Update () {
		// Comparing with m_RawString makes each new text trigger TurnOnTip once rather than on
		// every frame.
		if(StarPlayerInfo.Instance.m_TipBarText != string.Empty && StarPlayerInfo.Instance.m_TipBarText != m_RawString)
		{
            tip_box.gameObject.SetActive(true);
			TurnOnTip(StarPlayerInfo.Instance.m_TipBarText);
		}
		if(StarPlayerInfo.Instance.m_TipBarText == string.Empty && tip_box.gameObject.activeSelf == true)
		{
			tip_box.gameObject.SetActive(false);
			TurnOffTip ();
			m_RawString = string.Empty;
		} 

	}
	public void TurnOnTip(string p_Tip)
	{
        m_Tip_Enabled = true;
		tip_text.text.text = gtVariableTable.FillInString(m_RawString);
        m_RawString = p_Tip;
        m_tabopen = false;
		ToggleTip();

	}
    public void TurnOffTip()
    {
        m_Tip_Enabled = false;
    }
	public void ToggleTip ()
	{

		tip_text.text.text = gtVariableTable.FillInString(m_RawString);
		// The box and the text are sized from the text's preferred width; a width of 200 gives a
		// box 273 wide and a text 237 wide, with the text taking the box's height.
		tip_box.GetComponent<RectTransform>().sizeDelta = new Vector2(tip_text.gameObject.GetComponent<UnityEngine.UI.Text>().preferredWidth + 73, tip_box.GetComponent<RectTransform>().sizeDelta.y);
		tip_text.GetComponent<RectTransform>().sizeDelta = new Vector2(tip_text.gameObject.GetComponent<UnityEngine.UI.Text>().preferredWidth + 37, tip_box.GetComponent<RectTransform>().sizeDelta.y);

	}
	public static void enableTip(pellaNo.Manager.QuestEventData eventData = null)
	{
		StarPlayerInfo.Instance.SetHintText(eventData.eventParams[0]);
	}
	public static void disableTip(pellaNo.Manager.QuestEventData eventData = null)
	{
		StarPlayerInfo.Instance.SetHintText(string.Empty);
	}
}
