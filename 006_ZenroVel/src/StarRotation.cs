/*
 * Each frame adds rotationAmount degrees to the object's Z rotation, so the spin speed scales with
 * frame rate.
 */
using UnityEngine;


public class StarRotation : MonoBehaviour
{
    public float rotationAmount;
	// Use this for initialization
	void Start () 
    {
	
	}

    void Update()
    {
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + rotationAmount);
    }
}
