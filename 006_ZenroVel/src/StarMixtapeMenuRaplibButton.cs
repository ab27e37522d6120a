/*
 * Shows one word choice on the options panel. SetLib stores the word and either writes it to every
 * label at once or plays the NewText animation, whose event AnimEvent_ChangeText writes the labels
 * later. The Button and Animator are fetched in Awake, so SetLib must come after it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class StarMixtapeMenuRaplibButton : MonoBehaviour
{
  public GameObject selectedObject;
  public List<Text> textLibList = new List<Text>();
  private Animator animator;
  private Button button;

  public string Lib { get; private set; }

  public void SetSelected(bool selected) => Safe.SetActive(this.selectedObject, selected);

  public void SetLib(string str, bool playChangeAnim)
  {
    this.Lib = str;
    if (playChangeAnim)
      this.PlayNewTextAnim();
    else
      this.SetLibText();
  }

  public void AnimEvent_ChangeText() => this.SetLibText();

  private void SetLibText()
  {
    foreach (Text textLib in this.textLibList)
      textLib.text = this.Lib;
    this.button.interactable = true;
  }

  private void PlayNewTextAnim()
  {
    this.button.interactable = true;
    this.animator.Play("NewText");
  }

  private void Awake()
  {
    this.animator = this.GetComponent<Animator>();
    this.button = this.GetComponent<Button>();
  }
}
