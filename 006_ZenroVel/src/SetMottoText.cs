/*
 * Copies the player's current motto into the assigned input field each time the object is enabled,
 * unless the motto is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetMottoText : MonoBehaviour
{


	/// <summary>
	/// Enable this.
	/// </summary>
	void OnEnable () 
	{
		if (inputField != null && !string.IsNullOrEmpty(StarGameManager.Instance.m_Player.m_CurMotto))
		{
			inputField.text = StarGameManager.Instance.m_Player.m_CurMotto;
		}
	}

	public InputField inputField;
}
