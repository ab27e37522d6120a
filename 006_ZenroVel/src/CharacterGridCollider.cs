using pellaNo.Manager;
using UnityEngine;
using UnityEngine.EventSystems;
using static pellaNo.gtLogger;

/// <summary>
/// Character grid collider.
/// </summary>
public class CharacterGridCollider : MonoBehaviour
{	
	public GameObject[] receivers;

    private GridColliderEventData data;
	private IsoGrid isoGrid;
    private GridObstacleCollider previousCollider;
	/// <summary>
	/// A sphere collider is expected on this object, since the grid looks up draw order from it.
	/// </summary>
	private SphereCollider collider;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
		data = new GridColliderEventData();
        isoGrid = FindObjectOfType<IsoGrid>();
		collider = gameObject.GetComponent<SphereCollider>();
        
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        //we need to inform the triggerer of our position
        TryTriggerEnter();
    }

    /// <summary>
    /// Attempts to find and trigger enter with a obstacle collider.
    /// </summary>
    public void TryTriggerEnter()
    {
        var parentGo = gameObject.transform.parent.gameObject;
        Collider col = isoGrid.GetDrawOrderForCollider(collider);
        if(col != null)
            OnTriggerEnter(col);
    }

	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
    public void OnTriggerEnter(Collider other)
    {
		// SetData returns true when the collider has no GridObstacleCollider; such colliders are
		// ignored and nothing is sent.
		if (SetData(other))
			return;

		// Just send it to whoever - RobotTextAdventurePlayer or TapToWalkController or CharacterInteractionController
		for (int i = 0; i < receivers.Length; i++)
            if(receivers[i] != null)
                 ExecuteEvents.Execute(receivers[i], data, cellEventFuncEntered);
    }

    /// <summary>
    /// Sends the given cell to receivers without changing occupancy or the draw order.
    /// </summary>
    public void ForceUpdate(GridObstacleCollider gridCollider)
    {
        this.data.cellX = gridCollider.gridPosX;
        this.data.cellY = gridCollider.gridPosY;
        this.data.drawingOrder = gridCollider.drawingOrder;
        for (int i = 0; i < receivers.Length; i++)
            if (receivers[i] != null)
                ExecuteEvents.Execute(receivers[i], this.data, cellEventFuncEntered);
    }

    #region ExecuteCore Events
    /// <summary>
    /// Receivers must implement IGridCollider; the event data is cast back to GridColliderEventData
    /// before use.
    /// </summary>
    private static readonly ExecuteEvents.EventFunction<IGridCollider> cellEventFuncEntered =
        delegate (IGridCollider handler, BaseEventData data)
        {
            var targetData = ExecuteEvents.ValidateEventData<GridColliderEventData>(data);
            handler.EnteredCell(targetData);
        };

    private static readonly ExecuteEvents.EventFunction<IGridCollider> cellEventFuncExit =
            delegate (IGridCollider handler, BaseEventData data)
            {
                var targetData = ExecuteEvents.ValidateEventData<GridColliderEventData>(data);
                handler.ExitedCell(targetData);
            };
    #endregion

    private bool SetData(Collider other, bool isEnter = true)
    {
        var obstacleCollider = other.gameObject.GetComponent<GridObstacleCollider>();

		if (obstacleCollider == null)
			return true;

        // Update the Current Occupiers of the GridObstacleCollider.
        //   When we enter a tile, we add ourselves to the grid cell
        //		and remove ourself from the preivous cell
        if (isEnter)
        {

            obstacleCollider.AddToOccupied(this);
            if (previousCollider != null)
                previousCollider.RemoveFromOccupied(this);
            this.previousCollider = obstacleCollider;
        }

		// Draw order is refreshed before the data is read, so receivers get the cell's updated
		// drawingOrder.
		isoGrid.UpdateDrawOrder();

		// Roll the data into something we can send out
		this.data.cellX = obstacleCollider.gridPosX;
		this.data.cellY = obstacleCollider.gridPosY;
		this.data.drawingOrder = obstacleCollider.drawingOrder;

		return false;
    }

	public void OnTriggerExit(Collider other)
	{
	}

}

/// <summary>
/// Grid collider event data.
/// </summary>
public class GridColliderEventData : BaseEventData
{
    public int cellX;
    public int cellY;
    public int drawingOrder;

    /// <summary>
    /// Initializes a new instance of the <see cref="GridColliderEventData"/> class.
    /// </summary>
    public GridColliderEventData() : base(null)
    {
    }
}
