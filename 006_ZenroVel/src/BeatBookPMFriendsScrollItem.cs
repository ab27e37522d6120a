/*
 * Shows one friend as a selectable row in a scroll list used to pick who to send a private message
 * to. The nested Data object is the row's model: it carries the display names, the ID, a gender
 * flag, a manager reference and the selection state. SetData copies that model into the texts and
 * the selected/unselected visuals. Click handlers pass the same Data object back to the manager,
 * either to mark this friend as selected or to open a message thread.
 */
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using AppProtos;

public class BeatBookPMFriendsScrollItem : StarScrollListUIEntry
{
    /// <summary>
    /// Per-row model; Selected comes from the selectable-data interface, so the list can record
    /// which friend is chosen.
    /// </summary>
    public class Data : StarScrollListUI.ISelectableData
    {
        public Data(string playerName,string socialName, string playerZenmetorID, BeatBookManager beatbookManager, bool isBoy, bool selected = false)
        {
            name = playerName;
            this.socialName = socialName;
            zenmetorID = playerZenmetorID;
            this.beatbookManager = beatbookManager;
            this.isBoy = isBoy;
            Selected = selected;
        }

        public bool Selected { get; set; }

        public string name;
        public string socialName;
        public string zenmetorID;
        public bool isBoy;
        public BeatBookManager beatbookManager;
    }

    public UnityEngine.UI.Text name;
    public UnityEngine.UI.Text rapName;
    public UnityEngine.UI.Text motto;
    public GameObject unSelectedState;
    public GameObject selectedState;
    public GameObject selectButton;

    Data entryData = null;
    
    public override void SetData(object data)
    {
        entryData = data as Data;
        if (data == null)
            return;
        
        Safe.SetText(name, entryData.name);
        // The second label falls back to the ID when the social name is null or empty; for
        // example, a socialName of "" shows zenmetorID instead.
        if (string.IsNullOrEmpty(entryData.socialName))
        {
            Safe.SetText(rapName, entryData.zenmetorID);
        }
        else
        {
            Safe.SetText(rapName, entryData.socialName);
        }
        // The selected visual is shown while the unselected visual and the select button are
        // hidden, and the reverse when not selected.
        Safe.SetActive(selectedState, entryData.Selected);
        Safe.SetActive(unSelectedState, !entryData.Selected);
        Safe.SetActive(selectButton, !entryData.Selected);
    }

    public void OnClicked()
    {
        // Without a manager reference the click has no effect.
        if ( entryData != null && entryData.beatbookManager != null )
        {
            entryData.beatbookManager.SelectPrivateMessageFriend(entryData);
        }
    }

    public void ClickedSendMessage()
    {
        if (entryData == null)
            return;

        if( entryData.beatbookManager != null )
	    {
            entryData.beatbookManager.StartPMWithPlayer(entryData, true);
	    }
    }

    public void ClickedGiftFriend()
    {

    }
    /// <summary>
    /// Uses the same three-object toggle as SetData, so the visuals match whether selection arrives
    /// from the data or from the list callback.
    /// </summary>
    public override void OnSelected(bool selected)
    {
        Safe.SetActive(unSelectedState, !selected);
        Safe.SetActive(selectedState, selected);
        Safe.SetActive(selectButton, !selected);
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
