/*
 * Walks the character to a grid tile through the mover, then, when the move completes, calls Sit
 * facing down-left for each entity on that tile that reports an open seat.
 */
using UnityEngine;

/// <summary>
/// Character interaction controller.
/// </summary>
public class CharacterInteractionController : MonoBehaviour
{
	public StarCharacterMover mover;
	public CharacterMovementAnimationsController animController;
	private IsoGrid grid;

	void Start()
	{
		grid = FindObjectOfType<IsoGrid>();
	}

	#region TEMP TEST
	void Update()	
	{
	}
	
	public void RobButtonTest()
	{
		InteractWithTile(11, 9);
	}
	#endregion ----------

	public void InteractWithTile(int gridX, int gridY)
	{
		if (grid == null)
			return;

		var tileWorldPos = grid.GetTileWorldPosition(gridX, gridY);

		Vector3 offset = Vector3.zero;
		// The lambda captures the tile coordinates, so the completion callback searches the same
		// tile the character was sent to.
		mover.SetupMove(tileWorldPos + offset, () => OnMovementComplete(gridX, gridY));
	}

	private void OnMovementComplete(int gridX, int gridY)
	{
		if (grid == null)
			return;

		var entitiesOnTile = grid.GetEntitiesOnTile(gridX, gridY);
		if (entitiesOnTile.Count > 0)
		{
			foreach (var entity in entitiesOnTile)
			{
				var openSeat = entity.GetOpenSeatSlot(0);
				// Only a non-negative slot index counts as a free seat.
				if (openSeat >= 0)
				{
					var seatPosition = entity.GetSeatWorldPos(openSeat);

					var characterOrientation = CharacterOrientation.Down | CharacterOrientation.Left;

					mover.Sit(seatPosition, characterOrientation);
				}
			}
		}
	}
}
