/*
 * Each frame, writes a Slider's minimum, maximum and current value, with the unit appended, into
 * three Text fields. Whole-number sliders show plain numbers, and others show two decimals, e.g.
 * 0.5 shows as "0.50".
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Slider))]
public class SliderVisualizer : MonoBehaviour {
	public Text minDisplay;
	public Text maxDisplay;
	public Text currValDisplay;
	public string unit = string.Empty;

    private Slider slider;

    // Use this for initialization
    void Start () {
        slider = GetComponent<Slider>();
	}
	
	// Update is called once per frame
	void Update () {
        minDisplay.text = slider.minValue.ToString() + unit;
        maxDisplay.text = slider.maxValue.ToString() + unit;
        if (slider.wholeNumbers)
        {
            currValDisplay.text = slider.value.ToString() + unit;
        }
        else
        {
            currValDisplay.text = slider.value.ToString("0.00") + unit;
        }
	}
}
