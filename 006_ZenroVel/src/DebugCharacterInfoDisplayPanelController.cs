/*
 * Floating debug label on a character that shows its name and grid tile, refreshed every frame.
 * Refresh fills its cached references over several calls: the renderer and the character root on
 * the first call, then the NavMeshAgent and name, and only after that the position. The first
 * frames therefore show "0, 0" and the default name. It also matches the sign of its own X scale
 * to the character's, and it does nothing until Start has found an IsoGrid.
 */
using UnityEngine;
using ZenroVel.UI;
using UnityEngine.UI;

public class DebugCharacterInfoDisplayPanelController : MonoBehaviour
{
    #region Variables

    public GameObject Panel = null;
    public Text NameText = null;
    public Text PosText = null;
    private StarSpineComponent attachedComponent = null;
	private MeshRenderer anim = null;
	private Vector2 Position = new Vector2();
	private Canvas canvas = null;
	private IsoGrid grid = null;
	private Transform characterMainTx = null;
	private NavMeshAgent navAgent = null;
	private string Name = "Character name";
    #endregion
    #region Properties
    public StarSpineComponent AttachedComponent
    {
        get
        {
            return attachedComponent;
        }
        set
        {
            attachedComponent = value;
            // Before Start has found the grid, this Refresh returns immediately.
            Refresh();
        }
    }
    #endregion

    #region Unity API

    void Start()
    {
		grid = FindObjectOfType<IsoGrid>();
        Refresh();
    }

    void Update()
    {
		Refresh();
    }
    #endregion

    #region Methods
	private void Refresh(){
		// Reset on every call, so the label reads "0, 0" until the NavMeshAgent has been found.
		Position = Vector2.zero;
		if (grid == null)
		{
			return;
		}
		if (AttachedComponent != null)
		{
			if (anim == null)
			{
				anim = AttachedComponent.GetComponent<MeshRenderer>();
			}
			else
			{
				// From the second call onward, panel visibility follows whether the character's
				// renderer is enabled.
				Panel.SetActive(anim.enabled);
			}
			if (characterMainTx == null)
			{
				characterMainTx = AttachedComponent.transform.parent;
				// If the parent is itself a spine component, the character root is one level
				// higher.
				if (characterMainTx.GetComponent<StarSpineComponent>() != null)
				{
					characterMainTx = characterMainTx.parent;
				}
			}
			else if (navAgent == null)
			{
				navAgent = characterMainTx.GetComponentInChildren<NavMeshAgent>();
				Name = characterMainTx.name;
			}
			else if (navAgent != null)
			{
				Vector3 pos = navAgent.transform.position;
				Position = (Vector2)pos;
				if (grid != null)
				{
					Position = grid.GetTilePosition(pos);
				}
				
			}
			// A positive character X scale gives the label scale 1; zero or negative gives -1.
			if(AttachedComponent.transform.localScale.x > 0)
			{
				if(transform.localScale.x < 0)
				{
					transform.localScale = new Vector3(1,1,1);
				}
			}
			else
			if(transform.localScale.x > 0)
			{
				transform.localScale = new Vector3(-1,1,1);
			}
		}
		if(canvas == null){
			canvas = GetComponent<Canvas>();
		}else{
			canvas.overrideSorting = true;
			canvas.sortingLayerName = "Hud";
		}
		if(NameText != null && NameText.name != Name){
			NameText.text = Name;
		}
		// Coordinates are truncated to ints; for example, (3.7, -2.2) gives "3, -2". The text is
		// assigned only when it changes.
		string v = ((int)Position.x) + ", " + ((int)Position.y);
        if (PosText != null && PosText.text != v )
        {
			PosText.text = v;
        }
	}
    #endregion
}
