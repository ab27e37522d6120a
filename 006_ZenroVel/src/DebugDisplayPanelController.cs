/*
 * One debug menu panel that can be shown and hidden, with content built from a prefab. A
 * persistent panel builds its content once at start and keeps it while hidden. A non-persistent
 * panel builds fresh content on each EnablePanel and destroys all its children on DisablePanel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DebugDisplayPanelController : MonoBehaviour
{
    #region ModifiableVariables
    [SerializeField]
    private bool Persistant = false;
    [SerializeField]
    private GameObject ContentPrefab = null;
    #endregion

    #region PrincipalVariables
    protected GameObject content = null;
    #endregion

    #region Unity API

    void Start()
    {
        if (Persistant && ContentPrefab != null)
        {
            content = Instantiate(ContentPrefab);
            content.transform.SetParent(transform, false);
            // The panel stays active with its new content for one frame before DelayedDisable
            // hides it.
            StartCoroutine(DelayedDisable());
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    #endregion

    public virtual void EnablePanel()
    {
        gameObject.SetActive(true);

        if (!Persistant && ContentPrefab != null)
        {
            content = Instantiate(ContentPrefab);
            content.transform.SetParent(transform, false);
        }
    }

    public virtual void DisablePanel()
    {
        gameObject.SetActive(false);

        if (!Persistant)
        {
            while (transform.childCount != 0)
            {
                // DestroyImmediate lowers childCount at once; a deferred Destroy would leave the
                // count unchanged, and the loop would not end.
                DestroyImmediate(transform.GetChild(0).gameObject);
            }
            content = null;
        }
    }

    public IEnumerator DelayedDisable()
    {
        yield return null;
        DisablePanel();
    }
}
