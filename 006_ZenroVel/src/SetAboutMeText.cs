using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts the player's saved about-me into the field each time it is shown. An empty saved value
/// leaves the field's text unchanged.
/// </summary>
public class SetAboutMeText : MonoBehaviour
{

	/// <summary>
	/// When enabled, set the text in our reference inputField to that of
	/// our known aboutMe so that the user can see it smile
	/// </summary>
	void OnEnable () 
	{
		if (inputField != null && !string.IsNullOrEmpty(StarGameManager.Instance.m_Player.m_CurAboutMe))
		{
			inputField.text = StarGameManager.Instance.m_Player.m_CurAboutMe;
		}
	}

	public InputField inputField;
}
