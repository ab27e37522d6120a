/*
 * Builds a scrolling credits list and moves it each frame. Start runs LoadEntries, which pairs two
 * variable-table lists by index into headings or job/name rows. Build then clones three template
 * Text objects per row under ScrollParent, spacing them downward, and hides the templates. Next,
 * Start places ScrollParent just below the bottom of CreditsGroup. Update raises it each frame and
 * snaps it back to its start once the last row passes the top.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarCredits : MonoBehaviour
{
	public float ScrollSpeed = 10;
	public float HeadingToNameYSpace = 56;
	public float SpaceBetweenNames = 32;

	public float SpaceToNextHeading = 67;

	public GameObject CreditsGroup;
	public GameObject ScrollParent;

	public Text HeadingText;
	public Text JobText;
	public Text NameText;

	private float creditsRectTopY;
	/// <summary>
	/// Set by Build to the last row's y minus one heading gap, a negative distance below the
	/// parent's origin.
	/// </summary>
	private float creditsYBottomOffset;

	private Vector3 scrollParentStartLocalPos;

	private class Entry
	{
		public string heading;
		public string job;
		public string name;
	}

	System.Collections.Generic.List<Entry> entries = new System.Collections.Generic.List<Entry>();

	// Use this for initialization
	private void Start()
	{
		LoadEntries();
		Build();

		if (ScrollParent != null && CreditsGroup != null)
		{
			RectTransform creditsRect = CreditsGroup.GetComponent<RectTransform>();
			Vector3[] corners = new Vector3[4];
			creditsRect.GetWorldCorners(corners);
			float startY = corners[0].y;

			Vector3 pos = ScrollParent.transform.position;
			// corners[0] is the world-space bottom-left of CreditsGroup and corners[1] the
			// top-left; the parent starts one heading gap below the bottom edge.
			pos.y = corners[0].y;
			pos.y -= SpaceToNextHeading;
			ScrollParent.transform.position = pos;

			// Update restores this local position when the credits wrap.
			scrollParentStartLocalPos = ScrollParent.transform.localPosition;

			creditsRectTopY = corners[1].y;
		}
	}

	// Update is called once per frame
	private void Update()
	{
		ScrollParent.transform.localPosition += Vector3.up * ScrollSpeed * Time.deltaTime;

		Vector3[] corners = new Vector3[4];
		CreditsGroup.GetComponent<RectTransform>().GetLocalCorners(corners);

		// Since the offset is negative, this fires once the last row clears the top. With an
		// offset of -1000 and a top corner at 300, it resets when the local y exceeds 1300.
		if (ScrollParent.transform.localPosition.y + creditsYBottomOffset > corners[1].y)
		{
			ScrollParent.transform.localPosition = scrollParentStartLocalPos;
		}
	}

	private void LoadEntries()
	{
		pellaNo.Manager.SList names = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("credits:name"));
		pellaNo.Manager.SList roles = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("credits:job"));

		// Rows pair names and roles by index, and extra items in the longer list are dropped.
		for (int i = 0; i < names.items.Length; ++i)
		{
			if (i >= roles.items.Length)
			{
				break;
			}

			Entry entry = new Entry();

			// A "NewGroup" name marks a heading row whose text comes from the job list.
			if (names[i] == "NewGroup")
			{
				entry.heading = roles[i];
			}
			else
			{
				entry.name = names[i];
				entry.job = roles[i];
			}

			entries.Add(entry);
		}
	}

	private void Build()
	{
		if (HeadingText == null || JobText == null || NameText == null)
		{
			return;
		}

		// Each row lowers StartY. With the defaults, a heading at y0 puts the first name at y0-56,
		// the second at y0-88 and the next heading at y0-155; the first heading gets no gap.
		float StartY = HeadingText.transform.localPosition.y;

		bool isFirstLine = true;
		Entry prevEntry = null;
		foreach (Entry entry in entries)
		{
			if (!string.IsNullOrEmpty(entry.heading))
			{
				if (!isFirstLine)
				{
					StartY -= SpaceToNextHeading;
				}

				isFirstLine = false;

				Vector3 pos = HeadingText.transform.position;
				pos.y = StartY;
				GameObject item = (GameObject)GameObject.Instantiate(HeadingText.gameObject, pos, Quaternion.identity);
				// Because worldPositionStays is false, the values set at instantiation become
				// local to ScrollParent, so StartY acts as a local y; x is then forced to 0
				// through anchoredPosition.
				item.transform.SetParent(ScrollParent.transform, false);
				RectTransform rect = item.transform as RectTransform;
				rect.anchoredPosition = new Vector2(0, rect.anchoredPosition.y);

				Text itemText = item.GetComponent<Text>();
				itemText.text = entry.heading;
			}
			else
			{
				float spacing = (!string.IsNullOrEmpty(prevEntry.heading)) ? HeadingToNameYSpace : SpaceBetweenNames;
				StartY -= spacing;

				Vector3 pos = JobText.transform.position;
				pos.y = StartY;
				GameObject item = (GameObject)GameObject.Instantiate(JobText.gameObject, pos, Quaternion.identity);
				item.transform.SetParent(ScrollParent.transform, false);
				RectTransform rect = item.transform as RectTransform;
				rect.anchoredPosition = new Vector2(0, rect.anchoredPosition.y);

				Text itemText = item.GetComponent<Text>();
				itemText.text = entry.job;


				pos = NameText.transform.position;
				pos.y = StartY;
				item = (GameObject)GameObject.Instantiate(NameText.gameObject, pos, Quaternion.identity);
				item.transform.SetParent(ScrollParent.transform, false);
				rect = item.transform as RectTransform;
				rect.anchoredPosition = new Vector2(0, rect.anchoredPosition.y);

				itemText = item.GetComponent<Text>();
				itemText.text = entry.name;
			}

			prevEntry = entry;
		}

		creditsYBottomOffset = StartY - SpaceToNextHeading;

		// The templates are hidden once cloned, and entries is released because Build runs only
		// from Start.
		HeadingText.gameObject.SetActive(false);
		JobText.gameObject.SetActive(false);
		NameText.gameObject.SetActive(false);

		entries = null;
	}
}
