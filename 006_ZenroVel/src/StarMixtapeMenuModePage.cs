using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picks the raplibs mode by default and shows lock overlays for modes whose unlock variable is 0.
/// </summary>
public class StarMixtapeMenuModePage : MonoBehaviour
{
  public Toggle raplibs;
  public Toggle freestyle;
  public Toggle randomized;
  public GameObject freestyleLock;
  public GameObject randomizedLock;

  private void Start()
  {
    if (this.raplibs != null)
      this.raplibs.isOn = true;
    bool flag1 = false;
    bool flag2 = false;
    // When the variable table is not initialized, both modes count as unlocked.
    if (pellaNo.gtVariableTable.IsInititialized())
    {
      flag1 = pellaNo.gtVariableTable.GetValue("unlock_mixtape_freestyle") == 0;
      flag2 = pellaNo.gtVariableTable.GetValue("unlock_mixtape_randomized") == 0;
    }
    Safe.SetActive(this.freestyle, !flag1);
    Safe.SetActive(this.freestyleLock, flag1);
    Safe.SetActive(this.randomized, !flag2);
    Safe.SetActive(this.randomizedLock, flag2);
  }
}
