using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// List entry for one public chat room in the HUD's quick chat menu. Tapping it closes the menu
/// and loads the room's scene as a quick chat, so TransitionSceneLoader records the current
/// location as the place to return to.
/// </summary>
public class MainMenuQuickChatScrollItem : StarScrollListUIEntry
{
	public Image icon;
	public Text roomNameText;

	private Data entryData = null;

	public class Data
	{
		public Sprite iconSprite;
		public string chatRoomName;
		public string chatSceneName;
		public string iconPath;
		public HudManagerView hudManager;

		/// <summary>
		/// With no iconSprite the icon is loaded from iconPath.
		/// </summary>
		public Data(Sprite iconSprite, string chatRoomName, string chatSceneName, string iconPath, HudManagerView hudManager)
		{
			this.iconSprite = iconSprite;
			this.chatRoomName = chatRoomName;
			this.chatSceneName = chatSceneName;
			this.iconPath = iconPath;
			this.hudManager = hudManager;
		}
	}

	public override void SetData(object data)
	{
		entryData = data as Data;
		if (entryData == null)
			return;

		Safe.SetText(roomNameText, entryData.chatRoomName);
		if (icon != null)
		{
			Sprite sprite = entryData.iconSprite;
			if (sprite == null && !string.IsNullOrEmpty(entryData.iconPath))
			{
				sprite = Resources.Load<Sprite>(entryData.iconPath);
			}
			icon.sprite = sprite;
		}
	}

	public void OnClicked()
	{
		if (entryData == null || string.IsNullOrEmpty(entryData.chatSceneName))
			return;

		if (entryData.hudManager != null)
		{
			entryData.hudManager.CloseQuickchatMenu();
		}

		StarChatManager.Instance.justUsedQuickChatToEnterChatRoom = true;
		ScriptManager.Instance.SetLastPriority();
		TransitionSceneLoader.LoadScene(entryData.chatSceneName);
	}
}
