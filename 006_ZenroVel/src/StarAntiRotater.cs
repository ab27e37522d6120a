using UnityEngine;

public class StarAntiRotater : MonoBehaviour {
	public Transform toInvert;
	
	// Use this for initialization
	void Start () {
		if(toInvert == null)
		{
			// By default this cancels only the parent's local rotation.
			toInvert = this.transform.parent;
		}
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(toInvert != null)
		{
			// This runs in LateUpdate, after other scripts have rotated the parent this frame.
			this.transform.localRotation = Quaternion.Inverse(toInvert.localRotation);
		}
	
	}
}
