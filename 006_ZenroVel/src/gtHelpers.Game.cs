using UnityEngine;
using pellaNo;
using pellaNo.Manager;

/// <summary>
/// The gtHelpers members that read the game's own state (the game manager's settings and the
/// variable table).
/// </summary>
public static partial class gtHelpers
{
    // Used while no game manager exists yet: the first Awake runs SetIs2xDevice before the
    // manager has registered itself. Same value as gtGameManager.threshold2x.
    private static readonly Vector2 kDefaultThreshold2x = new Vector2(1920, 1080);

    /// <summary>
    /// Decides once per Awake whether the 2x art is used: the screen's long side must reach the
    /// threshold's x and its short side the threshold's y (either orientation), or, in the editor,
    /// force2xInEditor is set on the game manager.
    /// </summary>
    public static void SetIs2xDevice()
    {
        gtGameManager manager = gtGameManager.instance;
        Vector2 threshold = manager != null ? manager.threshold2x : kDefaultThreshold2x;
        int longSide = Mathf.Max(Screen.width, Screen.height);
        int shortSide = Mathf.Min(Screen.width, Screen.height);
        is2xDevice = (longSide >= threshold.x && shortSide >= threshold.y)
            || (Application.isEditor && manager != null && manager.force2xInEditor);
    }

    /// <summary>
    /// A device with at most 1 GB of memory counts as low end.
    /// </summary>
    public static bool GetIsLowEndDevice()
    {
        return SystemInfo.systemMemorySize <= 1024;
    }

    /// <summary>
    /// The first-time user experience is over once the script sets ftue3_done to 1 (the same flag
    /// that switches the FTUE guides off).
    /// </summary>
    public static bool isFTUEComplete()
    {
        return gtVariableTable.GetValue("ftue3_done") == 1;
    }
}
