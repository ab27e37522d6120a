/*
 * Adds an integer to the number shown in the Text on the same object; text that does not parse as
 * an int is left as it is.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class UITextNumber : MonoBehaviour
{
    private Text text;

    private void Awake()
    {
        text = GetComponent<Text>();
    }

    public void Add(int number)
    {
        int res;
        if (int.TryParse(text.text, out res))
        {
            text.text = (res + number).ToString();
        }
    }
}
