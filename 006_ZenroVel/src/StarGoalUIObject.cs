using UnityEngine;
using pellaNo.UI;

/// <summary>
/// A quest's goal box in the goals list: closed it shows only the quest's header row, open it also
/// shows one row per goal with its completed mark. The list moves the boxes below by the height
/// difference when one opens or closes.
/// </summary>
public class StarGoalUIObject : gtUIObject
{
	public gtImage background;
	public GameObject goalsContainer;

	/// <summary>
	/// One completed mark per goal, in goal order.
	/// </summary>
	public GameObject[] goalCompletedMarks = new GameObject[0];

	public float closedHeight = 80.0f;
	public float goalRowHeight = 40.0f;

	private GoalUIState currentState = GoalUIState.Closed;

	public GoalUIState CurrentState
	{
		get { return currentState; }
	}

	/// <summary>
	/// The open box's height: the header row and one row per goal.
	/// </summary>
	public float Height
	{
		get { return closedHeight + goalRowHeight * goalCompletedMarks.Length; }
	}

	public void OpenBox()
	{
		if (goalsContainer != null)
		{
			goalsContainer.SetActive(true);
		}
		currentState = GoalUIState.Open;
	}

	public void CloseBox()
	{
		if (goalsContainer != null)
		{
			goalsContainer.SetActive(false);
		}
		currentState = GoalUIState.Closed;
	}

	public void SetGoalCompleted(int goalIndex, bool completed)
	{
		if (goalIndex < 0 || goalIndex >= goalCompletedMarks.Length || goalCompletedMarks[goalIndex] == null)
		{
			return;
		}
		goalCompletedMarks[goalIndex].SetActive(completed);
	}

	public void Destroy()
	{
		Destroy(gameObject);
	}
}
