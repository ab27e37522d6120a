/*
 * Inspiration HUD view that shows progress on a slider and label and switches the label to
 * onFullText at a full fraction. It enables goToMixTapeButton only when full, and GoToMixTape
 * loads the Mixtape scene. The CanvasGroup alpha, set by Show and Hide, serves as visibility:
 * SetInspiration fires the full and not-full events only when alpha is above zero, whereas
 * UpdateInspiration always fires them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class HudInspirationView : BaseView, IHudInspirationView
{
    [SerializeField]
    private AnimatedSlider slider;

    [SerializeField]
    private Text inspirationTxt;

    [SerializeField]
    private HudCurrencyView.PercentNumberEvent OnInspirationUpdated;

    [SerializeField]
    private string onFullText;

	[SerializeField]
	private Button goToMixTapeButton;

    public UnityEvent OnInspirationFull;
    public UnityEvent OnInspirationNotFull;

    private CanvasGroup canvasGrp;
    void Awake()
	{
		canvasGrp = GetComponent<CanvasGroup>();

		// The initial button state comes from the slider's value as authored: interactable only at
		// 1 or more.
		if (goToMixTapeButton != null)
		{
            if (slider != null && slider.value >= 1f)
            {
                goToMixTapeButton.interactable = true;
            }
            else
            {
                goToMixTapeButton.interactable = false;
            }
        }
    }

    public void SetInspiration( string txt )
    {
        inspirationTxt.text = txt;
    }

    public void SetInspiration(HudCurrencyView.PercentNumber percentNumber)
    {
        slider.value = percentNumber.DecimalFraction;
        // Example: 7 of 10 gives 0.7, so the label reads 7 and the button is disabled; 10 of 10
        // shows onFullText.
        inspirationTxt.text = percentNumber.DecimalFraction >= 1f ? onFullText : percentNumber.Current.ToString();

        if (percentNumber.DecimalFraction >= 1f)
        {
            goToMixTapeButton.interactable = true;
            if(canvasGrp.alpha > 0)
            {
                OnInspirationFull.Invoke();
            }
        }
        else
        {
            goToMixTapeButton.interactable = false;
            if (canvasGrp.alpha > 0)
            {
                OnInspirationNotFull.Invoke();
            }
        }
    }

    public void UpdateInspiration(HudCurrencyView.PercentNumber percentNumber)
    {
        // Slider and label are not written here; only OnInspirationUpdated listeners receive the
        // new value.
        OnInspirationUpdated.Invoke(percentNumber);

        if(percentNumber.DecimalFraction >= 1f)
        {
            goToMixTapeButton.interactable = true;
            OnInspirationFull.Invoke();
        }
        else
        {
            goToMixTapeButton.interactable = false;
            OnInspirationNotFull.Invoke();
        }
    }

    public void Show()
	{
		if (canvasGrp != null)
		{
			canvasGrp.alpha = 1f;
		}
	}
	
	public void Hide()
	{
		canvasGrp.alpha = 0f;
	}

	/// <summary>
	/// Leaves the slider value as it is; only the label and button change.
	/// </summary>
	public void SetInspirationTextToFull()
	{
		inspirationTxt.text = onFullText;
		if (goToMixTapeButton != null)
		{
			goToMixTapeButton.interactable = true;
		}
	}

	public void GoToMixTape()
	{
		TransitionSceneLoader.LoadScene("Mixtape");
	}

	public override BaseView.ValidationViewInfo Validate()
	{
		BaseView.ValidationViewInfo info = new BaseView.ValidationViewInfo();
		CheckForNull(slider, "Inspiration Slider", info, false);
		CheckForNull(inspirationTxt, "Inspiration Text", info, false);
		CheckUnityEventListeners(OnInspirationUpdated, "On Inspiration Updated", info);
		return info;
	}
}
