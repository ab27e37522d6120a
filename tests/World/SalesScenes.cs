using UnityEditor.Events;
using UnityEngine;
using UnityEngine.UI;

namespace ZenroVel.Tests.World
{
    /// <summary>The prefabs of the song sales and the shop's sales, made as the prefabs hold them.</summary>
    static class SalesScenes
    {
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
