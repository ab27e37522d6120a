/*
 * Runs a vertical wheel of entries built from a named gtVariableTable list. Dragging with the
 * mouse or first touch moves the entries by the pointer's vertical change. Releasing flings them
 * with the last change as velocity, which decays until the wheel snaps an entry onto a multiple of
 * m_EntryGap. MoveEntries is the one path that shifts entries: it wraps them across the list,
 * plays a tick per gap travelled and sets m_Selected. RandomEntry starts a spin that blocks
 * ClickList until it stops.
 */
using System.Collections.Generic;
using UnityEngine;

public class StarSongDescriptorList : MonoBehaviour {

    public string m_ColumnList = string.Empty;
    public RectTransform m_List;
    public GameObject m_Entry;
    public bool m_RandomSpinUpwards;

    private List<GameObject> m_descriptors = new List<GameObject>();
    private Vector3 m_Velocity = Vector3.zero;
    private Vector3 m_lastMouse = Vector3.zero;
    /// <summary>
    /// Spacing in local units; it also sets the snap grid, tick distance and selection window.
    /// </summary>
    private int m_EntryGap = 50;
    /// <summary>
    /// Total height, equal to entry count × gap, around which entries wrap.
    /// </summary>
    private float m_ListLength;
    private bool m_Dragging;
    private bool m_RandomSpin;
    /// <summary>
    /// Vertical distance moved since the last tick sound.
    /// </summary>
    private float click_progress;
    public bool should_click_on_rand = true;

    public string m_Selected {
        get;
        private set;
    }

	// Use this for initialization
	void Start () {
        m_Selected = string.Empty;
        AddDescriptorEntries();

	}
	
	// Update is called once per frame
	void Update () {

        // Desktop platforms use the mouse and the listed mobile ones use touch 0; returning early
        // while dragging keeps fling and snap from also moving the list.
        if (Application.platform != RuntimePlatform.Android
        && Application.platform != RuntimePlatform.WP8Player
        && Application.platform != RuntimePlatform.IPhonePlayer
        && Application.platform != RuntimePlatform.BlackBerryPlayer)
        {
            if (Input.GetMouseButton(0) && m_Dragging)
            {
                Drag(Input.mousePosition);
                return;
            }
            else if (Input.GetMouseButtonUp(0) && m_Dragging)
            {
                EndDrag(Input.mousePosition);
                m_Dragging = false;
                return;
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                Touch tempTouch = Input.GetTouch(0);
                if (tempTouch.phase == TouchPhase.Moved && m_Dragging)
                {
                    Drag(tempTouch.position);
                    return;
                }
                else if (tempTouch.phase == TouchPhase.Ended && m_Dragging)
                {
                    EndDrag(tempTouch.position);
                    m_Dragging = false;
                    return;
                }
            }
        }

        if (m_Velocity != Vector3.zero)
        {
            if (m_RandomSpin)
            {
                // Decays the fling toward zero each frame, scaled by deltaTime.
                m_Velocity = Vector3.Slerp(m_Velocity, Vector3.zero, 1 * Time.deltaTime);
            }
            else
            {
                m_Velocity = Vector3.Slerp(m_Velocity, Vector3.zero, 1 * Time.deltaTime);
            }
            MoveEntries(m_Velocity);

            // Below 1 unit per frame the spin ends, which unblocks ClickList and plays the stop
            // sound.
            if (Mathf.Abs(m_Velocity.magnitude) < 1)
            {
                m_RandomSpin = false;
                m_Velocity = Vector3.zero;
                StarSFXManager.TriggerSFX(sfxTriggerEvent.OnGenreWheel, "stop");
            }
        }
        else if (Mathf.Abs((int)m_Entry.transform.localPosition.y % m_EntryGap) > 1 && Input.touchCount == 0)
        {
            Vector3 lerpPos = m_Entry.transform.localPosition;
            // With gap 50, y = 130 gives offset 30 > 25, so the target is 150; y = -130 gives -30
            // then 20 ≤ 25, so the target is -150.
            int lerpOffset = (int)m_Entry.transform.localPosition.y % m_EntryGap;
            if (lerpOffset < 0)
            {
                lerpOffset += m_EntryGap;
            }
            if (lerpOffset > m_EntryGap / 2)
            {

                lerpPos.y += (m_EntryGap - lerpOffset);
            }
            else
            {
                lerpPos.y -= (lerpOffset);
            }
            // Moves a deltaTime×10 share toward the snapped spot, shifting all entries by the same
            // delta so their spacing holds.
            Vector3 t_Velocity = Vector3.Slerp(m_Entry.transform.localPosition, lerpPos, Time.deltaTime * 10);
            t_Velocity -= m_Entry.transform.localPosition;
            MoveEntries(t_Velocity);
        }

    }

