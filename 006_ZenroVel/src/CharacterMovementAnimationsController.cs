using System.Collections;
using System.Collections.Generic;
using pellaNo.Utilities;
using Spine;
using UnityEngine;
using static pellaNo.gtLogger;

/// <summary>
/// Character movement animations controller.
/// Heavily reliant on StarCharacterMover for positioning, including rotation location.
/// 
/// </summary>
public class CharacterMovementAnimationsController : MonoBehaviour
{
    [SerializeField]
	private StarCharacterMover charMover;
    [SerializeField]
	private IsoCharacterOrientationController orientationController;
    [SerializeField]
	private StarSpineComponent starSpine;
    [SerializeField]
	private StarSpineComponent backSpine;
    [SerializeField]
	private string sitAnim;

	//Primarily for test purposes - set an alpha only on make character
	[Range(0, 1)]
	public float testAlpha;

    [HideInInspector]
    public bool isChatCharacter;

	/// <summary>
	/// Gets or sets a value indicating whether the current orientation is back.
	/// </summary>
    public bool IsBackOriented { get; set; }
    private string walkAnim = "Walk";
	private bool isStill;
	private bool isMoving;
	private bool isSitting;
	private float currentTime;
	private float timeForNextIdle;
    private float animationTime;
	private SkeletonAnimation frontSkelAnim;
	private SkeletonAnimation backSkelAnim;
	private Spine.Animation frontWalkShort;
	private Spine.Animation backWalkShort;

    public bool IsPlayer;
    private StarSimpleTapGesture playerTapControls;


	private IEnumerator Start()
	{
		// Waits one frame so the spine components are set up before they are read.
		yield return null;

        // note: Character's animations don't follow spine animation events. So they'll need manual resets when changing animation types.
        orientationController.NewVerticalOrientation += OnNewVerticalOrientation;
        starSpine.SetAnimationType("Idle");
        if(backSpine != null)
		    backSpine.SetAnimationType("Idle");
		
		frontSkelAnim = gameObject.GetComponent<SkeletonAnimation>();
		if(backSpine != null)
			backSkelAnim = backSpine.gameObject.GetComponent<SkeletonAnimation>();

		var walkAnimSets = starSpine.info.animationSets[gtHelpers.Hash("Walk")];
		// The short walk used for leg syncing is the second entry of the Walk set; with one entry
		// no syncing is done.
		if (walkAnimSets.Count > 1)
		{
			string frontSkelAnimName = starSpine.info.animationSets[gtHelpers.Hash("Walk")][1].animationName;
			frontWalkShort = frontSkelAnim.skeletonDataAsset.GetSkeletonData(true).FindAnimation(frontSkelAnimName);
		}

        // The back skeleton's short walk is found only if that object is active when Start runs.
        if (backSpine != null && backSpine.gameObject.activeInHierarchy)
        {
            var backWalkAnimSets = backSpine.info.animationSets[gtHelpers.Hash("Walk")];
            if (backWalkAnimSets.Count > 1)
            {
                string backSkelAnimName = backSpine.info.animationSets[gtHelpers.Hash("Walk")][1].animationName;
                backWalkShort = backSkelAnim.skeletonDataAsset.GetSkeletonData(true).FindAnimation(backSkelAnimName);
                   
            }
        }

	    if (IsPlayer)
	    {
	        playerTapControls = GetComponent<StarSimpleTapGesture>();
            if (playerTapControls == null)
                gtLogger.LogError("Issue finding player tap control. \n Attached to " + gameObject.name + " which should be the playerview");
	    }
	}

