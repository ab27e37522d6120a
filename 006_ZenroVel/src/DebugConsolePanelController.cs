using UnityEngine;
using pellaNo.gtDebug;

public class DebugConsolePanelController : DebugDisplayPanelController
{
    public override void EnablePanel()
    {
        base.EnablePanel();
        DebugHud hud = content.GetComponentInChildren<DebugHud>();
        // DebugHud may be absent from the content, so it is toggled only when found.
        if(hud)
            hud.SetActive(true);
    }

    public override void DisablePanel()
    {
        base.DisablePanel();
        // A panel that is not persistent has had its content, and the DebugHud in it, destroyed.
        DebugHud hud = content != null ? content.GetComponentInChildren<DebugHud>() : null;
        if(hud)
            hud.SetActive(false);
    }
}
