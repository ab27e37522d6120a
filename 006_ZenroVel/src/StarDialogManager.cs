/*
 * Tracks one generic popup at a time. Every Setup method first closes the current popup, fills a
 * new GenericDialogData with header, body and one to three buttons, stores it as currentDialog and
 * raises an EDialogPopups.Generic event for listeners to display. isOpened and the text getters
 * read that stored data, so they report the last dialog raised until Hide or ClearCurrentDialog
 * clears it. Button callbacks are wrapped in parameterless lambdas that pass the shared callback
 * data, and the static popupDialog and appReviewDialog hooks build dialogs from variable-table
 * strings.
 */
using System;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.Events;

public class StarDialogManager : gtStaticComponent<StarDialogManager>
{
    /// <summary>
    /// Button handler; receives the callback data given to the Setup method.
    /// </summary>
    public delegate void ButtonClicked(object data);
    public StarNeedCurrencyPopup m_NeedCurrencyPopup;
    /// <summary>
    /// The dialog last raised; null means none. Hide closes it, while ClearCurrentDialog only
    /// forgets it.
    /// </summary>
    private DialogPopupsController.GenericDialogData currentDialog;

    public bool isDialogOpened()
    {
        return (currentDialog != null);
    }

    public bool isOpened {
        get {
            return isDialogOpened();
        }
    }

    public void Hide()
    {
        if(currentDialog != null)
        {
            currentDialog.CloseDialog();
            currentDialog = null;
        }
    }

    /// <summary>
    /// Matches ButtonClicked, so it can serve as a button callback that just closes the dialog.
    /// </summary>
    public void HideSelf(object data)
    {
        Hide();
    }

    public void ClearCurrentDialog()
    {
        // Unlike Hide, CloseDialog is not called.
        currentDialog = null;
    }

    public string GetHeaderText()
    {
        if(currentDialog != null)
            return currentDialog.messageHeader;

        return null;
    }

    public string GetBodyText()
    {
        if(currentDialog != null)
            return currentDialog.messageBody;

        return null;
    }

    public void SetupDialogOutOfCurrency(ChatCostItem cost, int playerQty)
    {
        // Does nothing when no popup is assigned.
        if(m_NeedCurrencyPopup == null)
            return;
        m_NeedCurrencyPopup.SetupPopup(cost, playerQty);
    }

    public void EnsureNeedCurrencyPopupIsRestored()
    {
        if(m_NeedCurrencyPopup != null)
            m_NeedCurrencyPopup.SetChildOfHudCanvasAndHide();
    }

