/*
 * Shows the player's current inspiration against the goal as a fill bar with a marker icon. It
 * also shows either a creation panel or a promotion panel, depending on whether the
 * recording_started variable is nonzero. Start sets the bar directly from the player's values.
 * Update eases a separate displayed amount toward the current value and recomputes the fill and
 * icon from it. The TopSong methods fire animator triggers and track whether a tab is open, so
 * opening a new tab first closes the previous one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using pellaNo.UI;
using pellaNo.GameSystems;
using pellaNo.Objects;
using pellaNo.Manager;

/// <summary>
/// Star Inspiration Meter.
/// </summary>
public class StarInspMeter : MonoBehaviour {
	public GameObject creationObject;
	public GameObject promotionObject;
	public Button createButon;
	
		
	private Animator m_animator;
	private bool m_tabopen;
	public GameObject m_fill_meter, m_fill_icon;
	/// <summary>
	/// Minus one means no eased change is in progress; otherwise it holds the displayed amount,
	/// truncated to a whole number, from when the current change began.
	/// </summary>
	private float inspAmount_start = -1;
	private int salesAmount = -1;

	public ParticleSystem fullParticles;
	public float tipMin, tipMax;
	
	private bool inSongLoop;

	void Start () {
		m_insp = (short)StarGameManager.Instance.m_Player.m_CurInsp;
		
		inspAmount = m_insp;
		m_tabopen = false;
		m_animator = gameObject.GetComponent<Animator>();
		
		Image m_meter = m_fill_meter.GetComponent<Image>();
		RectTransform m_icon = m_fill_icon.GetComponent<RectTransform>();
		
		m_meter.fillAmount = (float)StarGameManager.Instance.m_Player.m_CurInsp/(float)StarGameManager.Instance.m_Player.m_GoalInsp;
		// Icon x is the filled width minus the icon width and 15, capped at 115: fill 0.5 on a
		// 200-wide bar with a 30-wide icon gives 100 - 45 = 55.
		m_icon.anchoredPosition = new Vector2(Math.Min(115.0f, m_meter.fillAmount*m_fill_meter.GetComponent<RectTransform>().sizeDelta.x- (m_icon.sizeDelta.x+15)),m_icon.anchoredPosition.y);
		
		// Clear and Play run only when the effect is turning on, so it does not restart every
		// frame while the bar stays full.
		if (m_meter.fillAmount == 1 && !fullParticles.gameObject.activeSelf) {
			fullParticles.gameObject.SetActive(true);
			fullParticles.Clear();
			fullParticles.Play();
		} else if (m_meter.fillAmount != 1) {
			fullParticles.gameObject.SetActive(false);
		}

		bool tempSongLoop = pellaNo.gtVariableTable.GetValue (gtHelpers.Hash ("recording_started")) != 0;
		inSongLoop = tempSongLoop;

		creationObject.SetActive (!tempSongLoop);
		promotionObject.SetActive (tempSongLoop);
	}

	void Update() {
		Image m_meter = m_fill_meter.GetComponent<Image>();
		
		if (m_meter.fillAmount == 1 && !fullParticles.gameObject.activeSelf) {
			fullParticles.gameObject.SetActive(true);
			fullParticles.Clear();
			fullParticles.Play();
		} else if (m_meter.fillAmount != 1) {
			fullParticles.gameObject.SetActive(false);
		}
		
		bool tempSongLoop = pellaNo.gtVariableTable.GetValue (gtHelpers.Hash ("recording_started")) != 0;

		if (!tempSongLoop) {
			inSongLoop = tempSongLoop;

			creationObject.SetActive (true);
			promotionObject.SetActive (false);

			if (inspAmount != StarGameManager.Instance.m_Player.m_CurInsp) {

				if (inspAmount_start == -1.0f) {
					inspAmount_start = (int)inspAmount;
				}

				int mult = (inspAmount_start > StarGameManager.Instance.m_Player.m_CurInsp ? -1 : 1);

				// The step is twice the whole gap per second, so any change finishes in about half
				// a second: going from 10 to 30, the amount rises by 40 per second.
				inspAmount += (mult * (Time.deltaTime*Mathf.Abs(inspAmount_start - StarGameManager.Instance.m_Player.m_CurInsp) * 2.0f));

				// Clamping on overshoot also resets the start marker, so the next change measures
				// its own gap.
				if ((mult == 1 && inspAmount > StarGameManager.Instance.m_Player.m_CurInsp) || (mult == -1 && inspAmount < StarGameManager.Instance.m_Player.m_CurInsp)) {
					inspAmount = StarGameManager.Instance.m_Player.m_CurInsp;
					inspAmount_start = -1;
				}
				
				m_insp = (short)StarGameManager.Instance.m_Player.m_CurInsp;

				RectTransform m_icon = m_fill_icon.GetComponent<RectTransform>();

				m_meter.fillAmount = inspAmount/StarGameManager.Instance.m_Player.m_GoalInsp;
				m_icon.anchoredPosition = new Vector2(Math.Min(115.0f, m_meter.fillAmount*m_fill_meter.GetComponent<RectTransform>().sizeDelta.x- (m_icon.sizeDelta.x+15)),m_icon.anchoredPosition.y);
			}
		} else if (!inSongLoop && tempSongLoop) {
			inSongLoop = tempSongLoop;
			creationObject.SetActive (false);
			promotionObject.SetActive (true);
		}
	}

	private float inspAmount;

	public Text promotionSales;

	/// <summary>
	/// If a tab is already open, closeTopSong fires before the new open trigger.
	/// </summary>
	public void TopSong1Open () {
		if (m_tabopen) {
			m_animator.SetTrigger("closeTopSong");
		}
		m_animator.SetTrigger("openTopSong1");
		m_tabopen = true;
	}
	
	public void TopSong2Open () {
		if (m_tabopen) {
			m_animator.SetTrigger("closeTopSong");
		}
		
		m_animator.SetTrigger("openTopSong2");
		m_tabopen = true;
	}
	
	public void TopSong3Open () {
		if (m_tabopen) {
			m_animator.SetTrigger("closeTopSong");
		}
		
		m_animator.SetTrigger("openTopSong3");
		m_tabopen = true;  
	}
	
	public void TopSongClose () {
		m_tabopen = false; 
		m_animator.SetTrigger("closeTopSong");
	}

	public GameObject[] m_songs_cards;

	public void ChangeAlbumArt () {

	}

	private short m_insp;
}
