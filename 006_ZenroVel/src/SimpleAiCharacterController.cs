/*
 * Makes an AI character wander. Unless chat control is on, each time the timer passes a random
 * wait of 12 to 28 seconds, it moves to a random point within the area collider's bounds.
 */
using pellaNo;
using UnityEngine;
using pellaNo.Utilities;

public class SimpleAiCharacterController : BaseCharacterController 
{
    [SerializeField] private float minTimeMove;
    [SerializeField] private float maxTimeMove;
    public MeshCollider areaCollider;

    private float nextMoveTime;
    private float currentMoveTime;

    public bool mIsChatControl = false;
    public float chatTime = 5f;
    float currentChatTime = 10f;
    int firstTime = 1;
    
    void Update()
    {
        if (firstTime == 1)
        {
            firstTime = 0;
        }
        // The wait starts at 0, so the first move comes almost at once.
        if ( !mIsChatControl && currentMoveTime > nextMoveTime)
        {
            RaiseMoveToPosition(areaCollider.bounds.GetRandomPointInBounds());
            nextMoveTime = Random.Range(12f, 28f);
            currentMoveTime = 0f;
        }
        currentMoveTime += Time.deltaTime;
        currentChatTime += Time.deltaTime;

    }
}
