/*
 * Shows one person in the people list and sends clicks back to the manager. The nested Data class
 * holds the values for one row together with its selection flag, and the scroll list passes it to
 * SetData. SetData fills the name, a secondary label and the fame-rank icon, and sets the selected
 * or unselected visuals. OnSelected updates only the selection visuals when the selection changes,
 * so it relies on SetData having set entryData first.
 */
using UnityEngine;
using UnityEngine.UI;

public class BeatbookPeopleScrollItem : StarScrollListUIEntry
{
    /// <summary>
    /// Per-row values. Selected is the flag the scroll list reads and writes through
    /// ISelectableData.
    /// </summary>
    public class Data : StarScrollListUI.ISelectableData
    {
        public string name;
        public string socialName;
        public string zenmetorID;
        public bool isBoy;
        public int rank;
        public BeatBookManager beatbookManager;

        /// <summary>
        /// Rows start unselected unless selected is passed.
        /// </summary>
        public Data(string playerName, string socialName, string playerZenmetorID, BeatBookManager beatbookManager, bool isBoy, int rank, bool selected = false)
        {
            this.name = playerName;
            this.socialName = socialName;
            this.zenmetorID = playerZenmetorID;
            this.beatbookManager = beatbookManager;
            this.isBoy = isBoy;
            this.rank = rank;
            this.Selected = selected;
        }

        #region ISelectableData Methods

        public bool Selected { get; set; }

        #endregion
    }

    public Text name;
    public Text rapName;
    public Text motto;

    public GameObject unSelectedState;
    public GameObject selectedState;
    public GameObject selectButton;

    public DialogRanksView rankIcon;

    public GameObject viewProfileButton;

    private Data entryData;

    #region StarScrollListUIEntry Overrides

    public override void SetData(object data)
    {
        this.entryData = data as Data;
        // A null item leaves the row's display unchanged.
        if (data == null)
        {
            return;
        }

        // Rows without a name show a placeholder label, and hasName records that so the view
        // button can be hidden later.
        string displayName = "*Unknown*";
        bool hasName = false;
        if (!string.IsNullOrEmpty(entryData.name))
        {
            displayName = entryData.name;
            hasName = true;
        }

        Safe.SetText(name, displayName);

        // The second label shows the social name, or the raw zenmetor ID when there is none.
        if (!string.IsNullOrEmpty(entryData.socialName))
        {
            Safe.SetText(rapName, entryData.socialName);
        }
        else
        {
            Safe.SetText(rapName, entryData.zenmetorID);
        }

        // A selected row shows its selected state and hides its select button.
        Safe.SetActive(this.selectedState, entryData.Selected);
        Safe.SetActive(this.unSelectedState, !entryData.Selected);
        Safe.SetActive(this.selectButton, !entryData.Selected);

        // Some zenmetorIDs dont have an associated name (?) or maybe there is an error
        // when parsing the data from the server so dont show the view button.
        if (entryData.Selected)
        {
            // This is only set for selected rows; unselected rows keep whatever state the view
            // button already had.
            if (!hasName)
            {
                Safe.SetActive(viewProfileButton, false);
            }
            else
            {
                Safe.SetActive(viewProfileButton, true);
            }
        }

        // Rank is an index into the fame rank table. The icon changes only when that index
        // resolves and an icon is assigned.
        FameRankData.RankInfo fameRankInfo = StarUtilities.FameData.GetRankInfo(entryData.rank);
        if (fameRankInfo != null && rankIcon != null)
        {
            rankIcon.SetFameRank(fameRankInfo.letterRank);
        }
    }

    #endregion

    public void OnClicked()
    {
        if (this.entryData != null && this.entryData.beatbookManager != null)
        {
            // Selection goes through the manager rather than this row, so the list and the detail
            // area stay in step.
            this.entryData.beatbookManager.SelectBeatbookPerson(this.entryData);
        }
    }

    public void ClickedViewProfile()
    {
        if(entryData == null)
        {
            return;
        }
        if (entryData.beatbookManager != null)
        {
            // Switches the manager to the profile tab, focused on this row's player.
            entryData.beatbookManager.ShowTabWithSelectedPlayer("profile", entryData.zenmetorID);
        }
    }

    public void ClickedGiftFriend()
    {
    }

    /// <summary>
    /// Unlike SetData, this shows the view button whenever the name is non-empty, selected or not.
    /// </summary>
    public override void OnSelected(bool selected)
    {
        Safe.SetActive(this.unSelectedState, !selected);
        Safe.SetActive(this.selectedState, selected);
        Safe.SetActive(this.selectButton, !selected);
        if (!string.IsNullOrEmpty(entryData.name))
        {
            Safe.SetActive(viewProfileButton, true);
        }
        else
        {
            Safe.SetActive(viewProfileButton, false);
        }
    }

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
