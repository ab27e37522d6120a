using UnityEngine;

/// Tab used for selecting between Types of Items in the Store
public class StarIAPTab : MonoBehaviour 
{
    public string csvName;

    public GameObject selectionIndicator;
    
    // Use this for initialization
    void Start () {
    }
    
    // Update is called once per frame
    void Update () {
        
    }
    
    /// <summary>
    /// Parents get OnTypeSelection first, which broadcasts Deselect to every tab; this tab is then
    /// highlighted.
    /// </summary>
    public void Select() 
    {
        SendMessageUpwards("OnTypeSelection", this);
        
        selectionIndicator.SetActive(true);
        transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
    }
    
    public void Deselect(StarIAPTab selectedTab)
    {
        // This tab also receives the broadcast and must keep its highlight.
        if (selectedTab == this) return;
        
        selectionIndicator.SetActive(false);
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
