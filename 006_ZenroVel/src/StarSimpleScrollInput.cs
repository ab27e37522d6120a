using UnityEngine;

public abstract class BaseZoomInput : MonoBehaviour {
    private float delta;
    public float Multiplier;

    /// <summary>
    /// Reads are scaled by Multiplier, so a stored difference of 4 with Multiplier 0.5 reads as 2.
    /// </summary>
    public float Delta {
        get {
            return delta * Multiplier;
        }
        protected set {
            delta = value;
        }
    }
}

public class StarSimpleScrollInput : BaseZoomInput {

    private void Update()
    {

        // Delta is reset each frame, so it reads zero once no key is held; Down wins
        // when both are held.
        Delta = 0f;
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Stores a unit step, so Delta reads Multiplier, negated for Up.
            Delta = -1f;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            Delta = 1f;
        }
    }
}
