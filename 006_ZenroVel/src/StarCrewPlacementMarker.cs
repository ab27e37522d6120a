/*
 * A placement marker for one crew role. SetData picks a prefab by the required occupation and
 * spawns it as a clickable child. Clicking it asks the opener to show contacts for that role.
 * Every marker hears the InviteToProject event, but only the marker named in the event data spawns
 * the chosen NPC at its grid cell. That marker sets the NPC's facing one frame later and its role
 * animation a frame after that, then hides itself.
 */
using pellaNo;
using pellaNo.Manager;
using UnityEngine;
using UnityEngine.UI;

public class StarCrewPlacementMarker : MonoBehaviour
{
    [SerializeField]
    private ContactsOpener opener = null;

    [SerializeField]
    private GameObject generalCrewMarker = null;

    [SerializeField]
    private GameObject danceCrewMarker = null;

    [SerializeField]
    private GameObject djCrewMarker = null;

    [SerializeField]
    private GameObject hypeManCrewMarker = null;

    [SerializeField]
    private GameObject rapperCrewMarker = null;

    [SerializeField]
    private GameObject stylistCrewMarker = null;

    [SerializeField]
    private GameObject singerCrewMarker = null;

    [SerializeField]
    public int GridSpawnX = 0;

    [SerializeField]
    public int GridSpawnY = 0;

    [SerializeField]
    public ZenroVel.Scripting.Actions.LoadCharacter.facing Facing = ZenroVel.Scripting.Actions.LoadCharacter.facing.DownLeft;

    [SerializeField]
    public string DjAnimation = "PerformanceDJ";

    [SerializeField]
    public string DancerAnimation = "DanceHipPoppingNPC";

    [SerializeField]
    public string HypeManAnimation = "PerformanceHypeman";

    [SerializeField]
    public string RapperAnimation = "PerformanceRap";

    [SerializeField]
    public string SingerAnimation = "PerformanceSinging";

    [SerializeField]
    public string StylistAnimation = string.Empty;

    [SerializeField]
    private CrewMarkerDataModel _model;

    public StarContactManager.CrewOccupationType RequiredOccupation
    {
        get
        {
            // With no model assigned, this reports None (value 0).
            return (StarContactManager.CrewOccupationType)((_model == null) ? 0 : (int)_model.RequiredOccupation);
        }

        set
        {
            if (_model == null)
            {
                _model = new CrewMarkerDataModel();
            }

            _model.RequiredOccupation = value;
        }
    }

    private void Awake()
    {
        Image image = GetComponent<Image>();
        if (image != null)
        {
            // The marker's own Image is hidden, so only the spawned child prefab shows.
            image.enabled = false;
        }
    }

    // Use this for initialization
    public void Start()
    {
        gtGameManager.instance.EventHandler.AddCallback(EContactsWindow.InviteToProject, CrewInviteCallback, null, true);
    }

    public void OnDestroy()
    {
        // Removing the callback here stops a destroyed marker from receiving invite events.
        gtGameManager.instance.RemoveCallbacks(EContactsWindow.InviteToProject, CrewInviteCallback);
    }

    public void SetPosition(MarkerManager.MarkerPositionModel posModel)
    {
        transform.position = posModel.Position;
        transform.localRotation = Quaternion.identity;
        GridSpawnX = posModel.GridSpawnX;
        GridSpawnY = posModel.GridSpawnY;
        Facing = posModel.Facing;
    }

