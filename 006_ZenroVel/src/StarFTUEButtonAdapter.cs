using UnityEngine;
using UnityEngine.UI;
using pellaNo;

[RequireComponent(typeof(Button))]
public class StarFTUEButtonAdapter : MonoBehaviour
{
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Invokes the button's own onClick so that guide events can trigger the same handlers a tap
    /// would.
    /// </summary>
    public void OnClick() {
        Button button = GetComponent<Button>();
        button.onClick.Invoke();
    }
}
