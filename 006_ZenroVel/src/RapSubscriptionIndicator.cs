/*
 * Shows subscription state by polling StarIAPValidator each frame: a locked, clickable SUBSCRIBE
 * button for non-subscribers, and a checked, disabled MEMBER label for subscribers.
 */
using UnityEngine;
using UnityEngine.UI;

public class RapSubscriptionIndicator : MonoBehaviour
{
    public GameObject lockIcon;
    public GameObject checkIcon;
    public Button subscribeButton;
    public Text subText;

    private bool wasSubscribed = false;

    // Use this for initialization
    private void Start()
    {
        SetupSubscribe();
    }

    private void SetupSubscribe()
    {
        subscribeButton.interactable = true;
        subText.text = "SUBSCRIBE";
        lockIcon.SetActive(true);
        checkIcon.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
        if (StarIAPValidator.Instance.isSubscriber())
        {
            // wasSubscribed holds the previous frame's state, so the member look is applied only
            // on the first subscribed frame.
            if (wasSubscribed) return;
            subText.text = "MEMBER";
            lockIcon.SetActive(false);
            checkIcon.SetActive(true);
            subscribeButton.interactable = false;
        }
        else if(!wasSubscribed)
        {
            // After a subscription ends, the member look stays for one frame because wasSubscribed
            // is still true, and it is reset on the next frame.
            SetupSubscribe();
        }

        wasSubscribed = StarIAPValidator.Instance.isSubscriber();
    }
}
