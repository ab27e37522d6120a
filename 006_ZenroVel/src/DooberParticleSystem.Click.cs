using UnityEngine;

/// <summary>
/// Collecting the doobers with a click.
/// </summary>
public partial class DooberParticleSystem
{
    /// <summary>
    /// A click on the collider collects every doober at once: the system is cleared, and
    /// LateUpdate awards each particle that went in the same frame. Without a collider or a main
    /// camera a click collects nothing.
    /// </summary>
    private void OnMouseDown()
    {
        if (collider == null || Camera.main == null)
        {
            return;
        }

        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (collider.Raycast(ray, out hit, Mathf.Infinity))
        {
            pSystem.Clear();
        }
    }
}
