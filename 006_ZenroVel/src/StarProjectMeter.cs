/*
 * Shows progress as five segments, each with back, fill and full images found by child path, plus
 * an optional bonus image, all skinned by project genre. Start collects the segments, sets sprites
 * for the active project's genre and hides everything. UpdateProjectMeter is the main entry: on
 * first use it shows every back image, then splits the fraction into whole full segments, each
 * 0.20 wide, and a partial fill of the next segment. That segment's back image is cropped by the
 * complement. CompleteMeter and CurrMeterPercent cache the last drawn state so that repeated
 * values are skipped.
 */
using UnityEngine;
using pellaNo.UI;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo;
using System.Collections.Generic;

public class StarProjectMeter : MonoBehaviour 
{
	private List<GameObject> projectBack = new List<GameObject>();
	private List<GameObject> projectFiller = new List<GameObject>();
	private List<GameObject> projectFull = new List<GameObject>();
    private GameObject projectBonus;

    private bool inUse = false;
    private int CompleteMeter = 0;
    private float CurrMeterPercent = 0;

    // Bar Prefixes
    public string m_pro_icon_prefix;
    public string m_date_icon_prefix;
    public string m_hangout_icon_prefix;
    public string m_party_icon_prefix;

    // Seffixes for meiter grahics
    public string m_back_icon_suffix;
    public string m_fill_icon_suffix;
    public string m_full_icon_suffix;
    public string m_bonus_icon_suffix;
	
	// Use this for initialization
	public void Start() 
    {
        CompleteMeter = 0;
        // -1 ensures the first UpdateProjectMeter call never matches the cached percent, even for
        // 0.
        CurrMeterPercent = -1;

        // Is there a bonus
        Transform hasBonus = transform.Find("Meter/MeterBonus/MeterBonus1");
        if(hasBonus != null)
        {
            projectBonus = hasBonus.gameObject;
        }

        // Indices 1 to 5 become list positions 0 to 4; all fifteen children must exist, since a
        // null Find result fails at .gameObject.
        for (int i = 1; i <= 5; i++)
		{
            string MeterString;

            MeterString = "Meter/MeterBack/MeterBack" + i;
			projectBack.Add(transform.Find(MeterString).gameObject);

            MeterString = "Meter/MeterFill/MeterFill" + i;
            projectFiller.Add(transform.Find(MeterString).gameObject);

            MeterString = "Meter/MeterFull/MeterFull" + i;
            projectFull.Add(transform.Find(MeterString).gameObject);
        }

        // By checking these, we can get a better idea of which genre we should be using
        ProjectInstance instance = ProjectManager.Instance.CurrActiveProject;
        // Sprites are swapped only when has_project is nonzero and a project exists; otherwise the
        // prefab's sprites stay.
        if (gtVariableTable.GetValue("has_project") != 0 && instance != null)
        {
            SetMeterIcons();
        }
        Hide();
    }

    public void Hide()
    {
        if(projectBonus != null)
        {
            projectBonus.SetActive(false);
        }
        for (int i = 0; i < 5; i++)
        {
            projectBack[i].SetActive(false);
            projectFiller[i].SetActive(false);
            projectFull[i].SetActive(false);
        }
    }

    private void SetMeterIcons(string p_Genre = "")
    {
        ProjectInstance instance = ProjectManager.Instance.CurrActiveProject;
        string genreTouse = p_Genre;

        // An explicit genre wins; an empty one falls back to the active project's genre only when
        // has_project is nonzero.
        if (gtVariableTable.GetValue(gtHelpers.Hash("has_project")) != 0 && genreTouse.Equals(string.Empty))
        {
            // Validate our genre to use
            genreTouse = instance.projectDef.genre;
        }

        // Determine which genre prefix to use
        string meterPrefix = string.Empty;
        // Long and short genre names share a prefix; an unmatched genre leaves the prefix empty,
        // so sprite names are the suffix alone.
        switch (genreTouse)
        {
            case "professional":
            case "pro":
                meterPrefix = m_pro_icon_prefix;
                break;

            case "date":
                meterPrefix = m_date_icon_prefix;
                break;

            case "social":
            case "soc":
                meterPrefix = m_party_icon_prefix;
                break;

            case "hangout":
                meterPrefix = m_hangout_icon_prefix;
                break;
        }

        // Set if there is a bonus meter
        if(projectBonus != null)
        {
            projectBonus.GetComponent<StarUIImage>().SwapSprite(meterPrefix + m_bonus_icon_suffix);
        }

        // Set our meter graphics
        for (int i = 0; i < projectBack.Count; i++)
        {
            projectBack[i].GetComponent<StarUIImage>().SwapSprite(meterPrefix + m_back_icon_suffix);
            // Top is the OriginVertical value; the back image's fillAmount set in
            // UpdateProjectMeter is measured from this origin.
            projectBack[i].GetComponent<UnityEngine.UI.Image>().fillOrigin = (int)UnityEngine.UI.Image.OriginVertical.Top;
            projectFiller[i].GetComponent<StarUIImage>().SwapSprite(meterPrefix + m_fill_icon_suffix);
            projectFull[i].GetComponent<StarUIImage>().SwapSprite(meterPrefix + m_full_icon_suffix);
        }
    }

