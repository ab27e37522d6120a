using UnityEngine;

/// <summary>
/// One row of a navigation button's location menu: the option object shown, with its colour type,
/// bonus, cost value and required level.
/// </summary>
public class ChatOption
{
	/// <summary>
	/// Values index StarNavBtnOptions.chatOptionColours (2 blue, 1 green, 3 red, 8 grey, 13
	/// cobalt); cobalt rows get no colour overlay.
	/// </summary>
	public enum ChatOptionType
	{
		kChatOption_DoorGreen = 1,
		kChatOption_DoorBlue = 2,
		kChatOption_DoorRed = 3,
		kChatOption_Locked = 8,
		kChatOption_Cobalt = 13,
	}

	public enum ChatOptionBouns
	{
		kChatBonus_None = 0,
	}

	public StarNavLocationOption option;
	public ChatOptionType type = ChatOptionType.kChatOption_Cobalt;
	public int value;
	public int level;

	/// <summary>
	/// Shows the lock icon and the level text; a locked row no longer answers clicks.
	/// </summary>
	public void Lock()
	{
		if (option == null)
		{
			return;
		}

		if (option.lockIcon != null)
		{
			option.lockIcon.gameObject.SetActive(true);
		}

		if (option.lockText != null)
		{
			option.lockText.gameObject.SetActive(true);
		}

		if (option.button != null)
		{
			option.button.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Removes the row's object, before the menu is rebuilt.
	/// </summary>
	public void Cleanup()
	{
		if (option != null)
		{
			Object.Destroy(option.gameObject);
			option = null;
		}
	}
}
