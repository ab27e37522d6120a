/*
 * Shows the local time in a Text using a .NET format string, where "t" gives the short time
 * pattern. The component disables itself when no Text is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CurrentTimeUI : MonoBehaviour {

    public Text text;

    public string dateTimeFormat = "t";
    
    private DateTime lastDateTime = DateTime.MinValue;
    
	private void Start()
    {       
        if (text == null)
        {
            enabled = false;
            return;
        }
        UpdateText();
	}
	
	private void Update()
    {
        // The clock almost always moves between frames, so this refreshes the text nearly every
        // frame.
        if ((DateTime.Now - lastDateTime).TotalSeconds > 0)
        {
            lastDateTime = DateTime.Now;
            UpdateText();
        }
	}

    private void UpdateText()
    {
        text.text = DateTime.Now.ToString(dateTimeFormat);
    }
}
