/*
 * Adds a world-space button, drawn on the Hud sorting layer, under this object, and fires the
 * quest events described by m_EventItem when the button is released. Start builds the canvas and
 * button and hooks OnClick. OnClick parses the string and sends one QuestEventData per entry to
 * StarQuestEventHandler.
 */
using UnityEngine;
using System;
using pellaNo;
using pellaNo.UI;
using pellaNo.Manager;

public class StarEventButton : MonoBehaviour {

    // Event Button
    public gtButton normalButton;
    gtCanvas m_ButtonCanvas = null;
    public string m_EventItem = string.Empty;

	// Use this for initialization
	void Start () {

        if (m_ButtonCanvas == null)
        {
            m_ButtonCanvas = gtCanvas.CreateUICanvas("button_canvas", RenderMode.WorldSpace);
        }

        m_ButtonCanvas.Start();
        
        m_ButtonCanvas.transform.SetParent(transform);
        m_ButtonCanvas.transform.localPosition = Vector3.zero;
        m_ButtonCanvas.transform.localScale = Vector3.one;

        // overrideSorting lets this nested canvas use its own Hud layer and order 0 rather than
        // inheriting a parent canvas's sorting.
        m_ButtonCanvas.canvas.overrideSorting = true;
        m_ButtonCanvas.canvas.sortingLayerName = "Hud";
        m_ButtonCanvas.canvas.sortingOrder = 0;

        gtButton levelButton = gtButton.CreateUIButton(normalButton);
        levelButton.transform.SetParent(m_ButtonCanvas.transform);
        levelButton.transform.localPosition = Vector3.zero;
        levelButton.AddCallback(ETouchEvent_Type.Up, OnClick);
	}

    // Update is called once per frame
    void Update () {
	
	}

    void OnClick(gtEvent pEvent)
    {
        if (!m_EventItem.Equals(string.Empty))
        {
            // Entries are separated by ';' and written as type:param:param. Entries without ':'
            // are skipped and empty pieces are dropped. So "give:sword:2;open;a::b" fires "give"
            // with ["sword","2"] and "a" with ["b"], while "open" fires nothing.
            string[] eventItems = m_EventItem.Split(new char[] {';'} , StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < eventItems.Length; i++)
            {
                if (eventItems[i].Contains(":"))
                {
                    QuestEventData eventData = new QuestEventData();
                    eventData.eventParams = new System.Collections.Generic.List<string>();

                    string[] eventArray = eventItems[i].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                    for (int j = 0; j < eventArray.Length; j++)
                    {
                        if (j == 0)
                        {
                            eventData.eventType = eventArray[j];
                        }
                        else
                        {
                            eventData.eventParams.Add(eventArray[j]);
                        }
                    }

                    StarQuestEventHandler.QuestEvent(eventData);
                }
            }
        }
    }
}
