/*
 * Fills an Image from empty to full over a given time: SpinDown starts the fill and Update
 * advances it by frame time, while Stop ends the fill and shows the image full.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecordButtonTimer : MonoBehaviour
{
    public Image spinDownBtn;
    private bool spinDown;
    private float t;
    private float duration;

    // Use this for initialization
    private void Start ()
    {
	}
	
	// Update is called once per frame
	private void Update ()
    {
	    if(spinDown)
        {
            t+=Time.deltaTime;
            if(t < duration)
            {
                // Example: with a duration of 4, the fill is 0.25 after 1 second; a duration of 0
                // fills it fully on the first frame.
                spinDownBtn.fillAmount = t/duration;
            }
            else
            {
                spinDownBtn.fillAmount = 1;
                spinDown = false;
            }
        }

	}

    public void SpinDown(float time_s)
    {
        spinDownBtn.fillAmount = 0;
        spinDown = true;
        t = 0;
        duration = time_s;
    }

    public void Stop()
    {
        spinDown = false;
        spinDownBtn.fillAmount = 1;
    }
}
