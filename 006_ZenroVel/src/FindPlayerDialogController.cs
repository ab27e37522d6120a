using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog where the player types another player's id: a found player's Beatbook profile opens and
/// the dialog closes; otherwise the not-found message shows and the dialog stays open.
/// </summary>
public class FindPlayerDialogController : MonoBehaviour
{
	public InputField searchInput;
	public GameObject notFoundGroup;

	private StarSocialUtil socialUtil;

	/// <summary>
	/// Returns null without a prefab. The dialog is placed under parent when one is given.
	/// </summary>
	public static GameObject CreateDialog(GameObject dialogPrefab, StarSocialUtil socialUtil, Transform parent, string defaultInputString)
	{
		if (dialogPrefab == null)
		{
			return null;
		}

		GameObject dialogGo = Instantiate(dialogPrefab);
		if (parent != null)
		{
			dialogGo.transform.SetParent(parent, false);
		}

		FindPlayerDialogController controller = dialogGo.GetComponent<FindPlayerDialogController>();
		if (controller != null)
		{
			controller.socialUtil = socialUtil;
			if (controller.searchInput != null)
			{
				controller.searchInput.text = defaultInputString ?? string.Empty;
			}
			Safe.SetActive(controller.notFoundGroup, false);
			BackKeyManager.Instance.AddToStack(dialogGo, controller.OnCloseClicked);
		}
		return dialogGo;
	}

	public void OnSearchClicked()
	{
		if (socialUtil == null || searchInput == null)
			return;

		Safe.SetActive(notFoundGroup, false);
		socialUtil.FindPlayer(searchInput.text.Trim(), OnFindResult);
	}

	private void OnFindResult(bool found, string zenmetorID, string username)
	{
		if (!found)
		{
			Safe.SetActive(notFoundGroup, true);
			return;
		}

		socialUtil.OpenBeatbook("profile", zenmetorID, false);
		OnCloseClicked();
	}

	public void OnCloseClicked()
	{
		BackKeyManager.Instance.RemoveFromStack(gameObject);
		Destroy(gameObject);
	}
}
