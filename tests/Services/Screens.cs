using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Services
{
    /// <summary>
    /// What the service tests share: objects made as a scene or prefab holds them, the wait for a
    /// scene the game loads, the settings screen, and the game's own restart.
    /// </summary>
    static class Screens
    {
        public static GameObject Child(GameObject parent, string name, params Type[] components)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            if (parent != null)
                go.transform.SetParent(parent.transform);
            foreach (Type t in components)
                go.AddComponent(t);
            return go;
        }

        public static T Make<T>(GameObject parent, string name) where T : Component
        {
            return Child(parent, name, typeof(T)).GetComponent<T>();
        }

        /// <summary>An inspector field that the class keeps private ([SerializeField]), set as the scene's serializer sets it.</summary>
        public static void SetField(object component, string field, object value)
        {
            component.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(component, value);
        }

        /// <summary>Does what opens a scene and runs frames until the game has loaded it.</summary>
        public static void Load(StartedProgram program, string sceneName, Action open)
        {
            bool loaded = false;
            UnityEngine.Events.UnityAction<Scene, LoadSceneMode> seen = (scene, mode) => loaded |= scene.name == sceneName;
            SceneManager.sceneLoaded += seen;
            try
            {
                open();
                Assert.True(program.RunUntil(() => loaded), sceneName + " was not loaded");
            }
            finally
            {
                SceneManager.sceneLoaded -= seen;
            }
        }

        public static void Frames(StartedProgram program, int count)
        {
            int frames = 0;
            program.RunUntil(() => frames++ >= count);
        }

        /// <summary>
        /// The settings screen ("Settings", loaded additively when the HUD raises OpenMenu) as the
        /// scene holds it, and the games-service button prefab it adds.
        /// </summary>
        public static TelrotecOptionsMenu OpenSettings(StartedProgram program)
        {
            if (Resources.Load("XPlatform/GPGSButton") == null)
            {
                GameObject prefabs = new GameObject("Prefabs");
                prefabs.SetActive(false);
                UnityEngine.Object.DontDestroyOnLoad(prefabs);
                GameObject button = Child(prefabs, "GPGSButton", typeof(Button));
                Child(button, "BeforeSignIn");
                Child(button, "SignedIn");
                Resources.SetPrefab("XPlatform/GPGSButton", button);
            }
            Load(program, "Settings", () => pellaNo.Manager.gtGameManager.instance.Raise(new pellaNo.gtEvent(TelrotecOptionsMenu.Event.OpenMenu)));

            GameObject go = Child(Child(null, "SettingsCanvas"), "OptionsMenu");
            go.SetActive(false);
            TelrotecOptionsMenu menu = go.AddComponent<TelrotecOptionsMenu>();
            Child(go, "btn_close", typeof(Button)).GetComponent<Button>().onClick.AddListener(menu.OnExitOptionsMenuClicked);
            GameObject buttons = Child(go, "buttons");
            Child(buttons, "btn_About", typeof(Button));
            Child(buttons, "Zenmetor Forum", typeof(Button));
            Child(buttons, "Credits", typeof(Button));
            GameObject about = Child(go, "About");
            Child(Child(about, "popup"), "btn_close", typeof(Button));
            Child(Child(go, "rightside"), "btn_Facebook", typeof(Button));
            menu.buildText = Make<Text>(go, "Build");
            menu.aboutText = Make<Text>(about, "Text");
            menu.starIdText = Make<Text>(go, "StarId");
            menu.soundOn = Child(go, "SoundOn");
            menu.soundOff = Child(go, "SoundOff");
            menu.chatFilterOn = Child(go, "ChatFilterOn");
            menu.chatFilterOff = Child(go, "ChatFilterOff");
            menu.notificationsOn = Child(go, "NotificationsOn");
            menu.notificationsOff = Child(go, "NotificationsOff");
            menu.creditsPopup = Child(go, "CreditsPopup");
            go.SetActive(true);
            Assert.True(program.RunUntil(() => menu.starIdText.text == NetworkUserProxy.Instance.ZenmetorId));
            return menu;
        }

        /// <summary>
        /// The rap share dialog as its prefab holds it (title and info texts), set on the game
        /// manager's StarSocialUtil, and the lyric image prefab it renders, under an inactive holder.
        /// </summary>
        public static GameObject ShareDialog()
        {
            GameObject prefabs = Child(null, "Prefabs");
            prefabs.SetActive(false);
            Resources.SetPrefab("Prefabs/Lyric Sharing/ShareLyrics_Standard", Child(prefabs, "ShareLyrics_Standard", typeof(RapLyricsToSavedImageController)));
            StarShareRapDialogController dialog = Make<StarShareRapDialogController>(prefabs, "ShareRapDialog");
            SetField(dialog, "shareRapTitle", Make<Text>(dialog.gameObject, "Title"));
            SetField(dialog, "shareRapInfo", Make<Text>(dialog.gameObject, "Info"));
            SetField(StarGameManager.Instance.GetComponent<StarSocialUtil>(), "shareLyricsDialogPrefab", dialog.gameObject);
            return prefabs;
        }

        public static void RemoveShareDialog(GameObject prefabs)
        {
            Resources.SetPrefab("Prefabs/Lyric Sharing/ShareLyrics_Standard", null);
            SetField(StarGameManager.Instance.GetComponent<StarSocialUtil>(), "shareLyricsDialogPrefab", null);
            UnityEngine.Object.Destroy(prefabs);
        }

        /// <summary>The close button; the screen goes with its scene.</summary>
        public static void CloseSettings(StartedProgram program, TelrotecOptionsMenu menu)
        {
            menu.transform.Find("btn_close").GetComponent<Button>().onClick.Invoke();
            Assert.True(program.RunUntil(() => !TelrotecOptionsMenu.Exists));
        }

        /// <summary>
        /// The game saves (as its save timer does), then restarts itself, back to its first scene with
        /// everything read again from the saves.
        /// </summary>
        public static void SaveAndRestart(StartedProgram program)
        {
            StarGameManager.Instance.DemandSave();
            Frames(program, 3);
            StarGameManager before = StarGameManager.Instance;
            StarGameManager.Instance.Restart();
            Assert.True(program.RunUntil(() => StarGameManager.Instance != before && !StarGameManager.Instance.IsLoading
                && Application.loadedLevelName != "loadscene" && Application.loadedLevelName != "TransitionScene"));
        }
    }
}
