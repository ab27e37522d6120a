using System.Linq;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.World
{
    /// <summary>The prefabs of the song sales and the shop's sales, made as the prefabs hold them.</summary>
    static class SalesScenes
    {
        /// <summary>Presses a button of the dialog that shows the text, once it shows.</summary>
        public static void Press(StartedProgram program, string body, string button)
        {
            GenericDialogView dialog = null;
            Assert.True(program.RunUntil(() => (dialog = Object.FindObjectsOfType<GenericDialogView>().FirstOrDefault(d => d.GetComponentsInChildren<Text>().Any(t => t.text == body))) != null));
            Ui.Click(dialog.GetComponentsInChildren<Button>().First(b => b.name == button));
        }

        // The royalty check popup: the check (its signature and texts) and its OK button.
        public static GameObject RoyaltyCheckDialog()
        {
            GameObject root = Ui.Prefab("RoyaltyCheckDialog");
            RoyaltyCheckPopupview view = Ui.Fill(root.AddComponent<RoyaltyCheckPopupview>());
            // the check's two faces: the week's countdown, and the paid check
            foreach (string mode in new[] { "PendingMode", "ExpiredMode" })
            {
                GameObject face = Ui.Make(mode, root.transform);
                face.SetActive(false);
                UnityEventTools.AddBoolPersistentListener((UnityEngine.Events.UnityEvent)typeof(RoyaltyCheckPopupview).GetField(mode).GetValue(view), face.SetActive, true);
            }
            Ui.Button(root.transform, "Btn OK", view.OkClicked);
            return root;
        }

        // The brand popup: its picture, the item's thumbnail, the text, and its store and close buttons.
        public static GameObject BrandDialog()
        {
            GameObject root = Ui.Prefab("BrandDialog");
            BrandPopupView view = Ui.Fill(root.AddComponent<BrandPopupView>());
            Ui.Button(root.transform, "Btn Store", view.OnGoToStoreClicked);
            Ui.Button(root.transform, "Btn Close", view.OnClose);
            return root;
        }

        // MainHud's mystery box: the box's preview (its texts, images, the preview character and its
        // open and close buttons) and the window where its eight boxes are opened; the controller
        // that reads the replacement categories.
        public static void MysteryBox(Transform hud)
        {
            Ui.Make<MysteryBoxController>("MysteryBoxController", hud);
            MysteryBoxPreviewUI preview = Ui.Make<MysteryBoxPreviewUI>("MysteryBoxPreview", hud);
            Transform box = (preview.boxObject = Ui.Make("Box", preview.transform)).transform;
            preview.boxImage = Ui.Make("BoxImage", box, typeof(Image)).AddComponent<StarSpriteBundleLoader>();
            preview.charSpawner = Ui.Make<StarDisplayCharacterSpawner>("CharSpawner", box);
            Ui.Set(preview.charSpawner, "girl", Scenes.DisplayCharacter("NPC Character"));
            Ui.Set(preview.charSpawner, "guy", Scenes.DisplayCharacter("NPC Guy Character"));
            Ui.Set(preview.charSpawner, "overrideSortingLayer", string.Empty);
            for (int i = 0; i < preview.previewImages.Length; i++)
                preview.previewImages[i] = Ui.Make<StarSpriteBundleLoader>("Preview" + i, box);
            Ui.Fill(preview);
            preview.boxObject.SetActive(false);
            Ui.Button(box, "Btn Open", preview.ShowBoxOpenWindow);
            Ui.Button(box, "Btn Close", preview.HideWindow);
            MysteryBoxOpenWindow window = preview.boxOpenWindow;
            for (int i = 0; i < window.mysteryBoxCards.Length; i++)
            {
                MysteryBoxOpenCard card = Ui.Make<MysteryBoxOpenCard>("Card" + i, window.transform);
                card.bgImage = Ui.Make<Image>("bg", card.transform);
                card.bgImageLoader = card.bgImage.gameObject.AddComponent<StarSpriteBundleLoader>();
                card.openButton = Ui.Button(card.transform, "Btn Open", card.OnClick);
                window.mysteryBoxCards[i] = Ui.Fill(card);
            }
            Ui.Fill(window);
            Ui.Button(window.DoneBtn.transform, "Btn Done", window.OnDoneClicked);
            Ui.Button(window.OpenAnotherBtn.transform, "Btn Open Another", window.OnOpenAnotherClicked);
            Ui.Button(window.CollectBtn.transform, "Btn Collect", window.OnCollectClicked);
            window.gameObject.SetActive(false);
        }

        // The lyrics share dialog that loadscene's StarSocialUtil holds: its texts, image and the
        // continue and share buttons.
        public static GameObject ShareRapDialog()
        {
            GameObject root = Ui.Prefab("ShareRapDialog");
            StarShareRapDialogController dialog = root.AddComponent<StarShareRapDialogController>();
            Ui.Set(dialog, "cancelButton", Ui.Button(root.transform, "Btn Continue", dialog.OnCancelClicked));
            Ui.Set(dialog, "shareButton", Ui.Button(root.transform, "Btn Share", dialog.OnShareClicked));
            Ui.Fill(dialog);
            return root;
        }
    }
}
