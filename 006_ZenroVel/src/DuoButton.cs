/*
 * Switches between two child buttons. Set stores the flag, activates the on button and deactivates
 * the off button, or the reverse. Start reapplies the stored value so the buttons match it once
 * the scene runs. Reset, which the editor calls, wires the buttons from children named on or
 * selected and off or unselected.
 */
using UnityEngine;
using UnityEngine.UI;

public class DuoButton : MonoBehaviour
{
    public Button OnButton;

    public Button OffButton;

    private bool on;

    public bool On
    {
        get
        {
            return this.on;
        }
        set
        {
            this.Set(value);
        }
    }

    public void Set(bool on)
    {
        this.on = on;
        Safe.SetActive(this.OnButton, on);
        Safe.SetActive(this.OffButton, !on);
    }

    private void Awake()
    {
    }

    private void Start()
    {
        // Goes through the setter so the serialized or default flag is pushed onto both buttons.
        this.On = this.On;
    }

    private void Reset()
    {
        this.OnButton = this.FindChildButton("on");
        if (this.OnButton == null)
        {
            this.OnButton = this.FindChildButton("selected");
        }
        this.OffButton = this.FindChildButton("off");
        if (this.OffButton == null)
        {
            this.OffButton = this.FindChildButton("unselected");
        }
    }

    private Button FindChildButton(string name)
    {
        Transform transform = base.transform.FindChild(name);
        if (transform != null)
        {
            return transform.GetComponent<Button>();
        }
        return null;
    }
}