	public void FillCompletedMeter(int FinishedMeter, bool hasBonus = false)
    {
        // Does nothing when the count of full segments is unchanged. For 3, segments 0 to 2 show
        // only their full image. With a bonus image and hasBonus, segment 0 is blanked and the
        // bonus shown in its place.
        if (CompleteMeter == FinishedMeter)
            return;

        for (int i = 0; i < FinishedMeter; i++)
        {
            projectBack[i].SetActive(false);
            projectFiller[i].SetActive(false);
            projectFull[i].SetActive(true);
        }

        if (projectBonus != null)
        {
            if (hasBonus)
            {
                projectBack[0].SetActive(false);
                projectFiller[0].SetActive(false);
                projectFull[0].SetActive(false);
                projectBonus.SetActive(true);
            }
            else
            {
                projectBonus.SetActive(false);
            }
        }
        CompleteMeter = FinishedMeter;
    }

	public void UpdateProjectMeter(float MeterPercent, bool p_HasBonus = false)
    {
        // Skips calls made before Start has collected all five segments.
        if (projectBack.Count < 5)
            return;

        if (!inUse)
        {
            SetupProjectMeter();
        }

        // Applied before the unchanged-percent check, so switching the bonus takes effect even
        // when the percent is the same.
        if (projectBonus != null)
        {
            if (p_HasBonus)
            {
                projectBack[0].SetActive(false);
                projectFiller[0].SetActive(false);
                projectFull[0].SetActive(false);
                projectBonus.SetActive(true);
            }
            else
            {
                projectBonus.SetActive(false);
            }
        }

        // Don't update what is already the same
        if (MeterPercent == CurrMeterPercent)
            return;

		// Whole segments completed: 0.5 / 0.20 gives 2.5, truncated to 2, so segments 0 and 1 are
		// full and segment 2 gets the partial fill.
		int CompleteMeter = (int)(MeterPercent / 0.20);

        FillCompletedMeter(CompleteMeter, p_HasBonus);

        // At exactly 1.0 all five segments are full and there is no next segment to part-fill.
        // CurrMeterPercent isn't updated, so a repeated 1.0 reaches FillCompletedMeter again,
        // which stops at once because CompleteMeter is already 5.
        if (MeterPercent == 1.0f)
            return;

        // Fraction of the current segment: for 0.5, the remainder 0.1 over 0.20 gives about 0.5.
        float MeterPercentCorrection = (MeterPercent % 0.20f) / 0.20f;

        UnityEngine.UI.Image projectImage = projectBack[CompleteMeter].GetComponent<UnityEngine.UI.Image>();
        // The back image keeps 1 minus the fraction and the filler shows the fraction, so for 0.5
        // each covers half the segment.
        projectImage.fillAmount = 1.0f - MeterPercentCorrection;

        projectFiller[CompleteMeter].SetActive(true);
        projectImage = projectFiller[CompleteMeter].GetComponent<UnityEngine.UI.Image>();
        projectImage.fillAmount = MeterPercentCorrection;

        CurrMeterPercent = MeterPercent;
    }

    private void SetupProjectMeter()
    {
        // Shows every back image and hides fills and fulls; inUse is only ever set to true, so
        // this runs on the first update only.
        for (int i = 0; i < 5; i++)
        {
            if (i < projectBack.Count && i < projectFiller.Count && i < projectFull.Count)
            {
                projectBack[i].SetActive(true);

                projectFiller[i].SetActive(false);
                projectFull[i].SetActive(false);
            }
        }
        inUse = true;
    }
}
