/*
 * Each frame copies the two public strings into the Text components on the song name and sales
 * objects, so setting the strings elsewhere updates the card on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarSongTitlecard : MonoBehaviour
{
    public GameObject m_SongName;
    public GameObject m_SongSales;
    public string m_SongNameText = string.Empty;
    public string m_SongSalesText = string.Empty;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {

        
        // Inactive texts keep their old content until they become active.
        if (m_SongName.GetComponent<Text>().IsActive())
        {
            m_SongName.GetComponent<Text>().text = m_SongNameText;
        }
        if (m_SongSales.GetComponent<Text>().IsActive())
        {
            m_SongSales.GetComponent<Text>().text = m_SongSalesText;
        }
	}
}
