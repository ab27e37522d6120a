/*
 * Switches a quest header between four skin objects so that only the one matching a QuestSkinType
 * is visible. It forwards header text to a serialized string event and turns an arrow image to one
 * of two set angles. The context menu entries let the skin switch be run from the editor.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class HudQuestHeaderView : MonoBehaviour
{
	[Serializable]
	public class HeaderSkinTypes
	{
		public GameObject Current;
		public GameObject Normal;
		public GameObject Mission;
		public GameObject Weekend;

		/// <summary>
		/// Deactivates all four skins, though not in the order they are declared. A null entry
		/// throws and stops the remaining skins from being hidden.
		/// </summary>
		public void HideAll()
		{
			Current.SetActive(false);
			Normal.SetActive(false);
			Weekend.SetActive(false);
			Mission.SetActive(false);
		}
	}

	public HeaderSkinTypes skins;

	public Image arrow;

	public float upRotation;
	public float downRotation;

	public HudCurrencyView.StringEvent OnSetHeaderText;

	public Color current = Color.black;
	public Color normal = Color.white;

	public void SetHeaderSkinType(QuestSkinType skinType)
	{
		// Everything is hidden before the switch runs. A value outside the four cases therefore
		// leaves every skin hidden before the exception is thrown.
		skins.HideAll();

		switch (skinType)
		{
			case QuestSkinType.Current:
				skins.Current.SetActive(true);
				break;
			case QuestSkinType.Normal:
				skins.Normal.SetActive(true);
				break;
			case QuestSkinType.Mission:
				skins.Mission.SetActive(true);
				break;
			case QuestSkinType.Weekend:
				skins.Weekend.SetActive(true);
				break;
			default:
				throw new ArgumentOutOfRangeException("skinType", skinType, null);
		}
	}

	public void SetHeaderText( string headerTxt )
	{
		OnSetHeaderText.Invoke( headerTxt );
	}

	public void FlipArrowUp()
	{
		// Sets an absolute Z rotation that replaces any earlier rotation instead of adding to it.
		arrow.transform.localRotation = Quaternion.Euler(0f, 0f, upRotation);
    }

	public void FlipArrowDown()
	{
		arrow.transform.localRotation = Quaternion.Euler(0f, 0f, downRotation);
    }

	[ContextMenu ("Set Header To Current")]
	void SetHeaderToCurrent()
	{
		SetHeaderSkinType( QuestSkinType.Current );
	}

	[ContextMenu ("Set Header To Normal")]
	void SetHeaderToNormal()
	{
		SetHeaderSkinType( QuestSkinType.Normal );
	}

	[ContextMenu ("Set Header To Mission")]
	void SetHeaderToMission()
	{
		SetHeaderSkinType( QuestSkinType.Mission );
	}

	[ContextMenu ("Set Header To Weekend")]
	void SetHeaderToWeekend()
	{
		SetHeaderSkinType( QuestSkinType.Weekend );
	}
}
