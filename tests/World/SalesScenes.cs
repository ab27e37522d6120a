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
