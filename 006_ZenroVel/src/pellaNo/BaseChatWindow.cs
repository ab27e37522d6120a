using System.Collections.Generic;
using UnityEngine;
using pellaNo.Manager;
using pellaNo.Objects;

namespace pellaNo
{
	/// <summary>
	/// Base of the chat windows bound to a scene object. Its content is a Window: pages of text
	/// shown one after another, then options. A chat node from ChatDataManager is turned into a
	/// Window whose options hand the choice back to the manager, which moves the conversation on
	/// (or refuses an option the player can't afford). The object's name is its chat anchor and the
	/// loaded scene its location.
	/// </summary>
	public abstract class BaseChatWindow : gtBehaviour
	{
		public class Option
		{
			public string Text = string.Empty;
			public gtEventHandler.CallbackFunction Callback;
			public object CallbackData;
		}

		public class Window
		{
			public List<string> Pages = new List<string>();
			public List<Option> Options = new List<Option>();

			private int currentPage = 0;

			/// <summary>
			/// The page shown now; empty past the last page.
			/// </summary>
			public string GetCurrentPage()
			{
				if (currentPage < 0 || currentPage >= Pages.Count)
				{
					return string.Empty;
				}
				return Pages[currentPage];
			}

			/// <summary>
			/// True on the last page, and after it.
			/// </summary>
			public bool OnLastPage()
			{
				return currentPage >= Pages.Count - 1;
			}

			public void NextPage()
			{
				currentPage++;
			}

			public void Reset()
			{
				currentPage = 0;
			}
		}

		/// <summary>
		/// Hash of the loaded scene's name, matched against chat nodes' locations.
		/// </summary>
		public int LocationId { get; set; }

		/// <summary>
		/// Hash of this object's name, matched against chat nodes' anchors.
		/// </summary>
		public int AnchorId { get; set; }

		/// <summary>
		/// A node to show at the next refresh instead of looking one up.
		/// </summary>
		public ChatNodeData QueuedChatNode { get; set; }

		/// <summary>
		/// The node whose content is shown, or null.
		/// </summary>
		public ChatNodeData ActiveChatNode { get; set; }

		public Window CurrentWindow { get; set; }

		/// <summary>
		/// The entity that speaks in the active node.
		/// </summary>
		public string EntityName { get; protected set; }

		/// <summary>
		/// The canvas the chat window is made under; a child of this object.
		/// </summary>
		public GameObject ChatWindowCanvas { get; protected set; }

		public void Start()
		{
			LocationId = gtHelpers.Hash(Application.loadedLevelName);
			AnchorId = gtHelpers.Hash(gameObject.name);
		}

		/// <summary>
		/// Makes the chat window from the prefab under this object's chat canvas, and starts it so
		/// it can be used at once.
		/// </summary>
		protected StarChatUIObject CreateChatWindow(StarChatUIObject prefab)
		{
			if (ChatWindowCanvas == null)
			{
				ChatWindowCanvas = new GameObject(gameObject.name + "_chat_canvas", typeof(RectTransform), typeof(Canvas));
				ChatWindowCanvas.transform.SetParent(transform, false);
			}

			StarChatUIObject window = Instantiate(prefab);
			window.transform.SetParent(ChatWindowCanvas.transform, false);
			window.Start();
			return window;
		}

		/// <summary>
		/// Shows the node: its text becomes the pages and each of its options an option that hands
		/// the choice to ChatOptionSelected. A null node clears the content.
		/// </summary>
		public virtual void RefreshUI(ChatNodeData chatNode)
		{
			ActiveChatNode = chatNode;
			if (chatNode == null)
			{
				CurrentWindow = null;
				return;
			}

			EntityName = chatNode.entityName;

			Window window = new Window();
			window.Pages.AddRange(chatNode.text);
			for (int i = 0; i < chatNode.options.Count; i++)
			{
				Option option = new Option();
				option.Text = chatNode.options[i].text;
				option.Callback = ChatOptionSelected;
				option.CallbackData = chatNode.options[i];
				window.Options.Add(option);
			}

			SetCurrentWindow(window);

			if (chatNode.autoOpen)
			{
				AutoOpen();
			}
		}

		public virtual void SetCurrentWindow(Window window)
		{
			CurrentWindow = window;
			if (window != null)
			{
				window.Reset();
			}
		}

		/// <summary>
		/// An option of the active node was picked (its ChatOptionData is the event's user data).
		/// </summary>
		public virtual void ChatOptionSelected(gtEvent e)
		{
			ChatOptionData optionData = e != null ? e.UserData as ChatOptionData : null;
			if (optionData == null || !gtSingleton<ChatDataManager>.Exists())
			{
				return;
			}

			ChatNodeData nextChatNode;
			if (!gtSingleton<ChatDataManager>.Instance.ChatOptionSelected(optionData, out nextChatNode))
			{
				CannotAffordOption(optionData);
				return;
			}

			if (nextChatNode == null)
			{
				LastChatOptionSelected();
			}
			else
			{
				RefreshUI(nextChatNode);
			}
		}

		/// <summary>
		/// The player can't pay for the option picked; the conversation stays where it is.
		/// </summary>
		public virtual void CannotAffordOption(ChatOptionData optionData)
		{
		}

		/// <summary>
		/// The option picked ended the conversation.
		/// </summary>
		public virtual void LastChatOptionSelected()
		{
		}

		/// <summary>
		/// The node asks to be opened without a tap.
		/// </summary>
		public virtual void AutoOpen()
		{
		}
	}
}
