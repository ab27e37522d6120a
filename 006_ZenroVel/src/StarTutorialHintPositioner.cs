/*
 * Each LateUpdate projects either a target object's position or a fixed point to the screen, using
 * a camera chosen once in PreCacheObjects. It then converts that point into the parent's local
 * space, adds the offsets, and slides the tail along a range chosen by the tail direction.
 * hasTargetObject and targetObject must be set before PreCacheObjects runs. SetTailDirection must
 * pick a tail (direction 0 or 1) before the first LateUpdate, because LateUpdate uses the tail in
 * both branches. If no camera is found, the raw position plus offsets is used directly.
 */
using UnityEngine;
using UnityEngine.UI;

/*
  Positions the hint dialog and its tail relative to the tutorial target object or target position.
*/
public class StarTutorialHintPositioner : MonoBehaviour
{
  public bool hasTargetObject = false;
  public GameObject targetObject;
  public Vector3 targetPos = Vector3.zero;
  
  public float offsetX;
  public float offsetY;

  public GameObject closeIndicator;
  public GameObject arrowBackgroundDown;
  public GameObject arrowBackgroundUp;

  [SerializeField]
  private GameObject tailDown;
  [SerializeField]
  private GameObject tailUp; 

  public bool showTail;
  
  private GameObject tail;
  private Transform targetTransform;
  private Camera camera;
  private Canvas canvas;

  private int arrowDir;

  [SerializeField]
  private float leftmost = 620f;
  [SerializeField]
  private float rightmost = 8f;
  [SerializeField]
  private float topLeftMost = 620f;
  [SerializeField]
  private float topRightMost = 8f;

  /// <summary>
  /// Interpolates the tail between the right-most value (at 0) and the left-most value (at 1).
  /// </summary>
  [Range(1f, 0f)]
  public float tailPosition = 0.5f;

  public void SetTailDirection(int dir)
  {
    arrowDir = dir;

    Safe.SetActive(arrowBackgroundDown, false);
    Safe.SetActive(arrowBackgroundUp, false);

    // For any direction other than 0 or 1, both backgrounds stay off and the previously chosen
    // tail is kept.
    if (dir == 0)
    {
      Safe.SetActive(arrowBackgroundDown, true);
      tail = tailDown;
    }
    else if (dir == 1)
    {
      Safe.SetActive(arrowBackgroundUp, true);
      tail = tailUp;
    }
  }

  public void PreCacheObjects()
  {
    // A fixed point is always projected through the main camera.
    if (!hasTargetObject)
    {
      camera = Camera.main;
      return;
    }

    targetTransform = targetObject.transform;
  
    // The search order is: a camera under the target's root, then the world camera of the first
    // root canvas if that canvas is not Screen Space Overlay, then the main camera if a root
    // canvas exists at all.
    camera = targetTransform.root.GetComponentInChildren<Camera>();
    if (camera == null)
    {
      Canvas[] canvases = targetTransform.root.GetComponentsInChildren<Canvas>();
      canvas = null;
      for (int i = 0; i < canvases.Length; ++i)
      {
        if (canvases[i].isRootCanvas)
        {
          canvas = canvases[i];
          break;
        }
      }

      if (canvas != null && canvas.renderMode != RenderMode.ScreenSpaceOverlay)
      {
        camera = canvas.worldCamera;
      }

      if (camera == null && canvas != null)
      {
        // for canvases with screenspace overlay, with custom transform
        camera = Camera.main;
      }
    }
  }

  private float GetLeftMost()
  {
    // The upward tail (direction 1) uses its own pair of limits.
    if(arrowDir == 1)
    {
      return topLeftMost;
    }

    return leftmost;
  }

  private float GetRightMost()
  {
    if(arrowDir == 1)
    {
      return topRightMost;
    }

    return rightmost;
  }

  void LateUpdate()
  {
    // Once the target is destroyed, the dialog stops moving and keeps its last position.
    if (hasTargetObject && targetObject == null)
    {
      return;
    }

    Vector3 pos = new Vector3();

    transform.localPosition = pos;

    if (hasTargetObject)
    {
      pos = targetTransform.position;
    }
    else
    {
      pos = targetPos;
    }

    if (camera != null)
    {
      // Get screen position of object
      pos = camera.WorldToScreenPoint(pos);

      // Account for parent scale when setting position, or else we end up with offset positions when we're zoomed.
      Vector3 parentScale = transform.parent.localScale;
      if (parentScale == Vector3.zero)
      {
        // Prevent divide by zero
        parentScale = Vector3.one;
      }

      // The Vector3 widens to a Vector4 with w = 0, so this applies only the parent's rotation and
      // scale. The next two lines subtract the parent's position divided by its scale in place of
      // the translation. For example, a parent at x 100 with scale 2 subtracts 50.
      pos = transform.parent.worldToLocalMatrix * pos;
      pos.x -= transform.parent.position.x / parentScale.x;
      pos.y -= transform.parent.position.y / parentScale.y;
    }

    pos.x += offsetX;
    pos.y += offsetY;
    pos.z = 0;

    transform.localPosition = pos;

    if(showTail)
    {
      tail.SetActive(true);
      Vector3 tailPos = tail.transform.localPosition;
      // With the defaults (620 and 8), a tailPosition of 0.5 gives (620 - 8) × 0.5 + 8 = 314. A
      // value of 1 gives 620 and 0 gives 8.
      tailPos.y = (GetLeftMost() - GetRightMost()) * tailPosition + GetRightMost();
      tail.transform.localPosition = tailPos;
    }
    else
    {
      tail.SetActive(false);
    }
  }

  public void DismissHint()
  {
    // Unlike StarTutorialHintDismisser, this does not destroy anything itself. Removal is left to
    // whoever handles ShowHintEnd, such as the hint controller's Cleanup.
    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.ETutorial_Type.ShowHintEnd));
  }
}
