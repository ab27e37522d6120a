using System;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.World
{
    /// <summary>
    /// The objects of the scenes and prefabs the world's jobs open, made as the scenes hold them
    /// when the engine loads them (the scenes are not written): character_creation, the player's
    /// crib room, the additive MainHud; and the Resources prefabs the code loads by path.
    /// </summary>
    static class Scenes
    {
        public const string Creation = "character_creation";
        public const string Crib = "NYC_Studio_Room01";

        static bool hooked;

        /// <summary>Makes each scene's objects as it loads from now on (and those of the scene already open).</summary>
        public static void Hook()
        {
            if (hooked)
                return;
            hooked = true;
            Resources.SetPrefab("Prefabs/Utilities/PlayerNameInputBox", NameBoxPrefab());
            SceneManager.sceneLoaded += (scene, mode) => Make(scene.name);
            if (!UnityEngine.Object.FindObjectOfType<StarPlayerCreation>())
                Make(Application.loadedLevelName);
        }

        static void Make(string scene)
        {
            if (scene == Creation)
                MakeCreation();
        }

        /// <summary>Runs frames until the program is in the scene and done loading it; goes there first when it is elsewhere.</summary>
        public static void GoTo(StartedProgram program, string scene)
        {
            Hook();
            if (Application.loadedLevelName != scene)
                TransitionSceneLoader.LoadScene(scene);
            if (!program.RunUntil(() => Application.loadedLevelName == scene && !StarGameManager.Instance.IsLoading && !StarGameManager.Instance.IsTransitionActive()))
                throw new TimeoutException("not in " + scene + " but " + Application.loadedLevelName);
        }

        // character_creation: the creation screen with its two display characters, its popups and
        // the loader of the first level.
        static void MakeCreation()
        {
            new GameObject("Location", typeof(pellaNo.GameSystems.Location));
            GameObject canvas = Ui.Make("UI Canvas", null, typeof(Canvas));
            GameObject screen = Ui.Make("CharacterCreation", canvas.transform, typeof(TestSceneLoader));
            screen.SetActive(false);
            StarPlayerCreation creation = screen.AddComponent<StarPlayerCreation>();
            creation.firstLevelName = Crib;
            creation.popupsView = Popups(canvas.transform);
            creation.popupCanvas = canvas.GetComponent<Canvas>();
            creation.girlSpawner = Spawner(canvas.transform, "GirlSpawner", "girl", DisplayCharacter("NPC Character"));
            creation.guySpawner = Spawner(canvas.transform, "GuySpawner", "guy", DisplayCharacter("NPC Guy Character"));
            screen.SetActive(true);
            Ui.Button(canvas.transform, "btn_done", creation.FinishedWithCreation);
            UnityEventTools.AddBoolPersistentListener(Ui.Button(canvas.transform, "btn_girl").onClick, creation.CharacterSelected, true);
            UnityEventTools.AddBoolPersistentListener(Ui.Button(canvas.transform, "btn_guy").onClick, creation.CharacterSelected, false);
        }

        static StarDisplayCharacterSpawner Spawner(Transform parent, string name, string field, GameObject prefab)
        {
            StarDisplayCharacterSpawner spawner = Ui.Make<StarDisplayCharacterSpawner>(name, parent);
            Ui.Set(spawner, field, prefab);
            Ui.Set(spawner, "overrideSortingLayer", string.Empty);
            return spawner;
        }

        /// <summary>A display character: its front spine (the skeleton, its renderer, the game's spine component).</summary>
        public static GameObject DisplayCharacter(string name)
        {
            GameObject root = Ui.Prefab(name);
            GameObject front = Ui.Make("Front", root.transform, typeof(MeshRenderer), typeof(Spine.Unity.SkeletonAnimation), typeof(StarSpineComponent));
            front.GetComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset = ScriptableObject.CreateInstance<Spine.Unity.SkeletonDataAsset>();
            Ui.Set(root.AddComponent<TelrotecDisplayCharacterController>(), "frontSpine", front.GetComponent<StarSpineComponent>());
            return root;
        }

        /// <summary>The popups' view and its dialog prefabs.</summary>
        public static DialogPopupsView Popups(Transform parent)
        {
            DialogPopupsView view = Ui.Make<DialogPopupsView>("DialogPopups", parent);
            Ui.Set(view, "genericDialogSmall", GenericDialog("GenericDialogSmall"));
            Ui.Set(view, "genericDialogLarge", GenericDialog("GenericDialogLarge"));
            return view;
        }

        static GameObject GenericDialog(string name)
        {
            GameObject root = Ui.Prefab(name);
            GenericDialogView view = root.AddComponent<GenericDialogView>();
            Ui.Set(view, "bodyTxt", Ui.Text(root.transform, "Body"));
            GameObject header = Ui.Make("Header", root.transform);
            Ui.Set(view, "headerTxt", Ui.Text(header.transform, "HeaderText"));
            Ui.Set(view, "header", header);
            Ui.Set(view, "outerHotSpot", Ui.Button(root.transform, "OuterHotspot"));
            Ui.Set(view, "innerHotspot", Ui.Button(root.transform, "InnerHotspot"));
            view.buttonSets = new GenericDialogView.GenericDialogButtonSet[3];
            for (int n = 0; n < 3; n++)
            {
                view.buttonSets[n] = new GenericDialogView.GenericDialogButtonSet { buttons = new Button[n + 1] };
                for (int i = 0; i <= n; i++)
                {
                    Button b = Ui.Button(root.transform, "Buttons" + (n + 1) + "_" + i);
                    Ui.Text(b.transform, "Text");
                    view.buttonSets[n].buttons[i] = b;
                }
            }
            return root;
        }

        // Prefabs/Utilities/PlayerNameInputBox: the popup, its close button, and the box with the
        // name field and its OK and Cancel buttons.
        static GameObject NameBoxPrefab()
        {
            GameObject root = Ui.Prefab("PlayerNameInputBox");
            GameObject box = Ui.Make("Box", root.transform);
            box.SetActive(false);
            StarPlayerNameInputBox nameBox = box.AddComponent<StarPlayerNameInputBox>();
            nameBox.inputField = Ui.Make<InputField>("NameField", box.transform);
            nameBox.inputField.characterLimit = 16;
            Ui.Button(box.transform, "OK", nameBox.ValidateLastEnteredName);
            Ui.Button(box.transform, "Cancel", nameBox.Cancel);
            Ui.Button(root.transform, "btn_close", nameBox.DestroyPopup);
            return root;
        }
    }
}
