/*
 * Gives one whisper-list row its data and reactions. SetData keeps the row's Data, shows its name
 * and applies its Selected flag through OnSelected, which swaps the two state objects. A click
 * passes the row's zenmetorID to the chat wrapper and then focuses the chat input.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the whisper target list: a player in the chat room; tapping it makes that player
/// the whisper target.
/// </summary>
public class WhisperScrollItem : StarScrollListUIEntry
{
    public class Data : StarScrollListUI.ISelectableData
    {
        public string name;
        public string nickName;
        public string zenmetorID;

        public Data(string name, string nickName, string zenmetorID, bool selected = false)
        {
            this.name = name;
            this.nickName = nickName;
            this.zenmetorID = zenmetorID;
            this.Selected = selected;
        }

        public bool Selected { get; set; }
    }

    public Text playerName;

    public GameObject unSelectedState;
    public GameObject selectedState;

    private Data entryData;

    public override void SetData(object data)
    {
        // Anything other than a Data leaves entryData null, so the row keeps its old text and
        // OnClicked does nothing.
        this.entryData = data as Data;
        if (this.entryData == null)
        {
            return;
        }

        Safe.SetText(playerName, entryData.name);
        OnSelected(entryData.Selected);
    }

    public override void OnSelected(bool selected)
    {
        Safe.SetActive(this.selectedState, selected);
        Safe.SetActive(this.unSelectedState, !selected);
    }

    public void OnClicked()
    {
        if (this.entryData == null || ChatWrapper.Instance == null)
        {
            return;
        }

        // The player is picked by zenmetorID, not by the shown name. The input field is focused
        // only after the target is set.
        ChatWrapper.Instance.HandleWhisperPlayerSelectedFromList(this.entryData.zenmetorID);
        ChatWrapper.Instance.SelectChatInputField();
    }
}
