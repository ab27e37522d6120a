/*
 * Reads the sprite name from its StarUIImage at start, derives a matching down variant, and shows
 * the up or down sprite depending on m_isUp.
 */
using UnityEngine;

public class StarSongArrow : MonoBehaviour
{
    public bool m_isUp;
    public string m_SpriteUpName = string.Empty;
    public string m_SpriteDnName = string.Empty;

    void Start()
    {
        m_SpriteUpName = GetComponent<StarUIImage>().m_SpriteName;
        // For example, "ArrowUp" becomes "ArrowDown"; a name without "Up" stays unchanged.
        m_SpriteDnName = m_SpriteUpName.Replace("Up", "Down");

        if (m_isUp) {
            gameObject.GetComponent<StarUIImage>().SwapSprite(m_SpriteUpName);
        } else {
            gameObject.GetComponent<StarUIImage>().SwapSprite(m_SpriteDnName);
        }
    }
    

    void Update()
    {
    }
}
