/*
 * Slides the travel window between its starting anchored y and y 62 over 500 ms on each toggle. It
 * greys out and disables the button while the is_outside variable is 0. Start builds the window
 * and records its starting y before any toggle can use it.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo.UI;
using pellaNo;

public class StarTravelButton : MonoBehaviour
{
    private bool open = false;
    private bool toggleFinished = true;

    public GameObject travelWindow;
    public Button rootButton;

    private float travelWindowStartPos;

    public void ToggleTravelWindow()
    {
        // Taps during a running slide are ignored; the tween's callback clears the lock.
        if (!toggleFinished)
        {
            return;
        }

        toggleFinished = false;
        if (open)
        {
            pellaNo.gtTweener nGUI = pellaNo.gtTweener.AddTween(
                    travelWindow.GetComponent<gtImage>(),
                    500,
                    pellaNo.gtTweener.EProgressStyle.EaseInOut,
                    true, true);
            nGUI.TweenYRect(travelWindowStartPos);
            nGUI.WithCallback(ToggleFinished);

        }
        else
        {
            pellaNo.gtTweener nGUI = pellaNo.gtTweener.AddTween(
                   travelWindow.GetComponent<gtImage>(),
                   500,
                   pellaNo.gtTweener.EProgressStyle.EaseInOut,
                   true, true);
            nGUI.TweenYRect(62);
            nGUI.WithCallback(ToggleFinished);

        }

        // The state flips at once, so open describes where the running slide is heading.
        open = !open;
    }

    public void ToggleFinished(gtEvent e)
    {
        toggleFinished = true;
    }

    void Start()
    {
        travelWindow.GetComponent<StarTravelWindow>().CreateTravelWindow();
        travelWindowStartPos = travelWindow.GetComponent<RectTransform>().anchoredPosition.y;
    }

    void Update()
    {
        if (pellaNo.gtVariableTable.GetValue("is_outside") == 0)
        {
            // Re-evaluated every frame, so the button follows is_outside as soon as that variable
            // changes.
            GetComponent<Image>().color = new Color(141.0f / 255.0f, 141.0f / 255.0f, 141.0f / 255.0f);
            rootButton.enabled = false;
        }
        else
        {
            GetComponent<Image>().color = new Color(255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
            rootButton.enabled = true;
        }
    }
}
