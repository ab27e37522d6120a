/*
 * Turns taps on the world into move orders for the local player character. A touch that starts
 * over UI or while movement is disabled, or that becomes a camera drag, is dropped. Otherwise the
 * tap is raycast onto the IsoGrid layer, and the hit point is raised as a move and sent to chat.
 * Opening the clothing shop also locks movement, unless it was opened from the beatbook.
 */
using UnityEngine;

public class PlayerCharacterController : BaseCharacterController 
{
    [SerializeField]
    private StarSimpleTapGesture tapGestures;

    public ChatWrapper myChatWrapper;
    private StarSimpleDragGesture dragGesture;

    /// <summary>
    /// Set to true by Update once the camera drag gesture reports dragging, and cleared only when a
    /// new touch starts.
    /// </summary>
    private bool dragged;
    private bool ignoreEndTouch;

    /// <summary>
    /// Remembers that opening the shop skipped the movement lock, so closing it must not release a
    /// lock it never set.
    /// </summary>
    private bool openedFromBeatbook = false;

    void Start()
    {
        tapGestures.TouchEnded += OnTouchEnded;
        tapGestures.TouchStarted += OnTouchStarted;
        dragGesture = Camera.main.GetComponent<StarSimpleDragGesture>();
    }

    public void OnClothingShopOpen()
    {
        var uImanager =
            pellaNo.Manager.gtGameManager.instance.GetComponent<UISceneManager>();

        if (uImanager != null && uImanager.IsOpeningClothingStoreFromBeatBook())
        {
            openedFromBeatbook = true;
            return;
        }
        DisableMovement(MovementDisableFlag.ClothingStore);
    }

    public void OnClothingShopClose()
    {
        if (openedFromBeatbook)
        {
            openedFromBeatbook = false;
            return;
        }
        EnableMovement(MovementDisableFlag.ClothingStore);
    }

    private void OnTouchStarted(Vector2 pos)
    {
        if (Utilities.IsPointerOverUIObject() || IsMovementDisabled())
        {
            ignoreEndTouch = true;
            return;
        }

        ignoreEndTouch = false;
        dragged = false;
    }

    void Update()
    {
        if (!dragged)
        {
            dragged = dragGesture.IsDragging;
        }
    }

    void OnTouchEnded(Vector2 tPosition)
    {
        if (dragged || IsMovementDisabled() || ignoreEndTouch)
        {
            ignoreEndTouch = false;
            return;
        }

        ignoreEndTouch = false;

        Ray mRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo;

        if (Physics.Raycast(mRay, out hitInfo, 999f, 1 << LayerMask.NameToLayer("IsoGrid")))
        {
            Vector3 myPos = hitInfo.point;
            RaiseMoveToPosition(myPos);

            if (myChatWrapper != null)
            {
                myChatWrapper.SendLocalMove(myPos);
            }
        }
    }
}
