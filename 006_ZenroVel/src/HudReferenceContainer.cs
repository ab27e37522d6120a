using UnityEngine;

/// <remarks>
/// This class is just a container for hud specefic reference objects on the blue-print.
/// </remarks>
public class HudReferenceContainer : MonoBehaviour {
}
