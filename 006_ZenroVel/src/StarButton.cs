/*
 * A UI Button that, while the static tutorial mode is on, shows highlight and press states and
 * accepts clicks only for buttons matching an entry unlocked with UnlockButton. Other buttons
 * behave normally. Clicks queue ScriptManager triggers keyed by the root-first parent path, the
 * backtick separator and the button name, such as "Canvas/Dialog`Ok". The unlock list is static
 * and shared by every instance, and a successful tutorial click empties it. OnGameReset turns
 * tutorial mode off and clears the list. Debug buttons skip every check, and IgnoreTutorials
 * buttons act as if no tutorial were running.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using static Utilities;

public class StarButton : Button
{
	public const char separator = '`';

	private static bool tutorialActive = false;
	
	[SerializeField]
	protected bool IsDebugButton;
	
	[SerializeField]
	protected bool IgnoreTutorials;
	
	/// <summary>
	/// Each entry pairs a button name (First) with a slash-separated parent path (Second).
	/// </summary>
	private static List<Pair<string, string>> selectableButtons = new List<Pair<string, string>>();
	
	public static bool TutorialActive
	{
		get
		{
			return tutorialActive;
		}
		set
		{
			tutorialActive = value;
		}
	}
	
	public static void UnlockButton(string name, string parentName)
	{
		selectableButtons.Add(new Pair<string, string>(name, parentName));
	}
	
	public static void OnGameReset()
	{
		TutorialActive = false;
		selectableButtons.Clear();
	}
	
    /// <summary>
    /// Check to see if the button is in a known tutorial path.
    /// </summary>
    private bool ButtonIsInSelectableList()
    {
        for (int x = 0; x < selectableButtons.Count; ++x)
        {
            if (selectableButtons[x].First == name)
            {
                // The path is matched from its last segment upward, starting at the immediate
                // parent. Ancestors above the path are not checked, so a suffix matches: "Dialog"
                // accepts a button under Canvas/Dialog.
                string[] path = selectableButtons[x].Second.Split('/');
            
                bool rightPath = true;
                Transform current = transform.parent;
            
                for (int y = path.Length - 1; y >= 0; --y)
                {
                    // Empty segments from leading, trailing or doubled slashes are skipped. An
                    // empty parent path therefore matches any button with that name.
                    if (string.IsNullOrEmpty(path[y]))
                    {
                        continue;
                    }
                
                    if (current == null || current.name != path[y])
                    {
                        rightPath = false;
                        break;
                    }
                    current = current.parent;
                }
                if (rightPath)
                {
                   return true;
                }
            }
        }
        return false;
    }
    
    /// <summary>
    /// Recursively get the parents of the button as a single string.
    /// </summary>
    private string GetFullParentPath()
    {
        // Walks up from the parent and prepends each name, so Canvas > Dialog gives
        // "Canvas/Dialog". The button's own name is not included, and a button with no parent gets
        // an empty string.
        string fullPath = string.Empty;
        Transform current = transform.parent;
        
        if (current == null)
        {
            return fullPath;
        }
        
        fullPath = current.name;
        
        current = current.parent;
        while (current != null)
        {
            fullPath = current.name + "/" + fullPath;
            current = current.parent;
        }
    
        return fullPath;
    }

    protected override void DoStateTransition(SelectionState state, bool instant)
    {
        if (IsDebugButton)
        {
            // Dev hack
            base.DoStateTransition(state, instant);
            return;
        }

        // Normal and Disabled always apply, so a blocked button can still return to rest or grey
        // out during a tutorial.
        if (state == SelectionState.Disabled || state == SelectionState.Normal)
        {
            // Allow fields to turn unselectable
            base.DoStateTransition(state, instant);
            return;
        }
        
        if (TutorialActive && !IgnoreTutorials)
        {
            // Highlighted, Pressed and Selected visuals are suppressed for tutorial buttons that
            // are not unlocked.
            if (ButtonIsInSelectableList())
            {
                // We are in the path that trigger wants us to animate.
                base.DoStateTransition(state, instant);
            }
        }
        else
        {
            base.DoStateTransition(state, instant);
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (IsDebugButton)
        {
            // Debug button hack.
            base.OnPointerClick(eventData);
            return;
        }

        if (TutorialActive && !IgnoreTutorials)
        {
            // During a tutorial, a click on a button that is not unlocked is swallowed: no
            // triggers are queued and onClick does not run.
            if (ButtonIsInSelectableList())
            {
                if (ScriptManager.Instance != null)
                {
                	if (transform.parent != null)
					{
	                	// Both the tutorial trigger and the general button trigger are queued, so
	                	// scripts listening for either one see the press.
	                	ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnTutorialButtonPressed, GetFullParentPath() + separator + name, string.Empty);
	                	ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnButtonPressed, GetFullParentPath() + separator + name, string.Empty);
					}
					else
					{
						// A button with no parent is keyed by its name alone, without a separator.
						ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnTutorialButtonPressed, name, string.Empty);
                		ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnButtonPressed, name, string.Empty);
					}
				
                }
            
                // The list is cleared before base.OnPointerClick invokes onClick. This lets
                // listeners that call UnlockButton for the next tutorial step keep their new
                // entries.
                selectableButtons.Clear();
           
                base.OnPointerClick(eventData);
            }
        }
        else
	    {
		     if (ScriptManager.Instance != null)
	            {
	                if (transform.parent != null) {
	                	ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnButtonPressed, GetFullParentPath() + separator + name, string.Empty);
					}
					else
					{
						ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnButtonPressed, name, string.Empty);
					}
				
	            }
	            
	            base.OnPointerClick(eventData);
	    }
    }

    public bool ButtonIsInSelectableList2()
    {
        return ButtonIsInSelectableList ();
    }

    public bool IsIgnoreTutorial() {
        return IgnoreTutorials;
    }
}
