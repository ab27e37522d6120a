/*
 * Turns an isometric character to face its movement by comparing the frame-to-frame direction
 * against UpVector and RightVector. Update works out the direction, and DetermineOrientation picks
 * one of four diagonal facings. Reorient mirrors the object on the x axis when left and right
 * change, and swaps the front and back Spine meshes when up and down change. Setting Visible to
 * false hides both meshes, and the public Reorient lets other code force a facing.
 */
using JetBrains.Annotations;
using UnityEngine;
using System;
using UnityEngine.EventSystems;


public class IsoCharacterOrientationController : MonoBehaviour
{
	public Vector3 UpVector;
    public Vector3 RightVector;

    public GameObject Front;
    public GameObject Back;
    
    [SerializeField]
    private StarCharacterMover charMover;

    [UsedImplicitly]
    public float UpDot { get; private set; }
    
    [UsedImplicitly]
    public float LeftDot { get; private set; }
    
    [UsedImplicitly]
    public float RightDot { get; private set; }
    
    [UsedImplicitly]
    public float DownDot { get; private set; }
    
    public CharacterOrientation CurrentOrientation { get; private set; }

    /// <summary>
    /// Starts equal to CurrentOrientation (down-right), so the first change is compared with that
    /// facing.
    /// </summary>
    private CharacterOrientation lastOrientation = CharacterOrientation.Down | CharacterOrientation.Right;
    private Vector3 lastScreenPos;
    /// <summary>
    /// Subtracted from both the current and the previous position, so it cancels out of the
    /// movement direction.
    /// </summary>
    private Vector3 startingCameraPosition;
    private Camera camera;
	private StarSpineComponent frontSpine;
	private StarSpineComponent backSpine;
    
	private bool visible = true;
	public bool Visible
	{
		get { return visible; }
		set { visible = value; SetVisible(); }
	}
	
	void Awake()
	{
        CurrentOrientation = CharacterOrientation.Down | CharacterOrientation.Right;

        camera = Camera.main;

        if(camera != null)
            startingCameraPosition = camera.transform.position;
		
		frontSpine = Front.GetComponent<StarSpineComponent>();
		backSpine = Back.GetComponent<StarSpineComponent>();
	}
	
	// Update is called once per frame
	void Update ()
	{
        // Facing changes only while moving, but lastScreenPos is refreshed every frame. The first
        // moving frame is therefore compared with the position one frame earlier.
        if (charMover.IsMoving)
        {
            var screenPos = charMover.transform.position - startingCameraPosition;

            Vector3 currentVelocity = (screenPos - lastScreenPos).normalized;

            // No movement since the last frame keeps the current facing.
            if (currentVelocity != Vector3.zero)
            {
                CharacterOrientation orientation = DetermineOrientation(currentVelocity);
                Reorient(orientation, lastOrientation);
                lastOrientation = orientation;
            }
        }

        lastScreenPos = charMover.transform.position - startingCameraPosition;
	}

    public event Action<bool> NewVerticalOrientation;
    public event Action UpdatedOrientation;

	/// <summary>
	/// Determines which orientation to face.
	/// </summary>
	/// <param name="currentVelocity"></param>
	/// <returns></returns>
    private CharacterOrientation DetermineOrientation(Vector3 currentVelocity)
    {
        // Near-zero dot products are snapped to 0, so movement along an axis counts as
        // non-negative for both neighbouring facings.
        UpDot = Vector3.Dot(currentVelocity, UpVector);
        if (Math.Abs(UpDot) < 0.0001)
        {
            UpDot = 0;
        }

        LeftDot = Vector3.Dot(currentVelocity, -RightVector);
        if (Math.Abs(LeftDot) < 0.0001)
        {
            LeftDot = 0;
        }

        RightDot = Vector3.Dot(currentVelocity, RightVector);
        if (Math.Abs(RightDot) < 0.0001)
        {
            RightDot = 0;
        }

        DownDot = Vector3.Dot(currentVelocity, -UpVector);
        if (Math.Abs(DownDot) < 0.0001)
        {
            DownDot = 0;
        }

        // Cases are checked in order, so ties go to the earlier one. For example, moving exactly
        // along UpVector, when it is perpendicular to RightVector, gives LeftDot = RightDot = 0
        // and picks up-left.
        if (UpDot >= 0 && LeftDot >= 0)
        {
            CurrentOrientation = CharacterOrientation.Up | CharacterOrientation.Left;
            return CurrentOrientation;
        }

        if (UpDot >= 0 && RightDot >= 0)
        {
            CurrentOrientation = CharacterOrientation.Up | CharacterOrientation.Right;
            return CurrentOrientation;
        }

        if (DownDot >= 0 && LeftDot >= 0)
        {
            CurrentOrientation = CharacterOrientation.Down | CharacterOrientation.Left;
            return CurrentOrientation;
        }

        if (DownDot >= 0 && RightDot >= 0)
        {
            CurrentOrientation = CharacterOrientation.Down | CharacterOrientation.Right;
            return CurrentOrientation;
        }

        // For finite values one dot of each opposite pair is non-negative, so one of the cases
        // above always matches first.
        return lastOrientation;
    }

