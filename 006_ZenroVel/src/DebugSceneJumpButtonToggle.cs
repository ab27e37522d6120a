/*
 * Shows or hides a HUD object on each call, based on whether it is currently active in the
 * hierarchy.
 */
using UnityEngine;

public class DebugSceneJumpButtonToggle : MonoBehaviour
{
    public GameObject jumpButtonHud;

    public void ToggleSceneJump()
    {
        if(jumpButtonHud.activeInHierarchy)
        {
            jumpButtonHud.SetActive(false);
        }
        else
        {
            jumpButtonHud.SetActive(true);
        }
    }
}
