/// <summary>
/// The chat log view; it has no members of its own.
/// </summary>
public interface IHudChatLogView
{
}

/// <summary>
/// The chat panel view; emote items hide its emotes popup after a pick.
/// </summary>
public interface IHudChatPanelView
{
	void ShowEmotesPopup(bool b);
}

/// <summary>
/// The chat toggle view; it has no members of its own.
/// </summary>
public interface IHudChatToggleView
{
}
