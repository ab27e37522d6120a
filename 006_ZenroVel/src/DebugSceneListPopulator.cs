/*
 * Builds the debug scene-select list at startup by cloning a template once for each configured
 * scene and parenting each clone under this object. Each button's click marks story mode as
 * started, loads its scene through the transition loader and disables the debug canvas. The
 * template is destroyed afterwards. The component also opens the beatbook profile view through the
 * game manager's social utility.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Just used to generate button entries for each scene
/// in the debug scene select screen.
/// </summary>
public class DebugSceneListPopulator : MonoBehaviour
{
    [Serializable]
    public struct SceneEntry
    {
        public string Scene;
        public string DisplayName;
    }
    
    [SerializeField] private GameObject EntryTemplate;
    [SerializeField] private SceneEntry[] scenes = new SceneEntry[0];

    private void Start()
    {
        if (EntryTemplate == null)
        {
            return;
        }
        for (int i = 0; i < scenes.Length; ++i)
        {
            // Entries with no scene name get no button, so the number of buttons can be smaller
            // than the array.
            if (String.IsNullOrEmpty(scenes[i].Scene))
            {
                continue;
            }

            GameObject entry = GameObject.Instantiate(EntryTemplate);
            entry.transform.SetParent(transform, false);
            entry.name = scenes[i].Scene + "Button";

            // assign the scene load callback.
            int sceneInd = i;
            // The listener reads the per-iteration copy rather than i, because i is shared by
            // every iteration; without the copy, every button would use the loop's final value.
            entry.GetComponent<Button>().onClick.AddListener(() =>
                {
                    // set the FTUE stuff to the end.
                    StarPlayerInfo.Instance.SetStartedStoryMode();

                    TransitionSceneLoader.LoadScene(scenes[sceneInd].Scene);

                    DebugCanvasController.Disable();
                });
            // set the text.
            entry.GetComponentInChildren<Text>().text = String.IsNullOrEmpty(scenes[i].DisplayName) ? scenes[i].Scene : scenes[i].DisplayName;
        }

        // The template is removed only after all clones exist, and clearing the field makes the
        // early return skip any later run of this method.
        Destroy(EntryTemplate);
        EntryTemplate = null;
    }

    public void OnBeatbookClicked() {
        if (StarGameManager.Instance != null) {
            var ssu = StarGameManager.Instance.GetComponent<StarSocialUtil>();
            if (ssu != null)
                ssu.OpenBeatbook("profile", null);
        }
    }
}
