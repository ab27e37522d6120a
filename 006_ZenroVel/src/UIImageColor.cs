/*
 * Sets the sibling Image's colour to colors[index]; Awake must cache the Image first.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class UIImageColor : MonoBehaviour
{
    private Image image;
    public Color[] colors;
    void Awake()
    {
        image = GetComponent<Image>();
    }

    public void SetColor(int colorIndex) {
        image.color = colors[colorIndex];
    }
}
