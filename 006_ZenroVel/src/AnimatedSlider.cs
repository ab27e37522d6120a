using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AnimatedSlider :  Slider {

	public float slideAnimTime;  // The duration it takes for the slider to reach a new value

	public AnimationCurve slideMoveCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);	// Set the speed of the timer

	private float currentTime;	// This is the running tally of the timer

	private float currentTarget;

	private float startingValue;

	public bool IsSliderUpdating{ get; private set; }
	
	public void Reset ()
	{
		StopAllCoroutines ();
		IsSliderUpdating = false;
	}
	
	/// <summary>
	/// Lower targets, and any target while inactive, are set at once, because coroutines cannot run
	/// on an inactive object. Higher targets animate.
	/// </summary>
	public void SetSlider(float target)
	{
		if(target < value || !gameObject.activeInHierarchy)
		{
			value = target;
		}
		else
		{
			StartCoroutine (UpdateSlider (target));
		}
	}
	
	IEnumerator UpdateSlider( float target ) 
	{
		// A second call while animating restarts the running animation from the current value
		// toward the new target, then ends itself.
		if ( IsSliderUpdating == true )
		{
			currentTarget = target;
			currentTime = 0.0f;
			startingValue = value; 
			yield break;
		}

		currentTime = 0;	// Set the clock to the start
		currentTarget = target;

		IsSliderUpdating = true;

		startingValue = value; 

		while ( currentTime <= slideAnimTime )
		{
			// A zero slideAnimTime divides by zero; the loop then runs once and ends on the
			// target.
			float currentDelta = Mathf.Min ( slideMoveCurve.Evaluate(currentTime/slideAnimTime), 1.0f);
			value = Mathf.Lerp( startingValue, currentTarget, currentDelta);
			currentTime += Time.deltaTime; 
			yield return null;
		}

		value = currentTarget; 

		// SliderFilled fires only after an animated rise reaching 1, not after an instant set.
		if ( value >= 1.0f )
		{
			SliderFilled.Invoke();
		}


		IsSliderUpdating = false; 
    }

	//Callback
	public UnityEngine.Events.UnityEvent SliderFilled;
}
