using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using pellaNo.UI;
using pellaNo.Manager;

/// <summary>
/// One quest's card in the goals window: its name, and a highlight shown while it is the focused
/// quest. Cards are laid out top to bottom, each one placed at the running offset and moving it
/// down by its height.
/// </summary>
public class StarGoalsCard : gtUIObject
{
	public Text questNameText;
	public GameObject focusHighlight;
	public float cardHeight = 80.0f;

	private int m_Id;

	public void CreateCard(ActiveQuest quest, ref Vector2 offset)
	{
		m_Id = quest.idHash;
		if (questNameText != null && quest.linkedQuest != null)
		{
			questNameText.text = gtVariableTable.FillInString(quest.linkedQuest.localizedName);
		}

		RectTransform rt = GetComponent<RectTransform>();
		if (rt != null)
		{
			rt.anchoredPosition = offset;
		}
		offset.y -= cardHeight;
	}

	/// <summary>
	/// The quest's idHash.
	/// </summary>
	public int GetId()
	{
		return m_Id;
	}

	public void SetCardFocus(bool focus)
	{
		Safe.SetActive(focusHighlight, focus);
	}

	public float GetSize()
	{
		return cardHeight;
	}
}
