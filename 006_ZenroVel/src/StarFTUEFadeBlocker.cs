/*
 * Holds four blocker panels around a tutorial focus area. All four are hidden on Awake and shown
 * again by SetupBlocker.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarFTUEFadeBlocker : MonoBehaviour
{
    public RectTransform leftBlocker;
    public RectTransform rightBlocker;
    public RectTransform topBlocker;
    public RectTransform bottomBlocker;

    void Awake() {
        HideBlocker();
    }

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public void HideBlocker() {
        leftBlocker.gameObject.SetActive(false);
        rightBlocker.gameObject.SetActive(false);
        topBlocker.gameObject.SetActive(false);
        bottomBlocker.gameObject.SetActive(false);
    }

    public void SetupBlocker() {
        leftBlocker.gameObject.SetActive(true);
        rightBlocker.gameObject.SetActive(true);
        topBlocker.gameObject.SetActive(true);
        bottomBlocker.gameObject.SetActive(true);

        // Left and right are sized to 2048 on both axes. Top and bottom are sized only vertically,
        // so their width still follows their anchors.
        leftBlocker.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 2048);
        leftBlocker.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 2048);
        rightBlocker.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 2048);
        rightBlocker.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 2048);
        topBlocker.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 2048);
        bottomBlocker.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 2048);
    }
}
