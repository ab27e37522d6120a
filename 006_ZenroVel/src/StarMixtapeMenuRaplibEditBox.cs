/*
 * Shows a line's word inside its blank, with "..." for an empty or null word, and drives the
 * optional animator's edit flag to mark the box as selected.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class StarMixtapeMenuRaplibEditBox : MonoBehaviour
{
  private Animator animator;
  public List<Text> textLibList = new List<Text>();

  public void SetLib(string str)
  {
    string shownText = string.IsNullOrEmpty(str) ? "..." : str;
    foreach (Text textLib in this.textLibList)
      textLib.text = shownText;
  }

  public void SetSelected(bool selected)
  {
    if (!(this.animator != null))
      return;
    this.animator.SetBool("edit", selected);
  }

  private void Awake() => this.animator = this.GetComponent<Animator>();
}
