/*
 * Keeps the object's world scale positive on every axis. Start makes the local scale positive,
 * then each LateUpdate negates any local axis whose world scale has turned negative, cancelling
 * mirroring from parents.
 */
using UnityEngine;

public class StarAntiFlipper : MonoBehaviour {
	private Vector3 originalLocalScale;

	// Use this for initialization
	void Start () 
	{
        transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x),
            Mathf.Abs(transform.localScale.y),
            Mathf.Abs(transform.localScale.z));

		originalLocalScale = transform.localScale;
	}
	
    void LateUpdate()
    {
        Vector3 tScale = transform.localScale;
        // originalLocalScale is all positive, so this fires only for a negative world axis.
        if (Mathf.Sign(originalLocalScale.x) != Mathf.Sign(transform.lossyScale.x))
		{
			tScale.x = tScale.x * -1;
		}
		if (Mathf.Sign(originalLocalScale.y) != Mathf.Sign(transform.lossyScale.y))
		{
			tScale.y = tScale.y * -1;
		}
        if (Mathf.Sign(originalLocalScale.z) != Mathf.Sign(transform.lossyScale.z))
        {
            tScale.z = tScale.z * -1;
        }

        transform.localScale = tScale;
    }
}
