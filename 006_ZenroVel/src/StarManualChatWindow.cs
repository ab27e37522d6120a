/*
 * Lets code build a chat without chat nodes. Create makes a GameObject with this component,
 * assigns the prefab and initializes it; callers then fill Window and Option objects, link them
 * with SetNextWindow and start with SetCurrentWindow. Choosing a linked option swaps in its
 * window, while a null target closes the chat, and TestChatWindow builds a four-window sample this
 * way.
 */
using pellaNo;
using UnityEngine;

public class StarManualChatWindow : StarChatWindow
{
	/// <summary>
	/// Keeps Init to one run, since Create calls Start directly and Unity can call it again.
	/// </summary>
	private bool m_initialized = false;

	public static StarManualChatWindow Create(StarChatUIObject prefab, string name = "manual_chat_window",
		Transform parent = null)
	{
		GameObject window = new GameObject(name, new [] {typeof(StarManualChatWindow)});
		StarManualChatWindow smcw = window.GetComponent<StarManualChatWindow>();
		smcw.chatPrefab = prefab;
		smcw.Start();
		return smcw;
	}

	/// <summary>
	/// Hides StarChatWindow.Start, so neither base.Start nor manager registration runs for this
	/// class.
	/// </summary>
	public void Start()
	{
		if (!m_initialized)
		{
			Init();
			m_initialized = true;
		}
	}

	public void SetNextWindow(BaseChatWindow.Option option, BaseChatWindow.Window nextWindow)
	{
		// Replaces any callback already on the option.
		option.Callback = WindowOptionSelected;
		option.CallbackData = nextWindow;
	}

	private void WindowOptionSelected(gtEvent e)
	{
		// UserData holds the window stored by SetNextWindow; null closes the chat.
		var window = (Window)e.UserData;
		if (window == null)
		{
			Close();
			return;
		}
		SetCurrentWindow(window);
	}

	/// <summary>
	/// Loads chat_box from Resources. Window 1 leads to 2 or 3, window 2 has two pages and leads to
	/// 4, and every window has a Close option linked to null.
	/// </summary>
	public static void TestChatWindow()
	{
		var obj = (GameObject)Resources.Load("chat_box");
		var chatWindow = StarManualChatWindow.Create(obj.GetComponent<StarChatUIObject>());

		// Create Window data [strings]
		string window1Text1 = "This is window 1";
		string window2Text1 = "This is window 2, page 1";
		string window2Text2 = "This is window 2, page 2";
		string window3Text1 = "This is window 3";
		string window4Text1 = "This is window 4";

		string option1Text = "Go to window 2";
		string option2Text = "Go to window 3";
		string option3Text = "Go to window 4";
		string optionClose = "Close";

		// Create Window Data [Objects]
		Window window1 = new Window();
		Window window2 = new Window();
		Window window3 = new Window();
		Window window4 = new Window();

		Option option1 = new Option();
		Option option2 = new Option();
		Option option3 = new Option();
		Option optionYes = new Option();

		// Set up nodes
		window1.Pages.Add(window1Text1);

		window2.Pages.Add(window2Text1);
		window2.Pages.Add(window2Text2);

		window3.Pages.Add(window3Text1);

		window4.Pages.Add(window4Text1);

		window1.Options.Add(option1);
		window1.Options.Add(option2);
		window1.Options.Add(optionYes);

		window2.Options.Add(option3);
		window2.Options.Add(optionYes);

		window3.Options.Add(optionYes);

		window4.Options.Add(optionYes);

		option1.Text = option1Text;
		option2.Text = option2Text;
		option3.Text = option3Text;
		optionYes.Text = optionClose;

		chatWindow.SetNextWindow(option1, window2);
		chatWindow.SetNextWindow(option2, window3);
		chatWindow.SetNextWindow(option3, window4);
		chatWindow.SetNextWindow(optionYes, null);

		chatWindow.SetCurrentWindow(window1);

	}
}
