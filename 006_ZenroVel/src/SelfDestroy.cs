using UnityEngine;

public class SelfDestroy : MonoBehaviour 
{
    public int AliveTime;
    private float currentTime;

	// Update is called once per frame
	void Update () 
    {
        // AliveTime is in seconds. The object is destroyed on the first frame after that time
        // passes.
        currentTime += Time.deltaTime;
        if (currentTime > AliveTime)
        {
            Destroy(gameObject);
        }
    }
}
