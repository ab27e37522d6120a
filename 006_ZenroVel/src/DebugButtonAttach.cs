/*
 * Opens the debug menu when the Button on this object is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugButtonAttach : MonoBehaviour
{
    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(DebugCanvasController.Enable);
    }
}
