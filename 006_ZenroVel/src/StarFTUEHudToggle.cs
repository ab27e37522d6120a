/*
 * Reveals HUD groups in order according to a stored "hud_progress" counter. The first counter-many
 * groups are shown and the rest are hidden. Start creates the counter at 0 if it is absent, and
 * each call to EnableNextHudElement raises it by one and reapplies the visibility.
 */
using UnityEngine;

[System.Serializable]
public class HudToggleList
{
    public GameObject[] toggleObjs;
}

public class StarFTUEHudToggle : MonoBehaviour
{
    public HudToggleList[] hudObjects;

    /// <summary>
    /// The hash is static, so it is computed once and shared by all instances.
    /// </summary>
    static int hudProgHash = 0;
    void Awake() {
        if (hudProgHash == 0) {
            hudProgHash = gtHelpers.Hash("hud_progress");
        }
    }

    // Use this for initialization
    void Start() {
        if (!pellaNo.gtVariableTable.ValueExists(hudProgHash)) {
            pellaNo.gtVariableTable.SetValue(hudProgHash, 0);
        }

        UpdateVisibleHud();
    }

    // Update is called once per frame
    void Update() {
    }

    public void UpdateVisibleHud() {
        int hudValue = pellaNo.gtVariableTable.GetValue(hudProgHash);
        // With a value of 2 and 4 groups, groups 0 and 1 are shown and groups 2 and 3 are hidden.
        // A value above the group count shows every group.
        int maxEnable = Mathf.Min(hudValue, hudObjects.Length);
        int i = 0;
        for (; i < maxEnable; ++i) {
            foreach (GameObject obj in hudObjects[i].toggleObjs) {
                obj.SetActive(true);
            }
        }
        for (; i < hudObjects.Length; ++i) {
            foreach (GameObject obj in hudObjects[i].toggleObjs) {
                obj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Activate the UI buttons based on where the player was when starting FTUE.
    /// </summary>
    public void EnableNextHudElement() {
        pellaNo.gtVariableTable.SetValue(hudProgHash, pellaNo.gtVariableTable.GetValue(hudProgHash) + 1);

        UpdateVisibleHud();        
    }
}
