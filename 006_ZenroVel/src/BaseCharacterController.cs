using UnityEngine;

public abstract class BaseCharacterController : MonoBehaviour
{
	/// <summary>
	/// Flags enum to disable certain character movements while in inventory controller screens.
	/// </summary>
	[System.FlagsAttribute]
	public enum MovementDisableFlag
	{
		None = 0,
		ChatLog = 1,
		ClothingStore = (1 << 1),
		ChatTyping = (1 << 2),
		Beatbook = (1 << 3),
	}

	/// <summary>
	/// Disables that portion of movement
	/// </summary>
	/// <param name="flag">Flag.</param>
	public void DisableMovement(MovementDisableFlag flag)
	{
		disableState |= flag;
	}

	/// <summary>
	/// Re-enables movement 
	/// </summary>
	/// <param name="flag">Flag.</param>
	public void EnableMovement(MovementDisableFlag flag)
	{
		// Clearing one flag leaves the others set; clearing one that was never set does nothing.
		disableState &= ~flag;
	}

	/// <summary>
	/// Determines whether any portion of movement is disabled.
	/// </summary>
	/// <returns><c>true</c> if this instance is movement is disabled; otherwise, <c>false</c>.</returns>
	public bool IsMovementDisabled()
	{
		return (disableState != MovementDisableFlag.None);
	}

	private MovementDisableFlag disableState = MovementDisableFlag.None;

	public event System.Action<Vector3> MoveToPosition;

	public void RaiseMoveToPosition(Vector3 position)
	{
		// While any flag is set, move requests are dropped, not queued.
		if (IsMovementDisabled())
		{
			return;
		}

		if (MoveToPosition != null)
		{
			MoveToPosition(position);
		}
	}
}
