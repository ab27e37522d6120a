using UnityEngine;

/// <summary>
/// Character orientation speed controller.
/// </summary>
public class CharacterOrientationSpeedController : MonoBehaviour
{
    [SerializeField]
	private float upDownWalkSpeed;
    [SerializeField]
	private IsoCharacterOrientationController orientationController;
    [SerializeField]
    private UnityEngine.NavMeshAgent navAgent;

	private StarSpineComponent spineComp;
	private SkeletonAnimation skeleton;
	private float initialWalkSpeed;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
		spineComp = GetComponent<StarSpineComponent>();
		skeleton = GetComponent<SkeletonAnimation>();
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
    {
		if (navAgent == null || orientationController == null)
			return;

		// The agent's starting speed is used as the side-to-side walking speed.
		initialWalkSpeed = navAgent.speed;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update()
	{
		if (navAgent == null || orientationController == null)
			return;

		// Example: with |UpDot| 0.5, the speed is halfway between the starting speed and
		// upDownWalkSpeed, so upDownWalkSpeed applies when moving fully up or down.
		navAgent.speed = Mathf.Lerp(initialWalkSpeed, upDownWalkSpeed, Mathf.Abs(orientationController.UpDot));
	}
}
