/*
 * Holds the player's own lyric lines for freestyle mode: one string per text slot, edited one at a
 * time through the shared input box. The line updates live as the player types and once more when
 * input finishes. Init and Awake both pad the string list to the slot count so indexes line up.
 * Proceed is enabled only when every line holds text, and GetFinalLines hands out a copy of the
 * strings.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class StarMixtapeMenuFreestylePage : MonoBehaviour
{
  public List<Text> freestyleLines = new List<Text>();
  public DuoButton buttonProceed;
  public StarRaplibInputBox inputBox;
  private List<string> lineStrings = new List<string>();
  private int selectedLineIndex;

  public void Init(List<string> lines)
  {
    while (this.lineStrings.Count < this.freestyleLines.Count)
      this.lineStrings.Add(string.Empty);
    if (lines == null)
      return;
    // Lines beyond the slot count are dropped; a null list keeps the current strings.
    for (int index = 0; index < Mathf.Min(lines.Count, this.lineStrings.Count); ++index)
      this.lineStrings[index] = lines[index];
  }

  public void EnableWithFreestyleMode()
  {
    for (int index = 0; index < this.lineStrings.Count; ++index)
      this.freestyleLines[index].text = this.lineStrings[index];
    this.RefreshProceedButtons();
  }

  public void OnPressFreestyleEditLine(int lineIndex)
  {
    this.selectedLineIndex = lineIndex;
    // Moves the input box 9000 local units down, allows up to 80 characters, prefills the stored
    // line and subscribes to both live and final updates.
    Vector3 localPosition = this.inputBox.gameObject.transform.localPosition with
    {
      y = this.inputBox.gameObject.transform.localPosition.y - 9000f
    };
    this.inputBox.gameObject.transform.localPosition = localPosition;
    this.inputBox.MaxCharacters = 80;
    this.inputBox.Show(this.lineStrings[this.selectedLineIndex]);
    this.inputBox.OnValidStringFinished.AddListener(new UnityEngine.Events.UnityAction(this.OnLineEditFinished));
    this.inputBox.OnValidStringUpdated.AddListener(new UnityEngine.Events.UnityAction(this.OnLineEditChanged));
  }

  private void OnLineEditChanged() => this.SetSelectedLineText(this.inputBox.CurrentString);

  private void OnLineEditFinished()
  {
    // Unsubscribes both handlers before storing the final text, so the next line's edit starts
    // with no leftover listeners.
    this.inputBox.OnValidStringUpdated.RemoveListener(new UnityEngine.Events.UnityAction(this.OnLineEditChanged));
    this.inputBox.OnValidStringFinished.RemoveListener(new UnityEngine.Events.UnityAction(this.OnLineEditFinished));
    this.SetSelectedLineText(this.inputBox.CurrentString);
  }

  public void SetSelectedLineText(string str)
  {
    this.lineStrings[this.selectedLineIndex] = str;
    this.freestyleLines[this.selectedLineIndex].text = str;
    this.RefreshProceedButtons();
  }

  public void ClearAllLines()
  {
    for (int index = 0; index < this.lineStrings.Count; ++index)
    {
      this.lineStrings[index] = string.Empty;
      this.freestyleLines[index].text = string.Empty;
    }
  }

  /// <summary>
  /// Returns a new list, so changes to it do not reach the page.
  /// </summary>
  public List<string> GetFinalLines() => new List<string>(this.lineStrings);

  private void RefreshProceedButtons()
  {
    bool active = true;
    foreach (string lineString in this.lineStrings)
    {
      if (string.IsNullOrEmpty(lineString))
      {
        active = false;
        break;
      }
    }
    this.buttonProceed.Set(active);
  }

  private void Awake()
  {
    while (this.lineStrings.Count < this.freestyleLines.Count)
      this.lineStrings.Add(string.Empty);
  }
}
