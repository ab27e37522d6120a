/*
 * First-time-user pointer for UI. A public PointAtObject call aims a bouncing arrow at a target
 * and sizes this object's Image and EventTrigger into a padded click cover over it. It can also
 * dim the rest of the screen through fadeBlocker. The pointer re-snaps to the target rect's centre
 * on every physics step and GUI pass. A click on the cover goes to OnTargetClicked, which hides
 * everything, forwards "OnClick" to the target and sends "OnPointToComplete" to StarGameManager.
 * Awake caches components and starts hidden, so arrowObj and fadeBlocker must already be assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;

public class StarFTUEPointer : MonoBehaviour {
	public GameObject arrowObj;
	public StarFTUEFadeBlocker fadeBlocker;

	public enum ePointerDirection {
		POINT_UP, 
		POINT_LEFT,
		POINT_DOWN,
		POINT_RIGHT
	};

	// private members
	private bool is_pointing;
	public bool isPointing {
		get {return is_pointing;}
	}
	private Image arrowImg;
	private Image buttonCoverImg;
	private EventTrigger buttonCoverTrigger;
	private GameObject targetObj;
	private RectTransform targetRect;
	private float fadeAlpha = 0.5f;


	/// <summary>
	/// Padding added to the target's width and height: a 100x40 button gives a 115x55 cover.
	/// </summary>
	private static readonly float padSize = 15.0f;
	public static Vector3 defaultArrowDir = new Vector3(0.0f,30.0f,0.0f);
	/// <summary>
	/// The enum order sets the angle about z: UP 0, LEFT 90, DOWN 180, RIGHT 270 degrees.
	/// </summary>
	private float getAbsoluteRotation_deg(ePointerDirection direction) {
		float baseRotation = (int)direction;
		return baseRotation * 90.0f;
	
	}
	
	/// <summary>
	/// The bounce offset is the reversed default vector, (0,-30,0), turned by the same angle; for
	/// DOWN, 180 degrees gives (0,30,0).
	/// </summary>
	private Vector3 getLocalBouncePos(ePointerDirection direction) {
		Vector3 initialDir = -1.0f*defaultArrowDir;
		float absRotation = getAbsoluteRotation_deg(direction);
		return Quaternion.Euler(0,0,absRotation)*initialDir;
	
	}
	
	void Awake () {
		arrowImg = arrowObj.GetComponent<Image>();
		buttonCoverImg = GetComponent<Image>();
		buttonCoverTrigger = GetComponent<EventTrigger>();
	
		StopPointing();
	}
	
	//only call after calling Awake
	public bool isReady {
		get {return arrowImg != null && buttonCoverImg != null && buttonCoverTrigger != null;}
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Re-centring here and in OnGUI makes the pointer follow a target that moves or resizes; a
	/// target without a RectTransform keeps the position PointAtObject gave it.
	/// </summary>
	void FixedUpdate () {
		if(targetRect != null) {
			transform.position = targetRect.TransformPoint(targetRect.rect.center);
		}
	}
	
	void OnGUI () {
		if(targetRect != null) {
			transform.position = targetRect.TransformPoint(targetRect.rect.center);
		}
	}
	
	public void OnTargetClicked() {
		StopPointing();
		if(targetObj != null) {
			targetObj.SendMessage("OnClick");
		}
		StarGameManager.Instance.SendMessage("OnPointToComplete");
	}

	public void StopPointing () {
		is_pointing = false;
		// This also ends the bounce coroutine, and fadeBlocker is hidden whatever blocking mode
		// was set.
		StopAllCoroutines();
		arrowImg.enabled = false;
		buttonCoverImg.enabled = false;
		buttonCoverTrigger.enabled = false;
		fadeBlocker.HideBlocker();
	}

	private void sizeBlockerToFitTarget(RectTransform targetRect) {
		float xSize = targetRect.rect.width;
		float ySize = targetRect.rect.height;

		RectTransform blockerRect = GetComponent<RectTransform>();
		blockerRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, xSize + padSize);
		blockerRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, ySize + padSize);
	}

	private void StartPointing() {
		arrowImg.enabled = true;
		buttonCoverImg.enabled = true;
		buttonCoverTrigger.enabled = true;
		is_pointing = true;
	}

	/// <summary>
	/// The private overloads do the shared setup; stopping coroutines first keeps only one bounce
	/// running when the pointer is retargeted.
	/// </summary>
	private void PointAtObject (GameObject targetObject, ePointerDirection dir = ePointerDirection.POINT_DOWN) {
		StopAllCoroutines();

		//setup the arrow
		arrowObj.transform.rotation = Quaternion.Euler(0,0,getAbsoluteRotation_deg(dir));

		//setup target stuff
		targetObj = targetObject;
		StartPointing();

		//setupposition
		Vector3 targetPos = targetObj.transform.position;
		targetRect = targetObj.GetComponent<RectTransform>();
		if(targetRect != null) {
			sizeBlockerToFitTarget(targetRect);
		}

		transform.position = targetPos;

		//begin pointer animation
		StartCoroutine(BounceArrow(dir));
	}

	/// <summary>
	/// Clicks go to onClickTarget, while position and cover size come from rectTarget.
	/// </summary>
	private void PointAtObject (GameObject onClickTarget, GameObject rectTarget, ePointerDirection dir = ePointerDirection.POINT_DOWN) {
		StopAllCoroutines();
		
		//setup the arrow
		arrowObj.transform.rotation = Quaternion.Euler(0,0,getAbsoluteRotation_deg(dir));
		
		//setup target stuff
		targetObj = onClickTarget;
		StartPointing();
		
		//setupposition
		Vector3 targetPos = rectTarget.transform.position;
		targetRect = rectTarget.GetComponent<RectTransform>();
		if(targetRect != null) {
			sizeBlockerToFitTarget(targetRect);
		}
		
		transform.position = targetPos;
		
		//begin pointer animation
		StartCoroutine(BounceArrow(dir));
	}

	private void SetupFadeBlocker(bool isBlocking) {
		//setup blocker alpha
		Image blockerImage = GetComponent<Image>();
		Color color = blockerImage.color;


		// Only the alpha of the cover's own Image changes, so its tint is kept.
		if(isBlocking) {
			color.a = fadeAlpha;
			blockerImage.color = color;
			fadeBlocker.SetupBlocker();
		}
		else {
			color.a = 0.0f;
			blockerImage.color = color;
			fadeBlocker.HideBlocker();
		}
	}

	/// <summary>
	/// The public entry points take the direction as text and apply the fade choice after the
	/// pointer has been placed.
	/// </summary>
	public void PointAtObject(GameObject onClickTarget, GameObject rectTarget, string dirStr, bool isBlocking) {
		PointAtObject(onClickTarget, rectTarget, dirStringToEnum(dirStr));
		SetupFadeBlocker(isBlocking);
	}
	
	public void PointAtObject (GameObject targetObject, string dir, bool isBlocking) {
		PointAtObject(targetObject, dirStringToEnum(dir));
		SetupFadeBlocker(isBlocking);
	}

	private ePointerDirection dirStringToEnum(string dir) {
		// Matching ignores case; null, empty or unrecognised text all fall back to POINT_DOWN.
		if(dir == null || dir.Length == 0 || string.Compare(dir, "down",true) == 0) {
			return ePointerDirection.POINT_DOWN;
		}
		else if(string.Compare(dir, "left", true) == 0) {
			return ePointerDirection.POINT_LEFT;
		}
		else if(string.Compare(dir, "right", true) == 0) {
			return ePointerDirection.POINT_RIGHT;
		}
		else if(string.Compare(dir, "up", true) == 0) {
			return ePointerDirection.POINT_UP;
		}
		else {
			return ePointerDirection.POINT_DOWN;
		}
	}

	/// <summary>
	/// Each leg advances t by 0.02 per frame, so about 50 frames out to the offset and about 50
	/// back. It loops until StopAllCoroutines is called.
	/// </summary>
	public IEnumerator BounceArrow(ePointerDirection dir) {
		Vector3 startPos = Vector3.zero;
		Vector3 bouncePos = getLocalBouncePos(dir);
		float step = 0.02f;
		float t;


		while(true) {
			t = 0.0f;
			while(t < 1.0f) {
				arrowObj.transform.localPosition = Vector3.Lerp(startPos, bouncePos, t);
				yield return 0;
				t += step;
			}
			t = 1f;
			while(t > 0f) {
				arrowObj.transform.localPosition = Vector3.Lerp(startPos, bouncePos, t);
				yield return 0;
				t -= step;
			}
		}
	}
}