    public void SetData(CrewMarkerDataModel cmdm)
    {
        _model = cmdm;

        GameObject crewMarkerPrefab;
        // None and any unlisted value fall back to the general marker prefab.
        switch (_model.RequiredOccupation)
        {
            case StarContactManager.CrewOccupationType.Stylist:
                crewMarkerPrefab = stylistCrewMarker;
                break;

            case StarContactManager.CrewOccupationType.Dancer:
                crewMarkerPrefab = danceCrewMarker;
                break;

            case StarContactManager.CrewOccupationType.DJ:
                crewMarkerPrefab = djCrewMarker;
                break;

            case StarContactManager.CrewOccupationType.HypeMan:
                crewMarkerPrefab = hypeManCrewMarker;
                break;

            case StarContactManager.CrewOccupationType.Rapper:
                crewMarkerPrefab = rapperCrewMarker;
                break;

            case StarContactManager.CrewOccupationType.Singer:
                crewMarkerPrefab = singerCrewMarker;
                break;

            default:
                crewMarkerPrefab = generalCrewMarker;
                break;
        }

        // A missing prefab or Button leaves the GameObject's active state unchanged.
        if (null == crewMarkerPrefab)
        {
            return;
        }

        GameObject newMarker = Instantiate(crewMarkerPrefab);
        newMarker.transform.SetParent(transform, false);
        newMarker.name = "Add Crew " + _model.RequiredOccupation;

        Button button = newMarker.GetComponent<Button>();
        if (null == button)
        {
            return;
        }

        button.onClick.AddListener(MarkerIsSelected);
        // The marker is shown only after the click listener is attached.
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns null for None, and the caller then skips setting an animation.
    /// </summary>
    private string GetAnimationFromRole(StarContactManager.CrewOccupationType type)
	{
		switch (type)
        {
			case StarContactManager.CrewOccupationType.DJ:
				return DjAnimation;

			case StarContactManager.CrewOccupationType.Dancer:
				return DancerAnimation;

			case StarContactManager.CrewOccupationType.HypeMan:
				return HypeManAnimation;

			case StarContactManager.CrewOccupationType.Rapper:
				return RapperAnimation;

			case StarContactManager.CrewOccupationType.Singer:
				return SingerAnimation;

            case StarContactManager.CrewOccupationType.Stylist:
                return StylistAnimation;
		}

		return null;
	}

	public void MarkerIsSelected()
    {
        opener.OpenProjectsContacts(_model.RequiredOccupation, this);
	}

	public void CrewInviteCallback(pellaNo.gtEvent e)
	{
		StarContactsWindow.InviteEventData data = (StarContactsWindow.InviteEventData)e.UserData;
		// The event reaches every registered marker, so each one ignores data meant for another.
		if (data.marker != this)
		{
			return;
		}

		CrewMemberSelected(data.key);
	}

	public void CrewMemberSelected(string key)
	{
		// With no TestAISpawner in the scene, nothing spawns and the marker stays visible.
		TestAISpawner aiSpawner = (TestAISpawner)GameObject.FindObjectOfType(typeof(TestAISpawner));
		if (aiSpawner == null)
		{
			return;
		}

        StarNPCPrefabManager manager = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>();
        NPCData crew = manager.GetNPC(key);

        // An unknown key spawns the TestNPC prefab from Resources with an empty key and no
        // customization.
        GameObject npc = crew != null
            ? aiSpawner.SpawnAt(GridSpawnX, GridSpawnY, crew.GetCharacterPrefab(), crew.DefaultCustomization, key, true)
            : aiSpawner.SpawnAt(
                GridSpawnX, GridSpawnY, (GameObject)Resources.Load("Prefabs/Characters/TestNPC"), null, string.Empty, true);
        npc.name = name + "_" + key;

        CharacterMovementAnimationsController mac = npc.GetComponentInChildren<CharacterMovementAnimationsController>();
		if (mac != null)
		{
			mac.enabled = false;
		}

		// Facing is applied one frame after spawning and the animation one frame later, in that
		// order. The coroutines run on ScriptManager, so deactivating this marker below does not
		// stop them.
		ScriptManager.Instance.StartCoroutine(ScriptManager.WaitOneFrame(() =>
		{
			// Converts Facing to CharacterOrientation by underlying value.
			CharacterOrientation o = (CharacterOrientation)Facing;

			IsoCharacterOrientationController icoc = npc.GetComponentInChildren<IsoCharacterOrientationController>();
			if (icoc != null)
			{
				icoc.Reorient(o);
			}

			ScriptManager.Instance.StartCoroutine(ScriptManager.WaitOneFrame(() =>
			{
				StarSpineComponent spine = npc.GetComponentInChildren<StarSpineComponent>();
				string animationName = GetAnimationFromRole(_model.RequiredOccupation);
				if (spine != null && !string.IsNullOrEmpty(animationName))
				{
					spine.SetAnimationType(animationName);
				}
			}));
		}));

        gameObject.SetActive(false);
	}
}
