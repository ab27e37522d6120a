/*
 * Shows a theme name on every listed label and toggles a marker object for the chosen theme; Theme
 * keeps the last name set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class StarMixtapeMenuThemeButton : MonoBehaviour
{
  public GameObject chosenObject;
  public List<Text> textThemeList = new List<Text>();

  public string Theme { get; private set; }

  public void SetTheme(string str)
  {
    this.Theme = str;
    foreach (Text textTheme in this.textThemeList)
      textTheme.text = str;
  }

  public void SetChosen(bool chosen) => Safe.SetActive(this.chosenObject, chosen);

  private void Awake()
  {
  }
}
