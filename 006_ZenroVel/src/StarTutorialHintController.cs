/*
 * Shows one tutorial hint at a time in response to gtGameManager events. On ShowHintStart it
 * clears any previous hint and builds a new one from the event's HintData: it finds or creates a
 * root HintCanvas, instantiates the tooltip prefab with the body text, hands the target, offsets
 * and tail settings to StarTutorialHintPositioner, and can add an arrow and a tap-to-dismiss
 * overlay. Cleanup destroys the dialog, arrow and overlay, and a level load also drops the cached
 * WorldCanvas and Grid. Overlay-menu events keep a counter, and the dialog stays visible only
 * while that counter matches its value when the hint appeared.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using pellaNo;
using pellaNo.Manager;
using System.Linq;

public class StarTutorialHintController : MonoBehaviour
{
  /// <summary>
  /// Arrives as the UserData of a ShowHintStart event. dialogX and dialogY are used both to place
  /// the hint (as tile coordinates when Grid is set, otherwise as a raw point) and as the
  /// positioner's offsets.
  /// </summary>
  public class HintData
  {
    public string targetParent = string.Empty;
    public string body = string.Empty;
    public bool screenSpace = true;
    public float tailPos = 0.5f;
    public bool dismissOnTap;
    public string icon;
    public float dialogX = 0;
    public float dialogY = 0;
    public float dialogZ = 0;
    public bool showTail;
    public bool hasArrow = false;
    public float arrowX = 0;
    public float arrowY = 0;
    public float arrowRotation = 0;
    /// <summary>
    /// Passed to SetTailDirection: 0 selects the downward tail, 1 the upward tail, and any other
    /// value shows neither background.
    /// </summary>
    public int arrowDirection = 0;

    /// <summary>
    /// When true, the arrow is parented to the canvas rather than the dialog, so it does not move
    /// with the dialog. It is still tracked in the arrow field and destroyed by Cleanup.
    /// </summary>
    public bool setCanvasAsArrowParent = false;
  }

  [SerializeField]
  GameObject hintPrefab;

  private GameObject target;
  private bool targetOnCanvas;

  float offsetX;
  float offsetY;

  GameObject HintDialog;
  GameObject InputBlocker;

  const string canvasPrefabPath = "Tutorial/HintCanvas";
  const string hintPrefabPath = "Tutorial/ToolTip";
  const string arrowPrefabPath = "Tutorial/Arrow";
  const string buttonPrefabPath = "Tutorial/HintDismissalOverlay";

  const float tooltipScaleFactor = 0.5f;

  const float WorldCanvasScale = 0.127f;
  GameObject WorldCanvas;
  IsoGrid Grid;

  /// <summary>
  /// Open overlay menus, counted as opened events minus closed events. targetOverlayCount records
  /// this count at the moment the hint is shown.
  /// </summary>
  int overlayCount = 0;
  int targetOverlayCount = 0;

  GameObject arrow;

  void Start()
  {
    gtGameManager.instance.AddCallback( ETutorial_Type.ShowHintStart, OnStartTutorial);
    gtGameManager.instance.AddCallback( ETutorial_Type.ShowHintEnd, OnStopTutorial);
    gtGameManager.instance.AddCallback( EOverlayMenu.Opened, OnShowOverlayMenu);
    gtGameManager.instance.AddCallback( EOverlayMenu.Closed, OnHideOverlayMenu);
    gtGameManager.instance.AddCallback( EDialogPopups.LostConnection, OnLostConnection);
  }

  void OnDestroy()
  {
    gtGameManager.instance.RemoveCallbacks(ETutorial_Type.ShowHintStart, OnStartTutorial);
    gtGameManager.instance.RemoveCallbacks(ETutorial_Type.ShowHintEnd, OnStopTutorial);
    gtGameManager.instance.RemoveCallbacks(EOverlayMenu.Opened, OnShowOverlayMenu);
    gtGameManager.instance.RemoveCallbacks(EOverlayMenu.Closed, OnHideOverlayMenu);
    gtGameManager.instance.RemoveCallbacks(EDialogPopups.LostConnection, OnLostConnection);
  }

  void OnLevelWasLoaded(int id)
  {
    // A full clean also forgets the cached WorldCanvas and Grid, which belong to the scene that
    // was unloaded.
    Cleanup(true);
  }

  void ShowHint(HintData data)
  {
    var rootObjects = SceneManager.GetActiveScene().GetRootGameObjects();
    // Only root objects of the active scene are checked, and the name must be exactly
    // "HintCanvas".
    GameObject HintCanvas = (from go in rootObjects where go.name == "HintCanvas" select go).FirstOrDefault();

    if (HintCanvas == null)
    {
      // Hint Canvas doesn't exist. Instantiate.
      GameObject HintCanvasPrefab = (GameObject)Resources.Load(canvasPrefabPath);
      HintCanvas = Instantiate(HintCanvasPrefab);

      if (HintCanvas == null)
      {
        // Failed to instantiate?
        return;
      }

      // Instantiate appends "(Clone)" to the name, so renaming the clone lets the lookup above
      // reuse it next time instead of creating another canvas.
      HintCanvas.name = "HintCanvas";
    }

    if (hintPrefab == null)
    {
      return;
    }

    HintDialog = Instantiate(hintPrefab);
    HintDialog.name = "HintPopup";
    HintDialog.transform.localPosition = Vector3.zero;
    HintDialog.transform.SetParent(HintCanvas.transform, false);

    GameObject textContainer = Utilities.FindGameObjectInAll(HintDialog, "Text");

    if (textContainer == null)
    {
      // The field is nulled after destroying so that a later Cleanup does not try to destroy the
      // same object again.
      DestroyImmediate(HintDialog);
      HintDialog = null;
      return;
    }

    UnityEngine.UI.Text b = textContainer.GetComponent<UnityEngine.UI.Text>();

    if (b == null)
    {
      DestroyImmediate(HintDialog);
      HintDialog = null;
      return;
    }

    b.text = data.body;

    StarTutorialHintPositioner positioner = HintDialog.GetComponent<StarTutorialHintPositioner>();
    target = Utilities.FindGameObjectInAll(data.targetParent);
    if (target != null)
    {
      // If the target has a direct child named "TestCharacter", the hint points at the first such
      // child instead of the target itself.
      for (int i = 0; i < target.transform.childCount; i++)
      {
        Transform c = target.transform.GetChild(i);
        if (c.name == "TestCharacter")
        {
          target = c.gameObject;
          break;
        }
      }
      
      positioner.hasTargetObject = true;
      positioner.targetObject = target;
    }
    else if (Grid != null)
    {
      // Converts tile coordinates to world space at the tile's centre. For example, with TileSize
      // 10 and dialog (2, 3, 1), the grid-local point is (25, 35, -1).
      float halfTileSize = Grid.TileSize * 0.5f;
      Vector3 lPos = Grid.transform.TransformPoint(
        data.dialogX * Grid.TileSize + halfTileSize,
        data.dialogY * Grid.TileSize + halfTileSize,
        -data.dialogZ);
      positioner.targetPos = lPos;
    }
    else
    {
      positioner.targetPos = new Vector3(data.dialogX, data.dialogY);
    }
  
    // These offsets are added in screen-derived local units on every LateUpdate, on top of the
    // projected target position.
    positioner.offsetX = data.dialogX;
    positioner.offsetY = data.dialogY;
    positioner.SetTailDirection(data.arrowDirection);
    positioner.showTail = data.showTail;
    positioner.tailPosition = data.tailPos;
    // Must follow the target assignment above, because PreCacheObjects reads hasTargetObject and
    // targetObject to choose a camera.
    positioner.PreCacheObjects();

    // Example: if the hint appears with one menu open, this is 1. A second menu hides the hint,
    // and closing that menu shows it again.
    targetOverlayCount = overlayCount;


    if (data.hasArrow)
    {
      GameObject ArrowPrefab = (GameObject)Resources.Load(arrowPrefabPath);
      arrow = Instantiate(ArrowPrefab);

      if (arrow != null)
      {
        if(data.setCanvasAsArrowParent)
        {
          arrow.transform.SetParent(HintCanvas.transform, false);
        }
        else
        {
          arrow.transform.SetParent(HintDialog.transform, false);
        }
        
        arrow.transform.localPosition = new Vector3(data.arrowX, data.arrowY);
        // Rotates about the local z axis by arrowRotation degrees, after the local position has
        // been set.
        arrow.transform.Rotate(new Vector3(0, 0, 1), data.arrowRotation);
      }
    }

    if (data.dismissOnTap)
    {
      var button = HintDialog.GetComponent<UnityEngine.UI.Button>();
      button.enabled = true;

      GameObject ButtonPrefab = (GameObject)Resources.Load(buttonPrefabPath);
      InputBlocker = Instantiate(ButtonPrefab);
      InputBlocker.gameObject.name = "HintDismissalOverlay";

      InputBlocker.transform.SetParent(HintCanvas.transform, false);
      // Placing the overlay as the first sibling puts it behind the dialog and the other canvas
      // children in draw and raycast order.
      InputBlocker.transform.SetAsFirstSibling();
    }
    else
    {
      // Without tap dismissal, the close indicator is hidden, and the dialog's Button keeps
      // whatever enabled state the prefab has.
      positioner.closeIndicator.SetActive(false);
    }

    StarSFXManager.TriggerSFX(sfxTriggerEvent.OnShowHint);

    // This flag stays true until Cleanup resets it.
    BackKeyManager.Instance.ForceExitPrompt = true;
  }

  /// <summary>
  /// Each object is null-checked, so calling this with no hint up only clears the target and resets
  /// ForceExitPrompt. overlayCount is left untouched, so it keeps tracking menus across hints.
  /// </summary>
  void Cleanup(bool fullClean = false)
  {
    if (HintDialog != null)
    {
      DestroyImmediate(HintDialog);
      HintDialog = null;
    }

    if (arrow != null)
    {
      DestroyImmediate(arrow);
      arrow = null;
    }

    if (InputBlocker != null)
    {
      DestroyImmediate(InputBlocker);
      InputBlocker = null;
    }

    target = null;
    targetOnCanvas = false;

    if (fullClean)
    {
      WorldCanvas = null;
      Grid = null;
    }

    BackKeyManager.Instance.ForceExitPrompt = false;
  }

  void OnStartTutorial(gtEvent e)
  {
    HintData data = e.UserData as HintData;
    if (data != null)
    {
      // Events whose UserData is not a HintData are ignored. Otherwise, the old hint is removed
      // first so that at most one is shown.
      Cleanup();
      ShowHint(data);
    }
  }

  void OnStopTutorial(gtEvent e)
  {
    Cleanup();
  }

  void OnShowOverlayMenu(gtEvent e)
  {
    ++overlayCount;

    if (HintDialog != null)
    {
      if (overlayCount != targetOverlayCount)
      {
        HintDialog.SetActive(false);
      }
      else
      {
        HintDialog.SetActive(true);
      }
    }
  }

  void OnHideOverlayMenu(gtEvent e)
  {
    --overlayCount;
    if (HintDialog != null)
    {
      if (overlayCount != targetOverlayCount)
      {
        HintDialog.SetActive(false);
      }
      else
      {
        HintDialog.SetActive(true);
      }
    }
  }

  void OnLostConnection( gtEvent e )
  {
    // Hides the dialog without destroying it. A later overlay open or close event can reactivate
    // it if the counter matches.
    Safe.SetActive(HintDialog, false);
  }

}
