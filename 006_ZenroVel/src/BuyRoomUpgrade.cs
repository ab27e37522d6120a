/*
 * Shows a yes/no purchase dialog for a room when the attached Button is clicked. Awake wires the
 * click, and LaunchDialog fills in the dialog text and registers callbacks that fire yesEvent or
 * noEvent and hide the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[RequireComponent(typeof(Button))]
public class BuyRoomUpgrade : MonoBehaviour 
{
	public int currentRoomNumber = -1;
	public GameObject upgradeDialog;

	public UnityEvent yesEvent;

	public UnityEvent noEvent;

	void Start() 
	{

	}

	void Awake()
	{
		GetComponent<Button>().onClick.AddListener(LaunchDialog);
	}

	void Update() 
	{

	}

	void LaunchDialog()
	{
		if (upgradeDialog != null) 
		{
			ModalDialog dialogObject = upgradeDialog.GetComponent<ModalDialog>();

			if (dialogObject != null) 
			{
				dialogObject.mainText.text = "Would you like to purchase room " + currentRoomNumber + "?";

				// The yes path also reports the purchase as the level name plus the room number,
				// so level "Town" and room 3 give "Town3".
				dialogObject.RegisterCallbacks(() => { yesEvent.Invoke(); upgradeDialog.SetActive(false); StarAnalyticsEvents.CribPurchaseEvent(Application.loadedLevelName + currentRoomNumber.ToString()); }, () => { noEvent.Invoke(); upgradeDialog.SetActive(false); });

				upgradeDialog.SetActive(true);
			}
		}
	}
}