    private void Reorient(CharacterOrientation orientation, CharacterOrientation previous)
    {
        // Only changes of side flip the scale; moving left while already facing left flips
        // nothing, so the mirroring is not undone. UpdatedOrientation fires only when turning
        // left.
        if (HasBitFlag(orientation, CharacterOrientation.Left) && HasBitFlag(previous, CharacterOrientation.Right))
        {
            FlipHorizontally(true);
            Safe.FireAction(UpdatedOrientation);
        }
        else
        {
            if (HasBitFlag(orientation, CharacterOrientation.Right) && HasBitFlag(previous, CharacterOrientation.Left))
            {
                FlipHorizontally(false);
            }
        }

        // Vertical changes swap the visible mesh. NewVerticalOrientation receives true when
        // turning to face up (back mesh) and false when turning down (front mesh).
        if (HasBitFlag(orientation, CharacterOrientation.Up) && HasBitFlag(previous, CharacterOrientation.Down))
        {
            ShowCharacterOrientation(false);
            Safe.FireAction(NewVerticalOrientation, true);
        }
        else
        {
            if (HasBitFlag(orientation, CharacterOrientation.Down) && HasBitFlag(previous, CharacterOrientation.Up))
            {
                ShowCharacterOrientation(true);
                Safe.FireAction(NewVerticalOrientation, false);
            }
        }
    }

	/// <summary>
	/// Forces a facing; flips and mesh swaps happen only where it differs from the last facing.
	/// </summary>
	public void Reorient(CharacterOrientation orientation)
    {
        CurrentOrientation = orientation;
        Reorient(orientation, lastOrientation);
        lastOrientation = orientation;
    }


	/// <summary>
    /// When flipping horizontally, change the scale of the sprite on the x axis for the entire character
    /// </summary>
    /// <param name="willFlipLeft"></param>
    private void FlipHorizontally(bool willFlipLeft)
    {
        if (willFlipLeft)
        {
            var rot = transform.localScale;
            rot.x *= -1;    // To Orient left, we want to flip the x-axis of characters mesh renders as their default orientation is boarding right
            transform.localScale = rot;
        }
        else
        {
            var rot = transform.localScale;
            // Abs rather than another negation, so facing right is restored whatever the current
            // sign of the scale.
            rot.x = Mathf.Abs(rot.x);
            transform.localScale = rot;
        }
    }

	/// <summary>
	/// Down shows the front Spine and Up shows the back one; both are hidden while visible is
	/// false.
	/// </summary>
	private void SetVisible()
	{
		frontSpine.MeshToggle = HasBitFlag(CurrentOrientation, CharacterOrientation.Down) && visible;
		backSpine.MeshToggle = HasBitFlag(CurrentOrientation, CharacterOrientation.Up) && visible;
		
        frontSpine.mesh.enabled = frontSpine.MeshToggle;
        backSpine.mesh.enabled = backSpine.MeshToggle;
	}


    /// <summary>
    /// When swapping characters back and forth, toggle each sprite depending if 'front' or 'back'
    /// </summary>
    /// <param name="front"></param>
    private void ShowCharacterOrientation(bool front)
    {
		frontSpine.MeshToggle = front && visible;
		backSpine.MeshToggle = !front && visible;
		
        frontSpine.mesh.enabled = frontSpine.MeshToggle;
        backSpine.mesh.enabled = backSpine.MeshToggle;
    }
    
    /// <summary>
    /// True only when every bit of other is also set in e: Down|Right contains Down, but not
    /// Down|Left.
    /// </summary>
    public bool HasBitFlag(CharacterOrientation e, CharacterOrientation other)
    {
        return (e & other) == other;
    }
}
