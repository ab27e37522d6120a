// The objects of the first scene, "loadscene", as the scene holds them: the persistent game manager
// (StarGameManager and the components the code finds on it, with its prefab references) and the load
// screen (StarProjectLoadScene with its texts and FirstScene); and the one object of the scene the
// game passes through between scenes, "TransitionScene" (TransitionSceneLoader). Prefabs are objects
// kept under an inactive, persistent holder: they never wake, and their copies (Instantiate) do.
using System;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ZenroVelHost
{
    public static class LoadScene
    {
        public const string Name = "loadscene";
        public const string TransitionSceneName = "TransitionScene";
        public const string FirstScene = "character_creation";
        public const string HudSceneName = "MainHud";

        // The components of the game manager's object: StarGameManager, then those the code finds on it.
        static readonly Type[] ManagerComponents =
        {
            typeof(StarGameManager), typeof(StarPlayerInfo), typeof(StarDialogManager), typeof(ScriptManager),
            typeof(ProceduralsManager), typeof(RewardAmountsManager), typeof(StarNPCPrefabManager), typeof(StarNPCManager),
            typeof(StarContactManager), typeof(StarMusicManager), typeof(StarSFXManager), typeof(StarIAPValidator),
            typeof(StarFTUEGuide), typeof(StarSocialUtil), typeof(UISceneManager), typeof(StarNotificationManager),
            typeof(StarEvergreenManager), typeof(StarFacebookManager), typeof(StarSharedAssetLoader), typeof(StarVideoAds),
            typeof(StarNoticeProcess), typeof(RealRapsBackingSongManager), typeof(HelpShiftHandler), typeof(StarInterstitialAds),
            typeof(GameNotificationManager)
        };

        // The gtComponent prefabs the manager makes copies of once the game data is loaded.
        static readonly Type[] AdditionalComponents =
        {
            typeof(StarMasteryManager), typeof(gtRewardManager)
        };

        static GameObject prefabs;

        public static void Make()
        {
            GameObject manager = new GameObject("GameManager");
            manager.SetActive(false);
            foreach (Type t in ManagerComponents)
                manager.AddComponent(t);
            StarGameManager game = manager.GetComponent<StarGameManager>();
            game.m_Player = manager.GetComponent<StarPlayerInfo>();
            // The currencies costs and rewards name (StarPlayerInfo's CheckCost, SpendCost, SetCurrency).
            game.currencyTypes = new[] { "cash", "prem", "tc", "energy", "contact", "inspiration" };
            // The texture atlases the game draws into: the store's cards, special pages and the
            // characters' overflow page (AtlasManager reserves these three names).
            game.textureAtlases = new[]
            {
                new TextureAtlasInfo { atlasName = "store" },
                new TextureAtlasInfo { atlasName = "special", size = new Vector2(512f, 512f) },
                new TextureAtlasInfo { atlasName = "overflow" },
            };
            game.transitionInfo.transitionObject = TransitionPrefab();
            game.taskManager = Prefab<gtTaskManager>("gtTaskManager");
            game.projectManager = Prefab<ProjectManager>("ProjectManager");
            // The projects it ships with: the house party (a social project in the crib, started by
            // the crib's party button with the host role).
            game.projectManager.projectDefs = new[] { new pellaNo.GameSystems.SProjectDef { name = "house_party", genre = "soc", platform = "party", roleName = gtHelpers.Hash("party_host") } };
            game.additionalComponents = new gtComponent[AdditionalComponents.Length];
            for (int i = 0; i < AdditionalComponents.Length; i++)
                game.additionalComponents[i] = (gtComponent)Prefab(AdditionalComponents[i], AdditionalComponents[i].Name);
            manager.GetComponent<RewardAmountsManager>().rewardsCSvPath = "CSV/reward_amounts";
            manager.GetComponent<StarSFXManager>().triggerDefs = new[] { new StarSFXManager.SFXTriggerDef { triggerID = sfxTriggerEvent.OnConfirm, sfxFileName = "ui_confirm" } };
            ScriptManager scripts = manager.GetComponent<ScriptManager>();
            scripts.DefaultPackages = new[] { "Tutorial", "Story", "World" };
            scripts.IgnoreScenes = new[] { Name, TransitionSceneName };
            // Scenes without the HUD: their scene triggers do not wait for it.
            scripts.DontWaitForHudLoadedScenes = new[] { FirstScene };
            // The UI scene each kind of game scene loads over itself.
            UISceneManager ui = manager.GetComponent<UISceneManager>();
            ui.CribUIScenes = ui.InteriorUIScenes = ui.ExteriorUIScenes = new[] { HudSceneName };
            ui.IgnoreScenes = new[] { Name, TransitionSceneName };
            // The NPCs' character prefabs, which the NPC list names by their Resources path.
            NpcCharacter("NPC Girl Character", "girl");
            NpcCharacter("NPC Guy Character", "guy");
            manager.GetComponent<StarNPCPrefabManager>().npcAssetList = Resources.Load<NPCList>("GameContent/NPCs/NPC List");
            manager.SetActive(true);

            GameObject screen = new GameObject("LoadScreen");
            screen.SetActive(false);
            StarProjectLoadScene load = screen.AddComponent<StarProjectLoadScene>();
            load.loadingText = Text(screen, "LoadingText");
            load.loadingPercent = Text(screen, "LoadingPercent");
            load.tipText = Text(screen, "TipText");
            load.appVersion = Text(screen, "AppVersion");
            load.FirstScene = FirstScene;
            screen.SetActive(true);
        }

        public static void MakeTransitionScene()
        {
            new GameObject("TransitionSceneLoader", typeof(TransitionSceneLoader));
        }

        static Text Text(GameObject parent, string name)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform);
            return go.AddComponent<Text>();
        }

        // The fade overlay: its image, the loading object, the tip text and the error box.
        static gtTransitionObject TransitionPrefab()
        {
            gtTransitionObject transition = Prefab<gtTransitionObject>("TransitionObject");
            GameObject root = transition.gameObject;
            GameObject fade = new GameObject("Fade", typeof(RectTransform), typeof(CanvasRenderer), typeof(Image), typeof(gtImage));
            fade.transform.SetParent(root.transform);
            GameObject loading = new GameObject("Loading");
            loading.transform.SetParent(root.transform);
            GameObject box = new GameObject("DialogBox", typeof(Animator));
            box.transform.SetParent(root.transform);
            StarTransitionDialog dialog = box.AddComponent<StarTransitionDialog>();
            dialog.Title = Text(box, "Title");
            dialog.mainText = Text(box, "MainText");
            dialog.BtnText = Text(box, "BtnText");
            dialog.BoxAnimator = box.GetComponent<Animator>();
            transition.images = new[] { fade.GetComponent<gtImage>() };
            transition.loadingObject = loading;
            transition.hintText = Text(root, "HintText");
            transition.DialogBox = dialog;
            return transition;
        }

        // An NPC's character (Prefabs/Characters/<name>): its controller, and its front spine, whose
        // first child holds the back one (each a skeleton with the game's spine component).
        static void NpcCharacter(string name, string type)
        {
            GameObject root = Prefab<NpcCharacterController>(name).gameObject;
            Transform parent = root.transform;
            foreach (string side in new[] { "Front", "Back" })
            {
                GameObject spine = new GameObject(side, typeof(MeshRenderer));
                spine.transform.SetParent(parent);
                spine.AddComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset = ScriptableObject.CreateInstance<Spine.Unity.SkeletonDataAsset>();
                spine.AddComponent<StarSpineComponent>().characterType = side == "Front" ? type : type + "_back";
                parent = spine.transform;
            }
            Resources.SetPrefab("Prefabs/Characters/" + name, root);
        }

        static T Prefab<T>(string name) where T : Component
        {
            return (T)Prefab(typeof(T), name);
        }

        static Component Prefab(Type type, string name)
        {
            if (!prefabs)
            {
                prefabs = new GameObject("Prefabs");
                prefabs.SetActive(false);
                UnityEngine.Object.DontDestroyOnLoad(prefabs);
            }
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(prefabs.transform);
            return go.AddComponent(type);
        }
    }
}
