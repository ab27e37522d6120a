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

        // Delta is never reset here, so the last key's value persists after release; Down wins
        // when both are held.
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Stores Multiplier, so Delta reads Multiplier squared, negated for Up.
            Delta = -Multiplier;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            Delta = Multiplier;
        }
    }
}
