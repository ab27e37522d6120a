using System;
using System.Linq;
using UnityEditor.Events;
using UnityEngine;
using Camera = UnityEngine.Camera;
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
        public const string Street = "NYC_Street";
        public const string Club = "NYC_Club";

        static bool hooked;

        /// <summary>Makes each scene's objects as it loads from now on (and those of the scene already open).</summary>
        public static void Hook()
        {
            if (hooked)
                return;
            hooked = true;
            Resources.SetPrefab("Prefabs/Utilities/PlayerNameInputBox", NameBoxPrefab());
            Resources.SetPrefab("Prefabs/Characters/PlayerCharacter", Character("PlayerCharacter", false));
            Resources.SetPrefab("Prefabs/Characters/MalePlayerCharacter", Character("MalePlayerCharacter", false));
            Resources.SetPrefab("Prefabs/Characters/AICharacter", Character("AICharacter", true));
            Resources.SetPrefab("Prefabs/Characters/MaleAICharacter", Character("MaleAICharacter", true));
            dooberCanvas = DooberCanvas();
            StarGameManager.Instance.GetComponent<UISceneManager>().CanvasPrefabs = new[] { dooberCanvas };
            MakeFurniture();
            SceneManager.sceneLoaded += (scene, mode) => Make(scene.name);
            if (!UnityEngine.Object.FindObjectOfType<StarPlayerCreation>())
                Make(Application.loadedLevelName);
        }

        static GameObject dooberCanvas;

        static void Make(string scene)
        {
            // a restart makes loadscene's game manager again, with the inspector values it holds
            if (scene == ZenroVelHost.LoadScene.Name)
                UnityEngine.Object.FindObjectOfType<UISceneManager>().CanvasPrefabs = new[] { dooberCanvas };
            else if (scene == Creation)
                MakeCreation();
            else if (scene == Crib)
                MakeCrib();
            else if (scene == ZenroVelHost.LoadScene.HudSceneName)
                MakeHud();
            else if (scene == Street || scene == Club)
                MakeExterior();
        }

        // An outside scene: its location, its iso scene and its art's root.
        static void MakeExterior()
        {
            new GameObject("Location", typeof(pellaNo.GameSystems.Location));
            new GameObject("ExteriorScene");
            new GameObject("IsoScene", typeof(StarIsoScene)).GetComponent<StarIsoScene>().Type = StarIsoScene.LevelType.Exterior;
        }

        /// <summary>The furniture the crib store sells, as prefabs under Resources' CribObjects (name, footprint).</summary>
        static readonly string[] Furniture = { "electronic_001_1_2_starter", "couch_001_2_1", "lamp_001_1_1", "statue_001_1_1" };

        // The player's crib room: the iso scene with its camera, its 8x8 grid with the level the
        // furniture stands on, the placement input and the furniture's buttons.
        static void MakeCrib()
        {
            new GameObject("Location", typeof(pellaNo.GameSystems.Location));
            GameObject scene = Ui.Make("IsoScene", null);
            scene.SetActive(false);
            scene.AddComponent<StarIsoScene>().Type = StarIsoScene.LevelType.Crib;
            Camera(scene.transform);
            GameObject gridObject = Ui.Make("IsoGrid", scene.transform);
            IsoGrid grid = gridObject.AddComponent<IsoGrid>();
            // the obstacle per tile that the grid draws in order of (the spawner wakes first)
            TestIsoGridNavObstacleSpawner obstacles = scene.AddComponent<TestIsoGridNavObstacleSpawner>();
            Ui.Set(obstacles, "Grid", grid);
            GridObstacleCollider obstacle = Ui.Prefab("Obstacle", typeof(NavMeshObstacle), typeof(BoxCollider)).AddComponent<GridObstacleCollider>();
            obstacle.collider = obstacle.GetComponent<BoxCollider>();
            Ui.Set(obstacles, "obstaclePrefab", obstacle.gameObject);
            grid.SizeX = grid.SizeY = 8;
            grid.Level = Ui.Make("Level", gridObject.transform);
            grid.ObjectPlacementPrefab = Ui.Fill(Ui.Prefab("ObjectPlacement").AddComponent<ObjectPlacementController>(), 0).gameObject;
            grid.ObjectSelectionPrefab = Ui.Fill(Ui.Prefab("ObjectSelection").AddComponent<ObjectSelectionController>(), 0).gameObject;
            grid.EditorTilePrefab = Ui.Prefab("EditorTile");
            grid.OnGridChanged();
            for (int x = 0; x < grid.SizeX; x++)
                for (int y = 0; y < grid.SizeY; y++)
                    grid.GetTileData(x, y).ForceUpgradeData();
            PlacementGridInput input = Ui.Make("PlacementGridInput", gridObject.transform, typeof(MeshRenderer)).AddComponent<PlacementGridInput>();
            input.SelectionIndicator = Ui.Prefab("SelectionIndicator", typeof(GridEntityHighlight));
            // the desk the player taps to start a studio session (the Projects script's button)
            Ui.Make<StarButton>("StudioDesk", null);
            // Dee and Rico, hanging out in the crib (the Crew script's buttons)
            Ui.Make<StarButton>("Dee", null);
            Ui.Make<StarButton>("Rico", null);
            // the booth where the player records a rap (the Songs script's button)
            Ui.Make<StarButton>("RecordingBooth", null);
            // the laptop with the online deals and the fashion magazine (the Deals script's buttons)
            Ui.Make<StarButton>("Laptop", null);
            Ui.Make<StarButton>("Magazine", null);
            CrewMarker(scene.transform, grid);
            scene.SetActive(true);
        }

        // The decks' crew marker (a DJ's, at its grid cell), whose button opens the contacts to
        // invite one, and the room's spawner that places the NPC invited.
        static void CrewMarker(Transform scene, IsoGrid grid)
        {
            TestAISpawner spawner = Ui.Make<TestAISpawner>("AISpawner", scene);
            Ui.Set(spawner, "grid", grid);
            Ui.Set(spawner, "spawnArea", Ui.Make("SpawnArea", scene, typeof(MeshCollider)).GetComponent<MeshCollider>());
            Ui.Set(spawner, "SpawnParent", scene.gameObject);
            StarCrewPlacementMarker marker = Ui.Make<StarCrewPlacementMarker>("crew_decks", scene);
            Ui.Set(marker, "opener", marker.gameObject.AddComponent<ContactsOpener>());
            marker.RequiredOccupation = StarContactManager.CrewOccupationType.DJ;
            marker.GridSpawnX = 2;
            marker.GridSpawnY = 3;
            Ui.Button(marker.transform, "Add Crew DJ", marker.MarkerIsSelected);
        }

        // The scene's camera: the main, orthographic camera with its zoom, pan and drag input.
        static void Camera(Transform scene)
        {
            GameObject go = Ui.Make("Telrotec Camera", scene, typeof(Camera));
            go.tag = "MainCamera";
            go.GetComponent<Camera>().orthographic = true;
            StarSimpleDragGesture drag = go.AddComponent<StarSimpleDragGesture>();
            CameraZoomController zoom = go.AddComponent<CameraZoomController>();
            zoom.zoomInput = go.AddComponent<StarSimplePinchGesture>();
            StarIsoPanner panner = go.AddComponent<StarIsoPanner>();
            panner.dragInput = drag;
            panner.bounds = Ui.Make("Bounds", scene, typeof(BoxCollider)).GetComponent<BoxCollider>();
            panner.bounds.extents = new Vector3(40f, 30f, 0.5f);
            PriveniaCameraController controller = go.AddComponent<PriveniaCameraController>();
            Ui.Set(controller, "zoom", zoom);
            Ui.Set(controller, "panner", panner);
            Ui.Set(controller, "dragGesture", drag);
        }

        static void MakeFurniture()
        {
            foreach (string name in Furniture)
            {
                string[] size = name.Split('_');
                GridEntity entity = Ui.Prefab(name, typeof(SpriteRenderer), typeof(BoxCollider)).AddComponent<GridEntity>();
                entity.footprint = new GridEntity.EntityFootprint(int.Parse(size[2]), int.Parse(size[3]));
                Resources.SetPrefab("CribObjects/" + name, entity.gameObject);
            }
        }

        // MainHud: the HUD canvas with its views, shops and popups.
        static void MakeHud()
        {
            GameObject root = Ui.Make("MainHud", null, typeof(Canvas), typeof(CanvasGroup));
            root.SetActive(false);
            Transform t = root.transform;
            HudManagerView hud = root.AddComponent<HudManagerView>();
            Ui.Set(hud, "HudCanvasGrp", root.GetComponent<CanvasGroup>());
            Ui.Set(hud, "BottomHud", (RectTransform)Ui.Make("BottomHud", t).transform);
            hud.StreetCred = Ui.Make<HudStreetCredView>("StreetCred", t);
            hud.Cash = Ui.Make<HudCashView>("Cash", t);
            hud.Crowns = Ui.Make<HudCrownsView>("Crowns", t);
            hud.Energy = Ui.Make<HudEnergyView>("Energy", t);
            hud.Currency = Ui.Make<HudCurrencyView>("Currency", t);
            hud.Fans = Ui.Make<HudFansView>("Fans", t);
            hud.Sales = Ui.Make<HudSongSales>("Sales", t);
            hud.Location = Ui.Make<HudLocationView>("Location", t);
            Ui.Button(hud.Location.transform, "ExitBtn", hud.Location.OnExitBtnClicked);
            Ui.Button(hud.Location.transform, "TravelBtn", TravelWindow(hud.Location.transform).ToggleOpenState);
            hud.ObjectiveView = Ui.Make<HudQuestMediatorView>("Objectives", t);
            Ui.Set(hud.ObjectiveView, "questPrefab", QuestPrefab());
            Ui.Set(hud.ObjectiveView, "questContainer", Ui.Make<VerticalLayoutGroup>("QuestContainer", hud.ObjectiveView.transform));
            hud.Clothing = Ui.Make<HudCustomizeView>("Clothing", t);
            hud.CustomizeCrib = Ui.Make<HudCustomizeCribView>("CustomizeCrib", t);
            hud.BeatbookBtn = Ui.Make("BeatbookBtn", t).transform;
            hud.QuickChatBtn = Ui.Make("QuickChatBtn", t).transform;
            hud.Phone = Ui.Make<HudPhoneView>("Phone", t);
            hud.HouseParty = Ui.Make<HudHousePartyView>("HouseParty", t);
            hud.PhoneNotification = Ui.Make<HudPhoneNotificationView>("PhoneNotification", t);
            hud.Twitter = Ui.Make<HudTwitterPanel>("Twitter", t);
            hud.EventButtons = Ui.Make<HudEventsButtonsView>("EventButtons", t);
            hud.EventButtons.OffersButton = Ui.Button(hud.EventButtons.transform, "OffersButton", hud.EventButtons.OfferClicked);
            hud.EventButtons.WkEventButtons = Ui.Make("WkEventButtons", hud.EventButtons.transform);
            Ui.Button(hud.EventButtons.WkEventButtons.transform, "EventButton", hud.EventButtons.EventClicked);
            hud.cribShop = CribShop(t);
            hud.CustomizeCrib.CustomizeBtn = Ui.Button(hud.CustomizeCrib.transform, "CustomizeBtn", hud.CustomizeCrib.OnCustomizeButtonClicked);
            hud.clothingShop = ClothingShop(t);
            hud.Clothing.CustomizeBtn = Ui.Button(hud.Clothing.transform, "CustomizeBtn", hud.clothingShop.Open);
            hud.scriptFade = Ui.Make<StarImageFade>("ScriptFade", t);
            hud.chatPanel = Ui.Make("ChatPanel", t);
            hud.chatTypingField = Ui.Make("ChatTypingField", hud.chatPanel.transform, typeof(InputField));
            hud.chatOptions = Ui.Make("ChatOptions", hud.chatPanel.transform);
            hud.chatLogButton = Ui.Make("ChatLogButton", t);
            hud.chatLogGroupController = Ui.Make<ChatLogGroupController>("ChatLog", t);
            hud.objectivePanel = Ui.Make("ObjectivePanel", t);
            hud.chatLogScrollList = Ui.Make<StarScrollListUI>("ChatLogList", t);
            hud.chatPlayersScrollList = Ui.Make<StarScrollListUI>("ChatPlayersList", t);
            hud.chatMiniProfile = Ui.Make("ChatMiniProfile", t);
            hud.chatAndObjectivesToggleButton = Ui.Make("ChatToggle", t);
            hud.dialogPopups = Popups(root);
            ContactsWindow(t);
            SalesScenes.MysteryBox(t);
            hud.cribShopButton = Ui.Make("CribShopButton", t);
            hud.mainMenu = Ui.Make<MainMenu>("MainMenu", t);
            hud.quickChatInterface = Ui.Make("QuickChat", t);
            hud.quickChatScrollList = Ui.Make<StarScrollListUI>("QuickChatList", hud.quickChatInterface.transform);
            Ui.Set(hud.Currency, "energyView", hud.Energy);
            Ui.Set(hud.Currency, "cashView", hud.Cash);
            Ui.Set(hud.Currency, "crownView", hud.Crowns);
            foreach (MonoBehaviour view in root.GetComponentsInChildren<MonoBehaviour>(true))
                Ui.Fill(view);
            foreach (HudQuestObjectiveView objective in root.GetComponentsInChildren<HudQuestObjectiveView>(true))
                Ui.Button(objective.transform.Find("rushPanel"), "RushButton");
            // The active quest's objective wakes before the active quest sets it up.
            foreach (HudQuestActiveView active in root.GetComponentsInChildren<HudQuestActiveView>(true))
                active.GetComponentsInChildren<HudQuestObjectiveView>(true)[0].transform.SetParent(t, false);
            hud.cribShop.gameObject.SetActive(false);
            hud.quickChatInterface.SetActive(false);
            root.SetActive(true);
        }

        // The contacts window, opened by the HUD's contacts button: its list in its mask (an NPC's,
        // an empty and the buy-slot entry), the selected NPC's panels (the fifth offers the
        // invite) and its delete button, the popup that confirms a delete, the spawner of the
        // NPC's display character and the close button.
        static void ContactsWindow(Transform hud)
        {
            StarContactsWindow window = Ui.Make<StarContactsWindow>("ContactsWindow", hud);
            window.gameObject.AddComponent<CanvasGroup>();
            Ui.Button(hud, "ContactsBtn", window.gameObject.AddComponent<ContactsOpener>().OpenContacts);
            Ui.Button(window.transform, "Btn Close", window.Close);
            window.contactsListMask = Ui.Make("Mask", window.transform, typeof(ScrollRect));
            window.contactsList = Ui.Make("List", window.contactsListMask.transform);
            window.displayWindow = Ui.Make("Display", window.transform);
            for (int i = 0; i < 5; i++)
                Ui.Make("Panel" + i, window.displayWindow.transform);
            Ui.Button(window.displayWindow.transform, "Btn Delete", window.OnDeleteContactClicked);
            window.deleteContactPopup = Ui.Make("DeletePopup", window.transform);
            Ui.Button(window.deleteContactPopup.transform, "Btn Yes", window.OnConfirmDeleteContactClicked);
            window.deleteContactPopup.SetActive(false);
            window.spawner = CharSpawner(window.transform);
            window.npcContactPrefab = ContactEntry("NPCContact");
            window.emptyContactPrefab = ContactEntry("EmptyContact");
            window.increaseContactPrefab = ContactEntry("IncreaseContact");
        }

        static StarHudContactsListEntry ContactEntry(string name)
        {
            StarHudContactsListEntry entry = Ui.Prefab(name).AddComponent<StarHudContactsListEntry>();
            ((RectTransform)entry.transform).sizeDelta = new Vector2(300, 100);
            entry.nameText = Ui.Make("Name", entry.transform, typeof(Text)).AddComponent<pellaNo.UI.gtUIText>();
            entry.professionText = Ui.Make("Profession", entry.transform, typeof(Text)).AddComponent<pellaNo.UI.gtUIText>();
            entry.relationshipMeter = Ui.Make("Meter", entry.transform, typeof(Image));
            return Ui.Fill(entry, 0);
        }

        /// <summary>In the crib with the HUD, its room empty: the server forgets the room and the program enters it anew.</summary>
        public static HudManagerView InEmptyCrib(StartedProgram program)
        {
            InCrib(program);
            program.Server.Area<GameServer.CribState>("crib").rooms.Remove(NetworkUserProxy.Instance.ZenmetorId + "/1");
            StarCribRoomManager.Instance.ClearAllCache();
            Reenter(program);
            if (!program.RunUntil(() => !UnityEngine.Object.FindObjectsOfType<GridEntity>().Any() && StarCribRoomManager.Instance.EditMode))
                throw new TimeoutException("the crib was not emptied");
            return InCrib(program);
        }

        /// <summary>Closes the crib shop and runs frames until its closing animation has put the HUD back.</summary>
        public static void CloseCribShop(StartedProgram program, HudManagerView hud)
        {
            Ui.Click(hud.cribShop.GetComponentsInChildren<Button>().First(b => b.name == "Btn Close"));
            if (!program.RunUntil(() => !hud.cribShop.gameObject.activeSelf))
                throw new TimeoutException("the crib shop did not close");
        }

        /// <summary>Leaves the scene the program is in and enters it again.</summary>
        public static void Reenter(StartedProgram program)
        {
            string scene = Application.loadedLevelName;
            TransitionSceneLoader.LoadScene(scene);
            if (!program.RunUntil(() => Application.loadedLevelName == "TransitionScene") || !program.RunUntil(() => Application.loadedLevelName == scene && !StarGameManager.Instance.IsTransitionActive()))
                throw new TimeoutException("the scene was not entered again");
        }

        /// <summary>Runs frames until the program is in the scene and done loading it; goes there first when it is elsewhere.</summary>
        public static void GoTo(StartedProgram program, string scene)
        {
            Hook();
            if (scene != Creation)
                Created(program);
            if (Application.loadedLevelName != scene)
                TransitionSceneLoader.LoadScene(scene);
            // the levels past creation load the HUD as their iso scene starts
            if (!program.RunUntil(() => Application.loadedLevelName == scene && !StarGameManager.Instance.IsLoading && !StarGameManager.Instance.IsTransitionActive()
                    && (scene == Creation || StarGameManager.Instance.GetComponent<UISceneManager>().HudLoaded)))
                throw new TimeoutException("not in " + scene + " but " + Application.loadedLevelName);
        }

        /// <summary>
        /// Makes the player as a new one does, unless the tutorial is done: character_creation's
        /// done button, then a name in the name box; the tutorial ends as the player reaches the crib.
        /// </summary>
        static void Created(StartedProgram program)
        {
            if (pellaNo.gtVariableTable.GetValue("PACKAGE_Tutorial_checkpoint") >= 3)
                return;
            GoTo(program, Creation);
            Ui.Click(GameObject.Find("CharacterCreation/btn_done").GetComponent<StarButton>());
            EnterName("Newcomer");
            if (!program.RunUntil(() => Application.loadedLevelName == Crib && pellaNo.gtVariableTable.GetValue("PACKAGE_Tutorial_checkpoint") == 3))
                throw new TimeoutException("no player was created");
        }

        /// <summary>Types a name in the open name box and presses its OK, as the player does.</summary>
        public static void EnterName(string name)
        {
            Ui.Frames();
            StarPlayerNameInputBox box = UnityEngine.Object.FindObjectOfType<StarPlayerNameInputBox>();
            Ui.Type(box.inputField, name);
            Ui.Click(box.transform.Find("btn_ok").GetComponent<StarButton>());
        }

        /// <summary>
        /// In the player's crib room with the HUD, every HUD button enabled (as the tutorial's
        /// script enables them once it is done).
        /// </summary>
        public static HudManagerView InCrib(StartedProgram program)
        {
            GoTo(program, Crib);
            pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent(pellaNo.EEnableHud_Type.EnableAll);
            ClosePopups(program);
            return UnityEngine.Object.FindObjectOfType<HudManagerView>();
        }

        /// <summary>
        /// Closes the popups that jobs run before left open (a level-up, a project complete, an
        /// offer) with their own buttons, as the player does, so that the next one can show.
        /// </summary>
        public static void ClosePopups(StartedProgram program)
        {
            string[] buttons = { "collect_rewards_btn", "projectComplete_btn_ok", "Btn Close" };
            for (int i = 0; i < 10; i++)
            {
                // a popup closed in the last frame goes at its end
                Ui.Frames(1);
                MonoBehaviour popup = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
                    .FirstOrDefault(p => p is LevelupPopupView || p is ProjectCompletePopupView || p is OfferSalesView);
                if (popup == null)
                    return;
                Ui.Click(popup.GetComponentsInChildren<Button>().First(b => buttons.Contains(b.name)));
                program.RunUntil(() => popup == null);
            }
        }

        /// <summary>
        /// Takes the player to the level given: up through XP rewards, down through the debug menu's
        /// level down, each level's popup collected.
        /// </summary>
        public static void LevelTo(StartedProgram program, int level)
        {
            StarPlayerInfo player = StarPlayerInfo.Instance;
            while (player.m_CurLevel < level)
            {
                player.Reward("xp", player.m_GoalXP - player.m_CurXP);
                ClosePopups(program);
            }
            while (player.m_CurLevel > level)
            {
                player.DebugDecrementLevel();
                ClosePopups(program);
            }
        }

        // character_creation: the creation screen with its two display characters, its buttons, its
        // popups and the loader of the first level.
        static void MakeCreation()
        {
            new GameObject("Location", typeof(pellaNo.GameSystems.Location));
            GameObject canvas = Ui.Make("UI Canvas", null, typeof(Canvas));
            GameObject screen = Ui.Make("CharacterCreation", canvas.transform, typeof(TestSceneLoader));
            screen.SetActive(false);
            StarPlayerCreation creation = screen.AddComponent<StarPlayerCreation>();
            creation.firstLevelName = Crib;
            creation.popupsView = Popups(canvas);
            creation.popupCanvas = canvas.GetComponent<Canvas>();
            creation.girlSpawner = Spawner(canvas.transform, "GirlSpawner", "girl", DisplayCharacter("NPC Character"));
            creation.guySpawner = Spawner(canvas.transform, "GuySpawner", "guy", DisplayCharacter("NPC Guy Character"));
            screen.SetActive(true);
            UnityEventTools.AddPersistentListener(Ui.Make<StarButton>("btn_done", screen.transform).onClick, creation.FinishedWithCreation);
            UnityEventTools.AddBoolPersistentListener(Ui.Button(screen.transform, "btn_girl").onClick, creation.CharacterSelected, true);
            UnityEventTools.AddBoolPersistentListener(Ui.Button(screen.transform, "btn_guy").onClick, creation.CharacterSelected, false);
            Ui.Button(screen.transform, "btn_random", creation.RandomizeCharacter);
        }

        static StarDisplayCharacterSpawner Spawner(Transform parent, string name, string field, GameObject prefab)
        {
            StarDisplayCharacterSpawner spawner = Ui.Make<StarDisplayCharacterSpawner>(name, parent);
            Ui.Set(spawner, field, prefab);
            Ui.Set(spawner, "overrideSortingLayer", string.Empty);
            return spawner;
        }

        // A display-character spawner with a girl's and a guy's display character.
        static StarDisplayCharacterSpawner CharSpawner(Transform parent)
        {
            return Ui.Set(Spawner(parent, "CharSpawner", "girl", DisplayCharacter("NPC Character")), "guy", DisplayCharacter("NPC Guy Character"));
        }

        // The crib shop: its category tabs, its card list, its opening animator.
        static CribShopController CribShop(Transform hud)
        {
            CribShopController shop = Ui.Make<CribShopController>("CribShop", hud);
            shop.gameObject.AddComponent<CanvasGroup>();
            shop.scrollList = ScrollList(shop.transform, "CardList", ShopCard(), 4);
            for (int i = 0; i < shop.MajorCategories.Length; i++)
            {
                StarButton tab = Ui.Make<StarButton>(((FurnitureMajorCategory)i).ToString(), shop.transform);
                ChangeFurnitureShopCategory change = tab.gameObject.AddComponent<ChangeFurnitureShopCategory>();
                change.shopController = shop;
                change.MajorCategory = (FurnitureMajorCategory)i;
                UnityEventTools.AddPersistentListener(tab.onClick, change.Change);
                shop.MajorCategories[i] = tab.gameObject;
            }
            for (int i = 0; i < shop.MinorCategories.Length; i++)
                shop.MinorCategories[i] = Ui.Make("Minor" + i, shop.transform);
            Animator animator = shop.gameObject.AddComponent<Animator>();
            shop.animators = new System.Collections.Generic.List<Animator> { animator };
            UnityEventTools.AddStringPersistentListener(shop.OnShow, animator.Play, "open");
            UnityEventTools.AddStringPersistentListener(shop.OnHide, animator.Play, "closed");
            shop.buyButton = Ui.Button(shop.transform, "Btn Buy", shop.StartPlacingObject);
            Ui.Button(shop.transform, "Btn Close", shop.Close);
            Ui.Fill(shop);
            return shop;
        }

        // The clothing shop: its panel (ObjectSelect) with the category tabs, the card list, the colour
        // list, the confirm button, the cart (confirm panel) and the preview character's spawner.
        static ClothingShopController ClothingShop(Transform hud)
        {
            ClothingShopController shop = Ui.Make<ClothingShopController>("ClothingShop", hud);
            Transform panel = Ui.Make("ObjectSelect", shop.transform).transform;
            panel.gameObject.SetActive(false);
            shop.scrollList = ScrollList(panel, "CardList", ShopCard(), 4);
            Ui.Set(shop, "colorScrollList", ScrollList(Ui.Make("ColorPanel", panel).transform, "ColorList", ShopCard(), 6));
            GameObject[] tabs = new GameObject[(int)ClothingMajorCategory.NumCategories];
            GameObject[] flags = new GameObject[tabs.Length];
            for (int i = 0; i < tabs.Length; i++)
            {
                StarButton tab = Ui.Make<StarButton>(((ClothingMajorCategory)i).ToString(), panel);
                ChangeClothingShopCategory change = tab.gameObject.AddComponent<ChangeClothingShopCategory>();
                change.shopController = shop;
                change.MajorCategory = (ClothingMajorCategory)i;
                UnityEventTools.AddPersistentListener(tab.onClick, change.Change);
                tabs[i] = tab.gameObject;
                flags[i] = Ui.Make("New", tab.transform);
            }
            Ui.Set(shop, "MajorCategories", tabs);
            Ui.Set(shop, "MajorCategoryNewFlags", flags);
            Ui.Set(shop, "MinorCategories", new GameObject[0]);
            Ui.Button(panel, "Btn Confirm", shop.OnConfirmChanges);
            Ui.Button(panel, "Btn Cancel", shop.Cancel);
            UnityEventTools.AddPersistentListener(shop.OnCancel, shop.RevertCharacter);
            UnityEventTools.AddPersistentListener(shop.OnCancel, shop.Close);
            StarDisplayCharacterSpawner spawner = Ui.Make<StarDisplayCharacterSpawner>("CharacterSpawner", panel);
            Ui.Set(spawner, "girl", DisplayCharacter("NPC Character"));
            Ui.Set(spawner, "guy", DisplayCharacter("NPC Guy Character"));
            Ui.Set(spawner, "overrideSortingLayer", string.Empty);
            Ui.Set(shop, "charSpawner", spawner);
            foreach (string name in new[] { "confirmPanel", "confirmPanelGifting" })
            {
                GameObject main = Ui.Make(name, panel);
                main.SetActive(false);
                Transform content = Ui.Make("Confirm Panel Content", main.transform).transform;
                UnityEventTools.AddBoolPersistentListener(Ui.Button(content, "Btn Leave").onClick, main.SetActive, false);
                Ui.Button(content, "Btn Buy", shop.ProcessPurchase);
                object view = typeof(ClothingShopController).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).FieldType
                    .GetConstructor(System.Type.EmptyTypes).Invoke(null);
                Ui.Set(view, "MainPanel", main);
                Ui.Set(view, "ScrollList", ScrollList(content, "CartList", ShopCard(), 1));
                Ui.Set(shop, name, view);
            }
            Ui.Fill(shop);
            return shop;
        }

        /// <summary>A list of cards (a scroll view with its content) showing about two rows of perLine cards.</summary>
        static StarScrollListUI ScrollList(Transform parent, string name, StarScrollListUIEntry entry, int perLine)
        {
            GameObject go = Ui.Make(name, parent);
            ((RectTransform)go.transform).sizeDelta = new Vector2(perLine * 100, 200);
            ScrollRect view = go.AddComponent<ScrollRect>();
            view.content = (RectTransform)Ui.Make("Content", go.transform).transform;
            StarScrollListUI list = go.AddComponent<StarScrollListUI>();
            list.scrollRect = view;
            list.prefab = entry;
            list.numRows = perLine;
            return list;
        }

        /// <summary>A shop card: its button, icon, price, lock and the other badges.</summary>
        static ShopCardController ShopCard()
        {
            ShopCardController card = Ui.Prefab("ShopCard").AddComponent<ShopCardController>();
            ((RectTransform)card.transform).sizeDelta = new Vector2(100, 100);
            return Ui.Fill(card, 0);
        }

        /// <summary>
        /// A display character: its front and back spines (the skeleton, its renderer, the game's
        /// spine component of the character type, a guy's or a girl's).
        /// </summary>
        public static GameObject DisplayCharacter(string name)
        {
            string type = name.Contains("Guy") ? "guy" : "girl";
            GameObject root = Ui.Prefab(name);
            TelrotecDisplayCharacterController display = root.AddComponent<TelrotecDisplayCharacterController>();
            foreach (string side in new[] { "front", "back" })
            {
                GameObject spine = Ui.Make(side, root.transform);
                Ui.Skeleton(spine);
                StarSpineComponent component = spine.AddComponent<StarSpineComponent>();
                component.characterType = side == "front" ? type : type + "_back";
                Ui.Set(display, side + "Spine", component);
            }
            return root;
        }

        /// <summary>The popups' view (on the canvas the popups go on) and its dialog prefabs.</summary>
        public static DialogPopupsView Popups(GameObject canvas)
        {
            DialogPopupsView view = canvas.AddComponent<DialogPopupsView>();
            Ui.Set(view, "genericDialogSmall", GenericDialog("GenericDialogSmall"));
            Ui.Set(view, "genericDialogLarge", GenericDialog("GenericDialogLarge"));
            Ui.Set(view, "levelupDialog", LevelUpDialog());
            Ui.Set(view, "projectCompleteDialog", ProjectCompleteDialog());
            Ui.Set(view, "offerDialog", OfferDialog());
            Ui.Set(view, "royaltyCheckPopup", SalesScenes.RoyaltyCheckDialog());
            Ui.Set(view, "brandPopup", SalesScenes.BrandDialog());
            return view;
        }

        // The offers and weekend event popup: texts, the tier progress bar with its four check
        // marks, the reward cards (each with its collect button), the banner and the preview
        // character.
        static GameObject OfferDialog()
        {
            GameObject root = Ui.Prefab("OfferDialog");
            OfferSalesView view = root.AddComponent<OfferSalesView>();
            OfferCardController card = Ui.Prefab("OfferCard").AddComponent<OfferCardController>();
            card.collectBtn = Ui.Button(Ui.Make("CollectPanel", card.transform).transform, "collectBtn");
            Ui.Fill(card);
            view.OfferItemCardPrefab = card;
            view.OfferButtonPrefab = Ui.Fill(Ui.Prefab("OfferTab").AddComponent<OfferSalesTabItemView>());
            view.CharSpawner = CharSpawner(root.transform);
            view.BannerImage = Ui.Make<Image>("Banner", root.transform);
            view.BannerImage.gameObject.AddComponent<StarSpriteBundleLoader>();
            view.checkMarks = new WkEventCheckMark[4];
            for (int i = 0; i < 4; i++)
            {
                Transform mark = Ui.Make("CheckMark" + i, root.transform).transform;
                view.checkMarks[i] = new WkEventCheckMark
                {
                    activated = new[] { Ui.Make("On", mark) },
                    unactivated = new[] { Ui.Make("Off", mark) },
                    pointsContainer = Ui.Make("Points", mark),
                    Activated = new UnityEngine.Events.UnityEvent(),
                };
                view.checkMarks[i].pointsTxt = Ui.Text(view.checkMarks[i].pointsContainer.transform, "PointsText");
            }
            Ui.Fill(view);
            Ui.Button(root.transform, "Btn Close", view.OnClose);
            UnityEventTools.AddPersistentListener(view.BuyButton.onClick, view.OnBuyClicked);
            return root;
        }

        // The project-complete popup: stars, rewards, the song sales panel and its OK button.
        static GameObject ProjectCompleteDialog()
        {
            GameObject root = Ui.Prefab("ProjectCompleteDialog");
            ProjectCompletePopupView view = root.AddComponent<ProjectCompletePopupView>();
            view.closebtn = (RectTransform)Ui.Make("closebtn", root.transform).transform;
            Ui.Fill(view);
            UnityEventTools.AddObjectPersistentListener<RectTransform>(Ui.Button(root.transform, "projectComplete_btn_ok").onClick, view.OkClicked, view.closebtn);
            return root;
        }

        // SystemDoob, the canvas every game scene gets (UISceneManager's CanvasPrefabs): the reward
        // pickups (doobers), their spawner with one pickup prefab a reward type, their queue and paths.
        static GameObject DooberCanvas()
        {
            GameObject root = Ui.Prefab("SystemDoob", typeof(Canvas));
            DooberParticleManager doobers = root.AddComponent<DooberParticleManager>();
            doobers.canvas = root.GetComponent<Canvas>();
            doobers.dooberCamera = Ui.Make("DooberCamera", root.transform, typeof(Camera)).GetComponent<Camera>();
            doobers.dooberSpawner = Ui.Make<DooberSpawner>("Spawner", root.transform);
            System.Array types = System.Enum.GetValues(typeof(RewardAmountsManager.RewardTypes));
            doobers.dooberSpawner.dooberPrefabs = new DooberSpawner.DooberPrefab[types.Length];
            for (int i = 0; i < types.Length; i++)
            {
                GameObject doober = Ui.Prefab("Doober_" + types.GetValue(i), typeof(UnityEngine.EventSystems.EventTrigger), typeof(DooberElement));
                doobers.dooberSpawner.dooberPrefabs[i] = new DooberSpawner.DooberPrefab { rewardType = (RewardAmountsManager.RewardTypes)types.GetValue(i), prefab = (RectTransform)doober.transform };
            }
            doobers.DooberQueue = Ui.Make<DooberQueue>("Queue", root.transform);
            doobers.DooberQueue.DooberQueueContainer = (RectTransform)Ui.Make("Container", doobers.DooberQueue.transform).transform;
            doobers.DooberQueue.numOfSpawnPos = 3;
            doobers.DooberQueue.queueAnchorPositions = new GameObject[3];
            for (int i = 0; i < 3; i++)
                doobers.DooberQueue.queueAnchorPositions[i] = Ui.Make("Anchor" + i, doobers.DooberQueue.DooberQueueContainer);
            doobers.bubbleMove = new DooberParticleManager.BubbleMove { MoveDuration = 0.2f, CustomCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f) };
            doobers.pathMove = new DooberParticleManager.PathMove { path = new System.Collections.Generic.List<RectTransform> { (RectTransform)Ui.Make("PathPoint", root.transform).transform }, speed = 0.3f, resolution = 5, initialAmplitude = 4f, xScaleCurve = AnimationCurve.Linear(0f, 1f, 1f, 1f), yScaleCurve = AnimationCurve.Linear(0f, 1f, 1f, 1f) };
            doobers.toCurrencyMove = new DooberParticleManager.ToCurrencyPathMove { path = new System.Collections.Generic.List<RectTransform>(), durationSpeed = 0.3f };
            return root;
        }

        // The travel window: its list (cities, and under each its neighbourhoods) and its slide.
        static StarTravelWindow TravelWindow(Transform parent)
        {
            StarTravelWindow window = Ui.Make<StarTravelWindow>("TravelWindow", parent);
            ((RectTransform)window.transform).sizeDelta = new Vector2(300, 400);
            window.travelListMask = Ui.Make("Mask", window.transform, typeof(ScrollRect));
            window.travelList = Ui.Make("List", window.travelListMask.transform);
            window.ShowPanelCurve = window.HidePanelCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
            StarTravelListEntry entry = Ui.Prefab("TravelEntry", typeof(pellaNo.UI.gtImage)).AddComponent<StarTravelListEntry>();
            ((RectTransform)entry.transform).sizeDelta = new Vector2(300, 60);
            entry.backgrounds = Ui.Make("backgrounds", entry.transform);
            entry.leftIcons = Ui.Make("leftIcons", entry.transform);
            entry.rightIcons = Ui.Make("rightIcons", entry.transform);
            for (int i = 0; i < 3; i++)
            {
                if (i < 2)
                {
                    Ui.Make("bg" + i, entry.backgrounds.transform, typeof(Button), typeof(pellaNo.UI.gtImage)).SetActive(false);
                    Ui.Make("left" + i, entry.leftIcons.transform, typeof(pellaNo.UI.gtImage)).SetActive(false);
                }
                Ui.Make("right" + i, entry.rightIcons.transform, typeof(pellaNo.UI.gtImage)).SetActive(false);
            }
            foreach (string text in new[] { "cityText", "cityTextLocked", "neighborhoodText", "neighborhoodTextLocked" })
            {
                Ui.Set(entry, text, Ui.Make(text, entry.transform, typeof(Text)));
                ((GameObject)typeof(StarTravelListEntry).GetField(text).GetValue(entry)).SetActive(false);
            }
            entry.costObject = Ui.Make("cost", entry.transform);
            entry.costIcon = Ui.Make<Image>("costIcon", entry.costObject.transform);
            entry.costText = Ui.Text(entry.costObject.transform, "costText");
            entry.holder = Ui.Make("holder", entry.transform);
            window.locationPrefab = entry;
            return Ui.Fill(window, 0);
        }

        // A quest of the HUD's objective list, and the objective line it makes for each objective.
        static HudQuestView QuestPrefab()
        {
            HudQuestObjectiveView objective = Ui.Prefab("Objective").AddComponent<HudQuestObjectiveView>();
            Ui.Fill(objective);
            Ui.Button(objective.transform.Find("rushPanel"), "RushButton");
            HudQuestView quest = Ui.Prefab("Quest").AddComponent<HudQuestView>();
            Ui.Set(quest, "objectivesPrefab", (RectTransform)objective.transform);
            return Ui.Fill(quest);
        }

        // The level-up popup: its texts, and the collect button of its footer.
        static GameObject LevelUpDialog()
        {
            GameObject root = Ui.Prefab("LevelUpDialog");
            LevelupPopupView view = root.AddComponent<LevelupPopupView>();
            Ui.Set(view, "cards", new LevelUpCard[0]);
            Transform footer = Ui.Make("footer", Ui.Make("bg_popup", Ui.Make("LevelUp Panel", root.transform).transform).transform).transform;
            Ui.Button(footer, "collect_rewards_btn", view.CollectClicked);
            return root;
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

        // A character: its nav agent and mover, the player's or an AI's controller, and its front
        // spine with the back spine as its first child.
        static GameObject Character(string name, bool ai)
        {
            GameObject root = Ui.Prefab(name, typeof(NavMeshAgent));
            BaseCharacterController controller;
            if (ai)
            {
                controller = root.AddComponent<SimpleAiCharacterController>();
            }
            else
            {
                controller = root.AddComponent<PlayerCharacterController>();
                Ui.Set(controller, "tapGestures", root.AddComponent<StarSimpleTapGesture>());
            }
            StarCharacterMover mover = root.AddComponent<StarCharacterMover>();
            Ui.Set(mover, "charController", controller);
            Ui.Set(mover, "navAgent", root.GetComponent<NavMeshAgent>());
            GameObject front = Ui.Make("Front", root.transform);
            Ui.Skeleton(front);
            front.AddComponent<StarSpineComponent>();
            GameObject back = Ui.Make("Back", front.transform);
            Ui.Skeleton(back);
            back.AddComponent<StarSpineComponent>();
            return root;
        }

        // Prefabs/Utilities/PlayerNameInputBox: the popup, its close button, and the box with the
        // name field and its OK (a StarButton, the tutorial's) and Cancel buttons.
        static GameObject NameBoxPrefab()
        {
            GameObject root = Ui.Prefab("PlayerNameInputBox");
            GameObject box = Ui.Make("Box", root.transform);
            box.SetActive(false);
            StarPlayerNameInputBox nameBox = box.AddComponent<StarPlayerNameInputBox>();
            nameBox.inputField = Ui.Make<InputField>("NameField", box.transform);
            nameBox.inputField.characterLimit = 16;
            UnityEventTools.AddPersistentListener(Ui.Make<StarButton>("btn_ok", box.transform).onClick, nameBox.ValidateLastEnteredName);
            Ui.Button(box.transform, "Cancel", nameBox.Cancel);
            Ui.Button(root.transform, "btn_close", nameBox.DestroyPopup);
            return root;
        }
    }
}
