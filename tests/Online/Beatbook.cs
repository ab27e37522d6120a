/*
 * Builds the objects of the game's "BeatBook" scene in code each time Unity loads a scene of that
 * name, and gives tests a way to open and close the Beatbook as the player would. Hook must run
 * first: it registers the prefabs the Beatbook loads by path and subscribes Make to sceneLoaded.
 * Make builds the root inactive, wires each tab's page into the manager, then activates the root.
 * Open and Close call the game's own methods, then run frames until BeatBookManager.Instance shows
 * the expected tab or becomes null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Online
{
    /// <summary>
    /// The "BeatBook" scene (loaded additively when the Beatbook opens), made as the scene holds it:
    /// the manager with its Canvas (where dialogs over it go) and its tab pages and their lists (the
    /// inbox's entries with their texts and button).
    /// </summary>
    public static class Beatbook
    {
        /// <summary>
        /// Guards Hook so the prefabs are registered and the sceneLoaded handler is added only once
        /// per process; a second handler would run Make twice and build two BeatBook roots.
        /// </summary>
        static bool hooked;

        public static void Hook()
        {
            if (hooked)
                return;
            hooked = true;
            // Registers these objects under the paths the Beatbook loads its feed entries, song
            // entries and play-song overlay from.
            Resources.SetPrefab("ui/unsortedPrefabs/Beatbook/BeatbookFeedScrollItem", Scenes.Prefab<BeatBookFeedScrollItem>("BeatbookFeedScrollItem").gameObject);
            Resources.SetPrefab("ui/UnsortedPrefabs/Beatbook/BeatbookSongScrollItem", Scenes.Prefab<BeatBookSongScrollItem>("BeatbookSongScrollItem").gameObject);
            Resources.SetPrefab("ui/UnsortedPrefabs/Beatbook/MyFeedPage_PlaySong", RealRapsScene.PlaySongOverlay());
            // The handler sees every scene load, additive or not, but builds only when the loaded
            // scene is BeatBook.
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name == "BeatBook")
                    Make();
            };
        }

        /// <summary>Opens the Beatbook on a tab as the game's buttons do, and runs frames until it shows it.</summary>
        public static void Open(StartedProgram program, string tab)
        {
            // Goes through the StarSocialUtil on the game manager's object, the route the game's
            // buttons take.
            StarGameManager.Instance.GetComponent<StarSocialUtil>().OpenBeatbook(tab, null, false);
            // Instance is checked before IsCurrentTab because the manager exists only after the
            // scene has loaded and Make has run.
            if (!program.RunUntil(() => BeatBookManager.Instance != null && BeatBookManager.Instance.IsCurrentTab(tab)))
                throw new System.TimeoutException("the Beatbook did not open on " + tab);
        }

        /// <summary>Closes the Beatbook (its close button) when it is open.</summary>
        public static void Close(StartedProgram program)
        {
            // Not open: returns at once, so tests can call Close before a step whether or not an
            // earlier test left the Beatbook open.
            if (BeatBookManager.Instance == null)
                return;
            BeatBookManager.Instance.CloseBeatbook();
            // Done only when Instance is null again, that is, once the manager is gone.
            if (!program.RunUntil(() => BeatBookManager.Instance == null))
                throw new System.TimeoutException("the Beatbook did not close");
        }

        static void Make()
        {
            // The root stays inactive until the end of Make, so the components added here do not
            // run Awake or OnEnable before their fields are set.
            GameObject root = new GameObject("BeatBook", typeof(RectTransform));
            root.SetActive(false);
            BeatBookManager manager = root.AddComponent<BeatBookManager>();
            Scenes.Add<Canvas>(root, "Canvas");

            GameObject messagesTab = Scenes.Child(root, "MessagesTab");
            // Every tab starts inactive; which one shows is left to the manager.
            messagesTab.SetActive(false);
            BeatbookMessagesPage messages = messagesTab.AddComponent<BeatbookMessagesPage>();
            messages.manager = manager;
            messages.messagePlayersScrollList = List<PrivateMessagePlayersScrollItem>(messagesTab, "MessagePlayers");
            manager.messagesTab = messagesTab;
            // The page goes in through Scenes.Set by field name, while the tab object is assigned
            // directly.
            Scenes.Set(manager, "messagesPage", messages);

            GameObject inboxTab = Scenes.Child(root, "InboxTab");
            inboxTab.SetActive(false);
            BeatbookInboxPage inbox = inboxTab.AddComponent<BeatbookInboxPage>();
            inbox.manager = manager;
            inbox.scrollList = List<StarHudInboxMessageListEntry>(inboxTab, "Inbox");
            // The inbox's content and the scroll rect's content are the same RectTransform.
            inbox.inboxScrollListContent = inbox.scrollList.scrollRect.content;
            // The cast holds because List<T> made the prefab from a StarHudInboxMessageListEntry;
            // the header, body and one-button group are added to the prefab, so every entry the
            // list creates from it has them.
            StarHudInboxMessageListEntry entry = (StarHudInboxMessageListEntry)inbox.scrollList.prefab;
            entry.headerText = Scenes.Add<Text>(entry.gameObject, "Header");
            entry.bodyText = Scenes.Add<Text>(entry.gameObject, "Body");
            StarHudInboxMessageButtonGroup buttons = Scenes.Add<StarHudInboxMessageButtonGroup>(entry.gameObject, "OneButton");
            buttons.buttons.Add(Scenes.Add<Button>(buttons.gameObject, "Button"));
            // buttons[0] is the button added just above, as long as the group's list started
            // empty; its Text child holds the label.
            Scenes.Add<Text>(buttons.buttons[0].gameObject, "Text");
            entry.buttonGroups.Add(buttons);
            manager.inboxTab = inboxTab;
            Scenes.Set(manager, "inboxPage", inbox);

            GameObject feedTab = Scenes.Child(root, "FeedTab");
            feedTab.SetActive(false);
            BeatbookFeed feed = feedTab.AddComponent<BeatbookFeed>();
            feed.scrollList = DynList(feedTab, "FeedList");
            feed.leftButtons = Scenes.Child(feedTab, "LeftButtons").AddComponent<RadioButtonGroup>();
            // Three radio buttons, each carrying its id and a link back to the group, in this
            // order.
            feed.leftButtons.buttons = new[] { Radio(feed.leftButtons, "liked"), Radio(feed.leftButtons, "recent"), Radio(feed.leftButtons, "telrotec") };
            Scenes.Add<BeatbookFeedTopPanel>(feedTab, "TopPanel");
            manager.beatbookTab = feedTab;
            Scenes.Set(manager, "feedPage", feed);

            GameObject profileTab = Scenes.Child(root, "MyChannelTab");
            profileTab.SetActive(false);
            BeatbookMyChannelPage profile = profileTab.AddComponent<BeatbookMyChannelPage>();
            profile.manager = manager;
            profile.scrollList = DynList(profileTab, "SongList");
            profile.name = Scenes.Add<Text>(profileTab, "Name");
            profileTab.AddComponent<BeatbookMyChannelPage_Songs>().beatbookMyChannelPage = profile;
            manager.myChannelTab = profileTab;
            Scenes.Set(manager, "myChannelPage", profile);

            // Activating the root runs the Awake of every component at once, with all fields
            // already wired.
            root.SetActive(true);
        }

        static RadioButton Radio(RadioButtonGroup group, string id)
        {
            RadioButton button = Scenes.Add<RadioButton>(group.gameObject, id);
            button.buttonId = id;
            button.group = group;
            return button;
        }

        /// <summary>A list that places its entries itself, its content holding the padding entry.</summary>
        static DynScrollList DynList(GameObject parent, string name)
        {
            // Same shape as List<T>, plus a "Padding" child under the content and a DynScrollList
            // in place of StarScrollListUI.
            GameObject go = Scenes.Child(parent, name);
            ScrollRect scroll = go.AddComponent<ScrollRect>();
            scroll.content = Scenes.Child(go, "Content").GetComponent<RectTransform>();
            Scenes.Child(scroll.content.gameObject, "Padding");
            DynScrollList list = go.AddComponent<DynScrollList>();
            list.scrollRect = scroll;
            list.content = scroll.content;
            return list;
        }

        /// <summary>A scroll list of entries of type T (its prefab kept inactive).</summary>
        public static StarScrollListUI List<T>(GameObject parent, string name) where T : StarScrollListUIEntry
        {
            // The prefab's name is the list's name plus "Entry": "Inbox" gives "InboxEntry" and
            // "MessagePlayers" gives "MessagePlayersEntry".
            GameObject go = Scenes.Child(parent, name);
            ScrollRect scroll = go.AddComponent<ScrollRect>();
            scroll.content = Scenes.Child(go, "Content").GetComponent<RectTransform>();
            StarScrollListUI list = go.AddComponent<StarScrollListUI>();
            list.scrollRect = scroll;
            list.prefab = Scenes.Prefab<T>(name + "Entry");
            return list;
        }
    }
}