    /// <summary>
    /// Raises the new vertical orientation event.
    /// This will set the correct skeleton.
    /// </summary>
    /// <param name="obj">If set to <c>true</c> is back oriented.</param>
    private void OnNewVerticalOrientation(bool obj)
    {
        // A back orientation counts only while the back skeleton is active; otherwise the front
        // skeleton stays in use.
        IsBackOriented = obj && backSpine != null && backSpine.gameObject.activeInHierarchy;
        StarSpineComponent curSpineRef = IsBackOriented ? backSpine : starSpine;
        if (charMover.IsMoving)
        {
            PlayMove(curSpineRef);
        }
        else
        {
            PlayIdle(curSpineRef);
        }
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        // animationTime is never reset, so the walk mix keeps sampling the short walk from a time
        // that keeps rising.
        animationTime += Time.deltaTime;

        StarSpineComponent curSpineRef = IsBackOriented ? backSpine : starSpine;
        if (charMover.IsMoving)
        {
            // The flags make each animation start only once per state change instead of every
            // frame.
            if (!isMoving)
                PlayMove(curSpineRef);

            if (backWalkShort != null && frontWalkShort != null)
            {
                // Sync the animation times between the forward and back walk animation.
                // such that the legs are walking in unison, with respect to back or forward oriented character.

                // Mulitplied the updot by 1.2f to smooth the transition between the two animations rather than linear transition.
                // but still lerp so we don't have an abrupt change on the first step.
                var animLerp = Mathf.Abs(orientationController.UpDot);
                // Example: |UpDot| 0.95 gives 0.05, which becomes a weight of 1; anything up to
                // 0.9 gives 0, so the blend is either fully on or off.
                animLerp = Mathf.Max(animLerp - 0.9f, 0);
                animLerp = (animLerp > 0 ) ? 1: 0;
				// Only the front skeleton is mixed; the back skeleton keeps its own walk.
				if (!IsBackOriented)
				{
					frontWalkShort.Mix(frontSkelAnim.Skeleton, animationTime, animationTime, true, new ExposedList<Spine.Event>(),
									   animLerp);
					frontSkelAnim.Skeleton.UpdateWorldTransform();
				}
            }
        }
        else if (charMover.IsSitting)
        {
            if(!isSitting)
                PlaySit(curSpineRef);
        }
        else
        {
            // need to preserve orientation and use animSpeed and maybe a break time
            if (!isStill)
            {
                PlayIdle(curSpineRef);

                // After it is idle, a back-facing character turns to face down on the same side,
                // but only when ShouldReorientOnIdle allows it.
                if (IsBackOriented && ShouldReorientOnIdle())
                {
                    // most likely never again going to flip to the forward facing orientation - Back-Left == Forward-Left. Same for Back-Right == Forward-Right.
                    var bitFlag = orientationController.HasBitFlag(orientationController.CurrentOrientation, CharacterOrientation.Left) ? CharacterOrientation.Left : CharacterOrientation.Right;
                    var targetReorient = CharacterOrientation.Down | bitFlag;
                    orientationController.Reorient(targetReorient);
                }
            }
        }
    }

    /// <summary>
    /// refers to the scenario where the character, has been moved to face back orientation due to wall collision.
    /// then the idle state will force set the orientation to forward.
    /// </summary>
    /// <returns></returns>
    private bool ShouldReorientOnIdle()
    {
        // The player is turned only while tap controls are present and enabled; other characters
        // only when they are chat characters.
        if(IsPlayer)
        {
            return playerTapControls != null && playerTapControls.enabled;
        }
        else
        {
            return isChatCharacter;
        }
    }

	private void PlayIdle(StarSpineComponent spineComp)
	{
		// The idle, move and sit helpers each set exactly one of the three state flags.
		spineComp.PlayAnimationType("Idle", -1, false, true);
		isMoving = false;
		isSitting = false;
		isStill = true;
	}

	private void PlayMove(StarSpineComponent spineComp)
	{
		spineComp.PlayAnimationType(walkAnim, 0, true, false);
		isMoving = true;
		isSitting = false;
		isStill = false;
	}

	private void PlaySit(StarSpineComponent spineComp)
	{
		spineComp.PlayAnimationType(sitAnim, -1, false, false);
		isMoving = false;
		isSitting = true;
		isStill = false;
	}
}
