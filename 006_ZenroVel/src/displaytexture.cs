using System;
using UnityEngine;

public class displaytexture : MonoBehaviour
{
	public Texture m_texture;
	public int m_AtlasPos;

	// Use this for initialization
	void Start()
	{


	}

	// Update is called once per frame
	void Update()
	{
		m_texture = GetComponent<pellaNo.Rendering.UIRenderer>().mainTexture;
	}


	private void OnGUI()
	{
		// Graphics.DrawTexture belongs in the Repaint pass; OnGUI also runs for layout and input
		// events.
		if (Event.current.type.Equals(EventType.Repaint))
		{
			// Slots sit 160 px apart (a 150 px square plus a 10 px gap), so m_AtlasPos 2 draws at
			// x = 330.
			Graphics.DrawTexture(new Rect(10 + 160 * m_AtlasPos, 300, 150, 150), m_texture);
		}
	}

	
}
