using UnityEngine;

// Base class to add on to any script that requires some object from the loaded ui scenes
public abstract class BaseUiController : MonoBehaviour
{
    /// <summary>
    /// Called after UI scenes load so controllers can re-find objects in the new scenes; does
    /// nothing by default.
    /// </summary>
    public virtual void RefreshSceneReferences() { }
}
