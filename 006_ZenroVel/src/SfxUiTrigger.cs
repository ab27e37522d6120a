/*
 * Plays or stops a sound effect through the SFX manager, using either the configured trigger or
 * one named by a string. Objects with a Button default to the confirm sound.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[ExecuteInEditMode]
public class SfxUiTrigger : MonoBehaviour {

    public sfxTriggerEvent SfxTrigger;
    /// <summary>
    /// Serialized so that, once the first Awake has set the default, the false value is saved and
    /// later loads keep whatever trigger was chosen.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    private bool _firstPassFlag = true;
    
    // Use this for initialization
    public void Awake () 
	{
        if (_firstPassFlag)
        {
            _firstPassFlag = false;
            ConfigureForGameObject();
        }
	}
    
    private void ConfigureForGameObject()
    {
        Button b = this.GetComponent<Button>();
        if(b != null)
        {
            SfxTrigger = sfxTriggerEvent.OnConfirm;
        }
    }

    public void PlaySfx()
    {
        StarSFXManager.TriggerSFX(SfxTrigger);
    }

    public void StopSFX()
    {
        StarSFXManager.StopSFX(SfxTrigger);
    }

    public void PlaySfxByEvent(string triggerEvent)
    {
        // Parsing ignores case, so "onconfirm" matches OnConfirm; an unknown or empty name leaves
        // the configured trigger in place.
        sfxTriggerEvent eventTrigger = SfxTrigger; // keep current as alternative
        try
        {
            eventTrigger = (sfxTriggerEvent)Enum.Parse(typeof(sfxTriggerEvent), triggerEvent, true);
        }
        catch (Exception)
        {
            
        }
        StarSFXManager.TriggerSFX(eventTrigger);
    }

    public void StopSfxByEvent(string triggerEvent)
    {
        sfxTriggerEvent eventTrigger = SfxTrigger;
        try
        {
            eventTrigger = (sfxTriggerEvent)Enum.Parse(typeof(sfxTriggerEvent), triggerEvent, true);
        }
        catch (Exception)
        {
            
        }
        StarSFXManager.StopSFX(eventTrigger);
    }

}
