/*
 * Holds serialized grid spawn coordinates and a facing for a marker, defaulting to cell (0,0)
 * facing DownLeft.
 */
using UnityEngine;

using ZenroVel.Scripting.Actions;

public class CrewMarkerEditorDetails : MonoBehaviour {
	[SerializeField]public int GridSpawnX = 0;
	[SerializeField]public int GridSpawnY = 0;

	[SerializeField]public LoadCharacter.facing Facing = LoadCharacter.facing.DownLeft;

}
