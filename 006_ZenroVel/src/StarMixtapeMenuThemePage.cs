/*
 * Runs the theme-choice page of the mixtape menu. Init draws as many distinct random themes from
 * StarRapGenData as there are theme buttons. OnEnable hands those themes to the buttons and hides
 * any spare ones. Every choice goes through SetSelectedTheme, which highlights the matching button
 * and enables the proceed button only while a theme is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class StarMixtapeMenuThemePage : MonoBehaviour
{
    public DuoButton proceedButton;

    private StarMixtapeMenu menu;
    private List<string> offeredThemes = new List<string>();

    public List<StarMixtapeMenuThemeButton> themeButtons = new List<StarMixtapeMenuThemeButton>();

    public float randomThemeTransitionDelay = 1.5f;
	
    public string SelectedTheme { get; private set; }
	
    public void OnPressTheme(int themeIndex)
    {
        // An index past the offered themes, such as a button left without a theme, is ignored and
        // the current selection stays.
        if (themeIndex >= offeredThemes.Count) return;

        SetSelectedTheme(offeredThemes[themeIndex]);
    }

    public void OnPressThemeRandom()
    {
        SetRandomTheme();
    }

    public void SetRandomTheme()
    {
        // Needs Init to have offered at least one theme; with none, Random.Range(0, 0) returns 0
        // and indexing the empty list throws.
        SetSelectedTheme(offeredThemes[Random.Range(0, offeredThemes.Count)]);
    }

    public void ClearTheme()
    {
        SetSelectedTheme(string.Empty);
    }

    public void Init(StarMixtapeMenu menu, StarRapGenData data)
    {
        this.menu = menu;
        offeredThemes = data.GetThemes(themeButtons.Count);
    }

    private void SetSelectedTheme(string theme)
    {
        SelectedTheme = theme;

        foreach (StarMixtapeMenuThemeButton button in themeButtons)
        {
            button.SetChosen(button.Theme == SelectedTheme);
        }

        // An empty theme, as set by ClearTheme, disables proceeding.
        proceedButton.Set(!string.IsNullOrEmpty(SelectedTheme));
    }

    void OnEnable()
    {
        SetSelectedTheme(SelectedTheme);

        for (int i = 0; i < themeButtons.Count; ++i)
        {
            if (i < offeredThemes.Count)
            {
                themeButtons[i].SetTheme(offeredThemes[i]);
                themeButtons[i].gameObject.SetActive(true);
            }
            else
            {
                themeButtons[i].gameObject.SetActive(false);
            }
        }
    }
}
