/*
 * Holds the buttons for a selected object; setting CanRotate stores the flag and immediately shows
 * or hides rotateGroup through Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectSelectionController : MonoBehaviour
{
    public GameObject rotateGroup;

    public Button storeButton;
    public Button rotateButton;
    public Button sellButton;
    public Button moveButton;

    private bool canRotate;

    public bool CanRotate
    {
        get { return canRotate; }
        set
        {
            canRotate = value;
            Refresh();
        }
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void Refresh()
    {
        Safe.SetActive(rotateGroup, CanRotate);
    }
}
