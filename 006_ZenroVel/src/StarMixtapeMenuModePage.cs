/*
 * Sets up the mode toggles on start. Raplibs mode is switched on, and the freestyle and randomized
 * modes are hidden behind lock objects when their unlock values in the variable table are 0. If
 * the table is not initialized, both modes show as unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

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
    bool freestyleLocked = false;
    bool randomizedLocked = false;
    if (pellaNo.gtVariableTable.IsInititialized())
    {
      freestyleLocked = pellaNo.gtVariableTable.GetValue("unlock_mixtape_freestyle") == 0;
      randomizedLocked = pellaNo.gtVariableTable.GetValue("unlock_mixtape_randomized") == 0;
    }
    Safe.SetActive(this.freestyle, !freestyleLocked);
    Safe.SetActive(this.freestyleLock, freestyleLocked);
    Safe.SetActive(this.randomized, !randomizedLocked);
    Safe.SetActive(this.randomizedLock, randomizedLocked);
  }
}