    /// <summary>
    /// The only variant that sets parent; its single button is labelled from general_okay and has
    /// no action.
    /// </summary>
    public void SetupOkayDialog(string title, string main, Transform parent = null)
    {
        Hide();

        currentDialog = new DialogPopupsController.GenericDialogData();
        currentDialog.messageHeader = title;
        currentDialog.messageBody = main;
        currentDialog.parent = parent;
        currentDialog.buttons = new GenericDialogView.GenericDialogButtonAction[1];

        currentDialog.buttons[0] = new GenericDialogView.GenericDialogButtonAction();
        currentDialog.buttons[0].text = gtVariableTable.GetString("general_okay");
        currentDialog.buttons[0].action = null;

        gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.Generic, currentDialog));
    }

    public void SetupDialog(string title, string main, string btnText, ButtonClicked btnCallback=null, object btnCallbackData=null, string sfxKey=null, int fontSizeOverride=-1, float lineSpacingOverride=-1)
    {
		Hide();

        currentDialog = new DialogPopupsController.GenericDialogData();
        currentDialog.messageHeader = title;
        currentDialog.messageBody = main;
        currentDialog.buttons = new GenericDialogView.GenericDialogButtonAction[1];

        currentDialog.buttons[0] = new GenericDialogView.GenericDialogButtonAction();
        currentDialog.buttons[0].text = btnText;
        // A null callback leaves the button with no action.
        if (btnCallback != null)
        {
            // The lambda captures btnCallbackData, so that same object reaches the callback on
            // click.
            currentDialog.buttons[0].action = () => btnCallback(btnCallbackData);
        }
        else
        {
            currentDialog.buttons[0].action = null;
        }

        gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.Generic, currentDialog));
    }

    /// <summary>
    /// Both buttons share one btnCallbackData; left is index 0, right is index 1.
    /// </summary>
    public void SetupDialogDoubleButton(string title, string main, string btnTextLeft, string btnTextRight, ButtonClicked btnCallbackLeft, ButtonClicked btnCallbackRight, object btnCallbackData=null, string sfxKey=null, int fontSizeOverride=-1, float lineSpacingOverride=-1)
	{
        Hide();

        currentDialog = new DialogPopupsController.GenericDialogData();
        currentDialog.messageHeader = title;
        currentDialog.messageBody = main;
        currentDialog.buttons = new GenericDialogView.GenericDialogButtonAction[2];

        currentDialog.buttons[0] = new GenericDialogView.GenericDialogButtonAction();
        currentDialog.buttons[0].text = btnTextLeft;
        if (btnCallbackLeft != null)
        {
            currentDialog.buttons[0].action = () => btnCallbackLeft(btnCallbackData);
        }
        else
        {
            currentDialog.buttons[0].action = null;
        }

        currentDialog.buttons[1] = new GenericDialogView.GenericDialogButtonAction();
        currentDialog.buttons[1].text = btnTextRight;
        if (btnCallbackRight != null)
        {
            currentDialog.buttons[1].action = () => btnCallbackRight(btnCallbackData);
        }
        else
        {
            currentDialog.buttons[1].action = null;
        }

        gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.Generic, currentDialog));
	}

    /// <summary>
    /// Left, middle and right buttons sit at indexes 0 to 2 and all share btnCallbackData, which
    /// has no default here.
    /// </summary>
    public void SetupDialogTripleButton(string title, string main, string leftBtnText, string midBtnText, string rightBtnText, ButtonClicked leftBtnCb, ButtonClicked midBtnCb, ButtonClicked rightBtnCb, object btnCallbackData, string sfxKey=null, int fontSizeOverride=-1, float lineSpacingOverride=-1)
    {
        Hide();

        currentDialog = new DialogPopupsController.GenericDialogData();
        currentDialog.messageHeader = title;
        currentDialog.messageBody = main;
        currentDialog.buttons = new GenericDialogView.GenericDialogButtonAction[3];

        currentDialog.buttons[0] = new GenericDialogView.GenericDialogButtonAction();
        currentDialog.buttons[0].text = leftBtnText;
        if (leftBtnCb != null)
        {
            currentDialog.buttons[0].action = () => leftBtnCb(btnCallbackData);
        }
        else
        {
            currentDialog.buttons[0].action = null;
        }

        currentDialog.buttons[1] = new GenericDialogView.GenericDialogButtonAction();
        currentDialog.buttons[1].text = midBtnText;
        if (midBtnCb != null)
        {
            currentDialog.buttons[1].action = () => midBtnCb(btnCallbackData);
        }
        else
        {
            currentDialog.buttons[1].action = null;
        }

        currentDialog.buttons[2] = new GenericDialogView.GenericDialogButtonAction();
        currentDialog.buttons[2].text = rightBtnText;
        if (rightBtnCb != null)
        {
            currentDialog.buttons[2].action = () => rightBtnCb(btnCallbackData);
        }
        else
        {
            currentDialog.buttons[2].action = null;
        }

        gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.Generic, currentDialog));
    }

    /// <summary>
    /// Quest-event hook: eventParams[0] becomes the header and eventParams[1] the body after
    /// FillInString, with an okay button; it is skipped when no manager exists.
    /// </summary>
    public static void popupDialog(QuestEventData eventData = null)
	{
		if (gtStaticComponent<StarDialogManager>.Exists())
		{
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(gtVariableTable.FillInString(eventData.eventParams[0])
				, gtVariableTable.FillInString(eventData.eventParams[1])
				, gtVariableTable.GetString("general_okay")
				, null, null);
		}
	}

	/// <summary>
	/// Does nothing unless rategame is supported. Otherwise it clears the back-key dialog callback,
	/// then shows No on the left with no action and Yes on the right, which launches the rating.
	/// </summary>
	public static void appReviewDialog(QuestEventData eventData = null)
	{
		if (!AIAPManager.Instance.IsSupported("rategame"))
		{
			return;
		}
		BackKeyManager.Instance.EditDialogCallBack(null);
		gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(	gtVariableTable.GetString("app_review_title")
													, gtVariableTable.GetString("app_review_body")
													, gtVariableTable.GetString("app_review_no")
													, gtVariableTable.GetString("app_review_yes")
													, null
													, gtStaticComponent<StarDialogManager>.Instance.LaunchAppStore
													, null);

	}

	/// <summary>
	/// Matches ButtonClicked; data is ignored.
	/// </summary>
	public void LaunchAppStore(object data = null)
	{

		AIAPManager.Instance.LaunchRateGame();
	}
}
