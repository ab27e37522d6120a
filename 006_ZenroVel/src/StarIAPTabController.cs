using UnityEngine;
using UnityEngine.UI;

using pellaNo;

/// Controller for the Store Tabs
public class StarIAPTabController : MonoBehaviour 
{
    public StarIAPTabController()
    {
    }

    // Use this for initialization
    void Start () {
        LoadContextTab();
    }
    
    // Update is called once per frame
    void Update () {
    
    }
    
    
    public void LoadContextTab() 
    {        
        // iapStoreContext is used as an index into child tab order, so it must lie between zero
        // and the tab count minus one.
        int contextTab = StarGameManager.Instance.iapStoreContext;
        
        StarIAPTab[] tabs = GetComponentsInChildren<StarIAPTab>();
        tabs[contextTab].Select();
    }
    
    public void OnTypeSelection(object selectedTab) 
    {
        // Reaches every child tab, including the selected one, which ignores it.
        BroadcastMessage("Deselect", selectedTab);
    }
}
