/*
 * Shows a tap-finger pointer for the tap tutorial. On TapTutorialStart it instantiates the prefab,
 * places it under a world canvas found beneath the first root object whose name contains "Scene",
 * and converts tile offsets to a canvas-local position through an IsoGrid when one exists. On
 * TapTutorialEnd it destroys the pointer. The canvas and grid are looked up once and then reused.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;

public class StarTutorialTapController : MonoBehaviour
{
  /// <summary>
  /// Offsets are measured in grid tiles, not in world units.
  /// </summary>
  public class TapTutorialTarget
  {
    public float xOffset = 0;
    public float yOffset = 0;
  }

  private TapTutorialTarget target;
  private GameObject pointer;

  GameObject WorldCanvas;
  IsoGrid Grid;

  [SerializeField]
  GameObject tapFingerPrefab;

  void Start()
  {
    gtGameManager.instance.AddCallback( ETutorial_Type.TapTutorialStart, OnStartTutorial );
    gtGameManager.instance.AddCallback( ETutorial_Type.TapTutorialEnd, OnStopTutorial );
  }

  void OnDestroy()
  {
    gtGameManager.instance.RemoveCallbacks(ETutorial_Type.TapTutorialStart, OnStartTutorial);
    gtGameManager.instance.RemoveCallbacks(ETutorial_Type.TapTutorialEnd, OnStopTutorial);
  }

  void OnLoadLocation()
  {
    // Clears the pointer and target but keeps the cached WorldCanvas and Grid.
    if (pointer != null)
    {
      DestroyImmediate(pointer);
    }

    target = null;
    pointer = null;
  }

  void LateUpdate()
  {
  }

  public void StartTutorial(TapTutorialTarget tapTarget)
  {
    pointer = Instantiate(tapFingerPrefab);

    if (pointer != null)
    {
      if (WorldCanvas == null)
      {
        // find scene
        GameObject sceneObject = null;
        // FindObjectsOfType returns only active objects. If no root object's name contains
        // "Scene", sceneObject stays null.
        foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
        {
          if (go.transform.parent == null && go.name.Contains("Scene"))
          {
            sceneObject = go;
            break;
          }
        }

        WorldCanvas = Utilities.FindGameObjectInAll(sceneObject, "Canvas");
        if (WorldCanvas == null)
        {
          // The pointer is discarded, and WorldCanvas stays null, so the next start repeats the
          // search.
          DestroyImmediate(pointer);
          pointer = null;
          return;
        }

        // The grid is optional. Without it, the pointer is placed at the canvas origin.
        GameObject gridObject = Utilities.FindGameObjectInAll(sceneObject, "Grid");
        if (gridObject != null)
        {
          Grid = gridObject.GetComponent<IsoGrid>();
        }
      }

      pointer.transform.SetParent(WorldCanvas.transform, false);

      if (Grid != null)
      {
        float halfTileSize = Grid.TileSize * 0.5f;
        // Example: offsets (1, 2) with TileSize 4 give the grid-local point (6, 10, 0), the centre
        // of that tile. It is converted to world space and then into the canvas's local space.
        Vector3 lPos = Grid.transform.TransformPoint(
          tapTarget.xOffset * Grid.TileSize + halfTileSize,
          tapTarget.yOffset * Grid.TileSize + halfTileSize, 
          0);
        Vector3 spacePos = WorldCanvas.transform.InverseTransformPoint(lPos);
        pointer.transform.localPosition = spacePos;
      }
      else
      {
        pointer.transform.localPosition = new Vector3(0, 0);
      }
    }
  }
  
  static Camera DetermineWorldCamera(GameObject obj)
  {
    // Walks up from obj itself through its parents and returns the first Canvas world camera it
    // finds, otherwise the main camera.
    Transform transform = obj.transform;
    Camera foundCamera = null;
    
    while (transform != null)
    {
      Canvas parentCanvas = transform.GetComponent<Canvas>();
      if (parentCanvas != null)
      {
        if (parentCanvas.worldCamera != null)
        {
          foundCamera = parentCanvas.worldCamera;
          break;
        }
      }
      
      transform = transform.transform.parent;
    }
    
    if (foundCamera == null)
    {
      // if no world camera set, then check the default
      foundCamera = Camera.main;
    }
    
    return foundCamera;
  }

  void OnStartTutorial(gtEvent e)
  {
    TapTutorialTarget data = e.UserData as TapTutorialTarget;
    // Events whose UserData is not a TapTutorialTarget are ignored.
    if (data != null)
    {
      StartTutorial(data);
    }
  }

  void OnStopTutorial(gtEvent e)
  {
    if (pointer != null)
    {
      DestroyImmediate(pointer);
    }
    
    target = null;
    pointer = null;
  }
}
