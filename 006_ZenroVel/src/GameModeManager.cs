using UnityEngine;

/// <summary>
/// The component of the "Prefabs/Game Mode Canvas" prefab that ShowGameModeUI opens under the HUD
/// while no game mode is chosen yet ("game_mode" is zero). The callers look it up and call
/// nothing on it.
/// </summary>
public class GameModeManager : MonoBehaviour
{
}
