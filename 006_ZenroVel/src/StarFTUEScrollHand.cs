/*
 * Hint that slides a hand across the screen toward an off-screen target. SetTarget stores the
 * object, and each Update asks SceneCamera.screenSide where it is. A result of 0 hides the hint; a
 * negative or positive result mirrors the arrow and starts a looping slide between leftPos and
 * rightPos. OnDisable stops the animation and hides both parts, and Awake uses it to start hidden.
 * Deactivate also drops the target, so Update returns early.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class StarFTUEScrollHand : MonoBehaviour {
	
	// Public members
	public GameObject scrollHand;
	public Transform arrow;
	
	private GameObject scrollTargetObj;
	private Vector3 scrollTarget;
	public Vector2 leftPos;
	public Vector2 rightPos;
	private bool targetingObject;
	private bool isAnimating;

	// Use this for initialization
	void Awake () {
		targetingObject = false;
		OnDisable();
		
	}
		
	// Use this for initialization
	void Start () {
	}
	
	
	/// <summary>
	/// This shows the hand and arrow without setting a target or starting the animation.
	/// </summary>
	public void Activate() {
		scrollHand.SetActive(true);
		arrow.gameObject.SetActive(true);
	}

	public void Deactivate() {
		OnDisable();
		targetingObject = false;
		scrollTargetObj = null;
	}
	
	void OnDisable() {
		StopAllCoroutines();
		isAnimating = false;
		
		scrollHand.SetActive(false);
		arrow.gameObject.SetActive(false);
	}

	public void SetTarget(GameObject targetObj) {
		scrollTargetObj = targetObj;
		scrollTarget = targetObj.transform.position;
		targetingObject = true;
	
	}

	// Update is called once per frame
	void Update () {
		//only update if we initialized correctly
		if(scrollHand == null) {
			return;
		}

		//only update if we have a valid target
		if(!targetingObject || scrollTargetObj == null) {
			return;
		}
		
		scrollTarget = scrollTargetObj.transform.position;
		int targetSide = pellaNo.Objects.SceneCamera.screenSide(scrollTarget);

		//if it's on the screen, we don't need to point it out 
		if(targetSide == 0) {
			StopAllCoroutines ();
			scrollHand.SetActive(false);
			arrow.gameObject.SetActive(false);
			isAnimating = false;
		}
		//if it's on the left then... scroll left!
		else if(targetSide < 0) {
			// The isAnimating flag stops a new coroutine from starting every frame while the
			// target stays off to one side.
			if(!isAnimating) {
				isAnimating = true;
				// A negative x scale mirrors the arrow to face left; the right branch sets it back
				// to 1.
				arrow.localScale = new Vector3(-1.0f, arrow.localScale.y, arrow.localScale.z);
				scrollHand.SetActive(true);
				arrow.gameObject.SetActive(true);
				StartCoroutine(AnimateScrollHand(scrollHand, leftPos , rightPos)); 
			}
		}
		//if it's on the right then scroll right
		else if(targetSide > 0) {
			if(!isAnimating) {
				isAnimating = true;
				arrow.localScale = new Vector3(1.0f, arrow.localScale.y, arrow.localScale.z);
				
				// The hand stays inactive here; AnimateScrollHand activates it at the start of
				// each cycle.
				arrow.gameObject.SetActive(true);
				StartCoroutine(AnimateScrollHand(scrollHand, rightPos, leftPos)); 
			}
		}
		
	}
	
	
	/// <summary>
	/// Each cycle moves t up by 0.025 per frame, about 40 frames from startPos to endPos. It then
	/// fades for about 10 frames and hides for one frame before restarting. The Vector2 ends arrive
	/// with z set to 0.
	/// </summary>
	private IEnumerator AnimateScrollHand(GameObject handObj, Vector3 startPos, Vector3 endPos) {
		Image handImg = handObj.GetComponent<Image>();
		Color handStartColor = handImg.color;
		// Alpha is forced to 1 so each cycle restarts fully visible after the previous fade.
		handStartColor.a = 1;
		
		while(true) {
			handObj.transform.localPosition = startPos;
			handImg.color = handStartColor;
			
			handObj.SetActive(true);
			float t = 0.0f;
			while(t < 1.0f) {
				handObj.transform.localPosition = Vector3.Lerp(startPos, endPos, t);
				yield return 0;		
				t += (0.025f);
			}
			handObj.transform.localPosition = endPos;
			yield return StartCoroutine(FadeGraphicOut(handImg));
			handObj.SetActive(false);
			handObj.transform.localPosition = startPos;
			yield return 0;
		}
	}
	
	private IEnumerator FadeGraphicOut(Image handImage) {
		Color startColor = handImage.color;
		startColor.a = 1.0f;
		Color endColor = startColor;
		endColor.a = 0.0f;
		float t = 0.0f;
		
		while(t < 1.0f) {
			handImage.color = Color.Lerp(startColor, endColor, t);
			yield return 0;
			t += 0.1f;
		}
		handImage.color = endColor;
	}
}
