using UnityEngine;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.UI;

/// <summary>
/// Empty dialog component with no behaviour.
/// </summary>
public class StarProjectReviewDialog : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