    public void ClickList()
    {
        if (m_RandomSpin)
        {
            return;
        }
        m_Dragging = true;
        // Stops any fling and records the pointer so the first Drag measures from here.
        m_Velocity = Vector3.zero;

        #region [- recording Mouse/Touch Position -]

        if (Application.platform != RuntimePlatform.Android
        && Application.platform != RuntimePlatform.WP8Player
        && Application.platform != RuntimePlatform.IPhonePlayer
        && Application.platform != RuntimePlatform.BlackBerryPlayer)
        {
            m_lastMouse = Input.mousePosition;
        }
        else
        {
            if (Input.touchCount > 0)
            {
                Touch t = Input.GetTouch(0);
                m_lastMouse = t.position;
            }
        }
        #endregion [- recording Mouse/Touch Position -]
    }


    void Drag(Vector3 p_Position)
    {

        Vector3 t_MoveVec = (p_Position - m_lastMouse);
        // Updated on each call, so every frame moves by that frame's change only.
        m_lastMouse = p_Position;
        t_MoveVec.x = 0;
        t_MoveVec.z = 0;


        MoveEntries(t_MoveVec);
    }

    void EndDrag(Vector3 p_Position)
    {

        Vector3 t_MoveVec = (p_Position - m_lastMouse);
        t_MoveVec.x = 0;
        t_MoveVec.z = 0;

        MoveEntries(t_MoveVec);

        // A last-frame change of (0, 12, 0) becomes a fling of 12 units per frame, because
        // ClickList zeroed the velocity.
        if (t_MoveVec.magnitude > m_Velocity.magnitude)
        {
            m_Velocity = t_MoveVec;
        }

    }

    void AddDescriptorEntries()
    {
        int t_ListSize = pellaNo.gtVariableTable.ListManager.GetListSize(gtHelpers.Hash(m_ColumnList));

        Vector2 t_Pos = Vector2.zero;
        for (int i = 0; i < t_ListSize; ++i)
        {
            string entry = pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(m_ColumnList), i);
            // Index 0 reuses the scene template in place, so m_Entry is both the first entry and
            // the snap reference.
            if (i == 0)
            {
                m_Entry.transform.GetChild(1).GetComponent<StarStringManagerText>().SetStringTag(entry);
                m_descriptors.Add(m_Entry);
                if ((i % 2) == 1)
                {
                    m_Entry.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                    m_Entry.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                }
            }
            else
            {
                //Local Variables
                GameObject t_Entry = GameObject.Instantiate(m_Entry);

                t_Entry.transform.SetParent(m_List.transform);
                t_Entry.transform.localScale = Vector2.one;
                // Clone i sits i × gap below the template, because t_Pos.y drops by the gap each
                // pass.
                t_Entry.transform.localPosition = m_Entry.transform.localPosition + new Vector3(t_Pos.x, t_Pos.y, 0);
                t_Entry.transform.GetChild(1).GetComponent<StarStringManagerText>().SetStringTag(entry);
                m_descriptors.Add(t_Entry);
                // Odd entries swap the two children under child 0, which alternates their look.
                if ((i % 2) == 1)
                {
                    t_Entry.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                    t_Entry.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                }
            }
            t_Pos.y -= m_EntryGap;
        }
        // Six entries with gap 50 give 300, so entries wrap at ±150.
        m_ListLength = -t_Pos.y;
        // A zero move applies wrapping and the initial selection without moving anything.
        MoveEntries(Vector3.zero);
    }

    void MoveEntries(Vector3 t_Pos)
    {
        click_progress += t_Pos.y;
        if (Mathf.Abs(click_progress) > m_EntryGap)
        {
            if (!m_RandomSpin || (m_RandomSpin && should_click_on_rand))
            {
                StarSFXManager.TriggerSFX(sfxTriggerEvent.OnGenreWheel);
            }
            // Moves of 30 and then 30 reach 60 > 50, which plays one tick and keeps the remainder
            // 10.
            click_progress = click_progress % m_EntryGap;
        }

		for (int i = 0; i < m_descriptors.Count; ++i)
		{
            
            m_descriptors[i].transform.localPosition += t_Pos;

			
			// With length 300, an entry at 160 moves to -140.
			if (m_descriptors[i].transform.localPosition.y > m_ListLength / 2f)
			{
				Vector3 t_Vec = Vector3.zero;
				t_Vec.y = m_ListLength;
                m_descriptors[i].transform.localPosition -= t_Vec;
               
			}
			else if (m_descriptors[i].transform.localPosition.y < -m_ListLength / 2f) // loop the list
			{
				Vector3 t_Vec = Vector3.zero;
				t_Vec.y = m_ListLength;
                m_descriptors[i].transform.localPosition += t_Vec;
               
			}
			

            // The entry within 25 units of zero supplies m_Selected from its child 1 text tag.
            if (Mathf.Abs(m_descriptors[i].transform.localPosition.y) < m_EntryGap/2)
            {
                m_Selected = m_descriptors[i].transform.GetChild(1).GetComponent<StarStringManagerText>().m_StringTag;
               
            }
        }
    }

    public void RandomEntry(int minRange, int maxRange)
    {
        // Random.Range with ints excludes maxRange; the value is a per-frame move, flipped when
        // m_RandomSpinUpwards is set.
        m_Velocity.y = Random.Range(minRange, maxRange);
        if(m_RandomSpinUpwards)
        {
            m_Velocity.y = -m_Velocity.y;
        }
        m_RandomSpin = true;
    }

}
