/*
 * Moves the chat log button between two anchor positions. It uses the locked-crib position only
 * when the crib is locked and the fans UI is showing, and the unlocked position otherwise. It does
 * nothing when the button is unset or ChatWrapper reports the crib locked for the crib shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatLogGroupController : MonoBehaviour
{
	[SerializeField] private RectTransform chatLogButtonTrans;
	[SerializeField] private RectTransform unlockedCribChatLogBtnPos;
	[SerializeField] private RectTransform lockedCribChatLogBtnPos;

    public void PositionChatLogButton(bool cribLocked, bool isFansUIShowing)
    {
        if (this.chatLogButtonTrans == null)
        {
            return;
        }

        // don't mess with positioning for cribshop!
        if (ChatWrapper.Instance != null && ChatWrapper.Instance.IsCribLockedForCribShop())
        {
            return;
        }

        if (cribLocked && isFansUIShowing)
        {
            this.chatLogButtonTrans.anchoredPosition = this.lockedCribChatLogBtnPos.anchoredPosition;
        }
        else
        {
            this.chatLogButtonTrans.anchoredPosition = this.unlockedCribChatLogBtnPos.anchoredPosition;
        }
    }
}
