using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using DG.Tweening;

/// <summary>
/// Shows an arrow pointing from the camera toward a trigger volume, telling the player which way to
/// scroll.
/// </summary>
public class StarTutorialScrollController : MonoBehaviour
{
  public enum Direction
  {
    Right = 0, 
    UpRight = 1, 
    Up = 2, 
    UpLeft = 3, 
    Left = 4, 
    DownLeft = 5, 
    Down = 6,
    DownRight = 7,
    Invalid = 8
  }
  
  private GameObject arrow;
  private StarCameraTriggerVolume targetVolume;
  private Camera sceneCamera;

  private Direction arrowDirection = Direction.Invalid;
  private Direction lastArrowDirection = Direction.Invalid;

  /// <summary>
  /// Net overlay menus open; it can go negative if a close event arrives without a matching open.
  /// </summary>
  private int hideCount;

  public float RefreshFreqInSeconds = 1.0f;

  void Start()
  {
    gtGameManager.instance.AddCallback( ETutorial_Type.ScrollTutorialStart, OnStartTutorial );
    gtGameManager.instance.AddCallback( ETutorial_Type.ScrollTutorialEnd, OnStopTutorial );
    gtGameManager.instance.AddCallback( EOverlayMenu.Opened, OnShowOverlayMenu );
    gtGameManager.instance.AddCallback( EOverlayMenu.Closed, OnHideOverlayMenu );
  }

  void OnDestroy()
  {
    gtGameManager.instance.RemoveCallbacks( ETutorial_Type.ScrollTutorialStart, OnStartTutorial );
    gtGameManager.instance.RemoveCallbacks( ETutorial_Type.ScrollTutorialEnd, OnStopTutorial );
    gtGameManager.instance.RemoveCallbacks( EOverlayMenu.Opened, OnShowOverlayMenu );
    gtGameManager.instance.RemoveCallbacks( EOverlayMenu.Closed, OnHideOverlayMenu );
    StopAllCoroutines();
  }
  
  void OnLevelWasLoaded(int id)
  {
    StopAllCoroutines();
    if (arrow != null)
    {
      DestroyImmediate(arrow);
      arrow = null;
    }

    arrowDirection = Direction.Invalid;
    lastArrowDirection = Direction.Invalid;

    targetVolume = null;
    sceneCamera = null;
  }

  void Update()
  {
    if (targetVolume == null)
    {
      return;
    }

    if (arrow == null)
    {
      // Created lazily on the first frame with a target and kept until the tutorial stops or the
      // level changes.
      arrow = (GameObject)Instantiate(Resources.Load("Tutorial/DragUp"));
      arrow.transform.SetParent(transform, false);
    }

    // orient the tip arrow toward the target
    if (arrow != null)
    {
      Vector3 targetVector = sceneCamera.transform.InverseTransformPoint(targetVolume.transform.position);
      // Subtracting 90 compensates for the prefab pointing up at zero rotation; a target straight
      // right gives -90.
      float angle = Mathf.Atan2(targetVector.y, targetVector.x) * Mathf.Rad2Deg - 90;

      // Rotation is reset each frame so Rotate sets an absolute angle instead of adding to last
      // frame's.
      arrow.transform.localRotation = new Quaternion();
      arrow.transform.Rotate(new Vector3(0, 0, 1), angle);

      Animator animator = arrow.GetComponent<Animator>();

      if(animator != null)
      {
        if(targetVector.x < 0)
        {
          animator.Play("Tutorial_arrow_animation_flipped");
        }
        else
        {
          animator.Play("Tutorial_arrow_animation");
        }
      }
      
    }
    
    lastArrowDirection = arrowDirection;
  }

  public void StartTutorial(StarCameraTriggerVolume volume)
  {
    StopAllCoroutines();
      
    sceneCamera = Camera.main;
    if (sceneCamera == null)
    {
      return;
    }

    if (volume == null)
    {
      return;
    }

    targetVolume = volume;
    Vector3 targetVector = sceneCamera.transform.InverseTransformPoint(targetVolume.transform.position);
    arrowDirection = GetDirectionFromVector(targetVector);
    lastArrowDirection = Direction.Invalid;
  }

  static Direction GetDirectionFromVector(Vector3 targetVector)
  {
    float angle = Mathf.Atan2(targetVector.y, targetVector.x) * Mathf.Rad2Deg;
    
    // Add 382.5° to the angle.  360 degrees keeps the angle positive, and 22.5 degrees centers each 45 degree section on its direction with "Right" at 0.
    angle = angle + 382.5f; 
    // Each 45 degree increment is one direction, so the integer value of angle/45, wrapped with % 8, is our direction.
    return (Direction)(((int)angle / 45) % 8);
  }

  void OnStartTutorial(gtEvent e)
  {
    StarCameraTriggerVolume volume = e.UserData as StarCameraTriggerVolume;
    if (volume != null)
    {
      StartTutorial(volume);
    }
  }

  void OnStopTutorial(gtEvent e)
  {
    StopAllCoroutines();
    if (arrow != null)
    {
      DestroyImmediate(arrow);
      arrow = null;
    }

    arrowDirection = Direction.Invalid;
    lastArrowDirection = Direction.Invalid;

    targetVolume = null;
  }

  void OnShowOverlayMenu(gtEvent e)
  {
    ++hideCount;

    if (hideCount > 0)
    {
      // Hide our entire tutorial if there are overlay menus up but let the tutorial keep running.
      // This will just disable rendering
      gameObject.SetActive(false);
    }
  }

  void OnHideOverlayMenu(gtEvent e)
  {
    // Make sure if there are no overlay menu active that our tutorial will be shown 
    // This is to prevent the issue where shop and inventory are open at the same time - inventory closes and shop also gets hidden
    --hideCount;

    // Compares with <= 0 so an unmatched close still shows the arrow again.
    if (hideCount <= 0)
    {
      gameObject.SetActive(true);
    }
  }
}
