/*
 * Shows the review dialog for a completed project. SetupDialog loads the ProjectReviewCanvas
 * prefab, instantiates it and passes the project to SetupDialog_, which fills in the song title,
 * description, cover art, per-participant sales rows and totals, then registers CloseDialog with
 * the back-key stack. CloseDialog queues the instant and delayed tweets through SetUpTweets,
 * decrements the display_review_count variable, refreshes the chat windows and pops the review
 * from StarPlayerInfo, then destroys the dialog. The stored m_Project links the setup and close
 * steps; if it was never set, closing only removes and destroys the object.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using pellaNo;
using static gtHelpers;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.GameSystems;
using System.Text;

public class StarProjectReview : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to wake; later instances leave it unchanged, and OnDestroy clears
	/// it whichever instance is destroyed.
	/// </summary>
	public static StarProjectReview Instance { get; private set; }
	
	public Text SongTitle;
	public Text SongType;
	
	/// <summary>
	/// Row 0 always shows the player and rows 1 onward show guests, with at most six rows filled.
	/// </summary>
	public NPCInfo[] NpcList;
	/// <summary>
	/// Parent whose children, by index, match the NpcList rows; children from the first unused row
	/// up to index 5 are hidden.
	/// </summary>
	public GameObject NpcListGob;

	public Text PerfumeBonusAmount;
	
	public Text TotalAmountText;
	public Text TotalAmountToDateText;
	
	public GameObject ShouldInviteFriendsNotice;
	
	public RawImage CoverArtPreview;
	
	
	[Serializable]
	public class NPCInfo
	{
		public Text Name;
		public Text Amount;
	}
	
	/// <summary>
	/// Set by SetupDialog_ and read later by CloseDialog and SetUpTweets; null until setup runs.
	/// </summary>
	StarPlayerInfo.CompletedProject m_Project;
		
	void Awake()
	{
		if (Instance != null)
			return;
		
		Instance = this;
	}
	
	void OnDestroy()
	{
		Instance = null;
	}
	
	public void SetUpTweets( SProjectDef t_projectDef, SProjectRole t_projectRole)
	{
		// The delay comes from the role's timeSeconds. For the recording platform it is capped at
		// 3600, so 5400 becomes 3600.
		uint t_timeSeconds = (uint)t_projectRole.timeSeconds;
		
		// Cap recording delay tweet time at max of 60 minutes.
		if( t_projectDef.platform == "recording" &&
			t_timeSeconds > 3600u )
		{
			t_timeSeconds = 3600u;
		}
		
		// Did player make instant tweet
		if( !m_Project.m_ProjectTweetInstant.Equals( string.Empty ) )
		{
			// The fame reward is interpolated by rating: with min 10, max 30 and rating 0.5, Lerp
			// gives 20. Mathf.Lerp clamps the rating to 0..1.
			float rating_bonus_value = Mathf.Lerp( t_projectRole.fameRewardMin, t_projectRole.fameRewardMax, m_Project.m_ProjectRating );
			if(m_Project.m_UsedConsumable == StarConsumableManager.ConsumableType.Professional)
			{
				// A positive reward is multiplied by kProfessionalBonus, while a negative one uses
				// 2 minus that bonus. With a bonus of 1.2, +10 becomes 12 and -10 becomes -8.
				float bonusDisplay = (rating_bonus_value < 0.0f) ? (2.0f - StarConsumableManager.kProfessionalBonus) : StarConsumableManager.kProfessionalBonus;
				rating_bonus_value *= bonusDisplay;
			}
			// The instant tweet has zero delay and carries the rating; the delay tweet below
			// carries zero fame and a rating of -1.
			StarHudTweeter.TweeterInfo tweet_instant_info = new StarHudTweeter.TweeterInfo( 0, rating_bonus_value, m_Project.m_ProjectTweetInstant, m_Project.m_ProjectRating );
			StarPlayerInfo.Instance.QueueTweeter( tweet_instant_info );
		}
		
		// Did player make delay tweet
		if( !m_Project.m_ProjectTweetDelay.Equals( string.Empty ) )
		{
			StarHudTweeter.TweeterInfo tweet_delay_info = new StarHudTweeter.TweeterInfo( t_timeSeconds, 0.0f, m_Project.m_ProjectTweetDelay, -1.0f );
			StarPlayerInfo.Instance.QueueTweeter( tweet_delay_info );
		}
	}
	
	public void CloseDialog()
	{
		// Only a dialog set up with a project does the bookkeeping; the back-key entry and the
		// object are removed either way.
		if (m_Project != null)
		{
			//add Review.
			SProjectDef def = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(gtHelpers.Hash(m_Project.m_ProjectDefName));
			SProjectRole project_role_ = gtStaticComponent<ProjectManager>.Instance.GetRoleById(def.roleName);
			
			SetUpTweets( def, project_role_ );
			
			// Counts down the shared number of pending reviews to display; no lower bound is
			// applied here.
			int rvCount = gtVariableTable.GetValue("display_review_count");
			gtVariableTable.SetValue("display_review_count", rvCount-1);
			
			gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
			
			StarPlayerInfo.Instance.PopProjectReview();
		}
		
		// Undoes the AddToStack done at the end of SetupDialog_ before the object goes away.
		BackKeyManager.Instance.RemoveFromStack(gameObject);
		
		Destroy(this.gameObject);
	}
	
	public static void SetupDialog(StarPlayerInfo.CompletedProject p_Project)
	{
		// A missing prefab makes this return without creating anything; the new object is then
		// moved to the last sibling position.
		var dialog_prefab_ = Resources.Load("HudPrefab/ProjectReviewCanvas") as GameObject;
		if (dialog_prefab_ == null) return;
		GameObject dialog_gob_ = GameObject.Instantiate (dialog_prefab_);
		dialog_gob_.transform.SetAsLastSibling();
		StarProjectReview project_review_ = dialog_gob_.GetComponent<StarProjectReview> ();
		project_review_.SetupDialog_ (p_Project);
	}
	
	void SetupDialog_(StarPlayerInfo.CompletedProject p_Project)
	{
		m_Project = p_Project;
		StarPlayerInfo.SongInfo song__ = StarPlayerInfo.Instance.GetSongByNum( p_Project.m_ProjectSongID );
		
		if (StarGameManager.Instance.activeAlbumCover != null)
		{
			CoverArtPreview.texture = StarGameManager.Instance.activeAlbumCover;
		}		

		float bonus = p_Project.m_UsedConsumable == StarConsumableManager.ConsumableType.Promotional ? StarConsumableManager.promoSalesBonus  : 1.0f;
		bonus = 1.0f;
		// npc_total_ sums the rounded sales shown per row, and total_amount_ sums the same sales
		// scaled by bonus; their difference is the bonus shown further down.
		int npc_total_ = 0;
		int total_amount_ = 0;
		
		if(SongTitle != null)
		{
			SongTitle.text = song__.SongName;
		}
		
		if(SongType != null)
		{
			SongType.text = song__.SongDescription1 + " " + song__.SongDescription2;
		}
		
		// An early return here also skips the totals, the sales update and the back-key
		// registration.
		if(NpcList == null || NpcList.Length == 0)
			return;
			
		StarNPCManager npcManager_ = StarGameManager.Instance.GetComponent<StarNPCManager>();
		if(npcManager_ == null)
			return;

		float baseSales = StarSongSales.GetPlayerBaseSales();
		// Adding 0.5 before truncating rounds non-negative values: 12.5 becomes 13 and 12.4
		// becomes 12.
		int  val = (int)(baseSales + 0.5f);

		npc_total_ += val;
		total_amount_ += (int)(baseSales * bonus + 0.5f);
		
		if( NpcList[0] != null )
		{
			if(NpcList[0].Name != null)
			{
				NpcList[0].Name.text = string.Format("{0} {1}",StarPlayerInfo.Instance.m_CharacterFirstName, StarPlayerInfo.Instance.m_CharacterLastName);	
			}
			
			if(NpcList[0].Amount != null)
			{
				NpcList[0].Amount.text	= "+" + StarUtilities.FormatNumber(val);
			}
		}
		
		// Starts at 1 because row 0 is the player. Guests stop being read once it reaches 6, so at
		// most five guests add to the totals.
		int npc_count = 1;
		List<StarNPCManager.NPCDefinition> npg_list_ = p_Project.GetGuestsDef();
		if( npg_list_ != null && npg_list_.Count > 0 )
		{
			if(ShouldInviteFriendsNotice)
				ShouldInviteFriendsNotice.SetActive(false);
			foreach( StarNPCManager.NPCDefinition npc_iterator_ in npg_list_ )
			{
				if(npc_count >= 6)
					break;
								
				string fullName = npc_iterator_.GetFullName();
				// Each guest's sales are derived from the player's base sales, keyed by the
				// guest's full name.
				float npcBaseSales = StarSongSales.GetNPCSales(fullName, baseSales);
				int npcBaseSalesInt =  (int)(npcBaseSales + 0.5f);
				
				npc_total_ += npcBaseSalesInt;
				total_amount_ += (int)(npcBaseSales * bonus + 0.5f);

				// Guests beyond the configured rows still add to the totals but get no row.
				if(npc_count < NpcList.Length)
				{
					if(NpcList[npc_count].Name != null)
					{
						NpcList[npc_count].Name.text				= fullName;
					}
							
					if(NpcList[npc_count].Amount != null)
					{
						NpcList[npc_count].Amount.text				= "+" + StarUtilities.FormatNumber(npcBaseSalesInt);
					}
				}
				
				npc_count++;
			}
		}
		else
		{
			if(ShouldInviteFriendsNotice)
				ShouldInviteFriendsNotice.SetActive(true);
		}
		
		if( NpcListGob != null )
		{
			// With two guests npc_count ends at 3, so children 3, 4 and 5 are hidden. GetChild
			// throws when NpcListGob has fewer than six children.
			for( int i_npc_list = npc_count; i_npc_list < 6; ++i_npc_list )
			{
				Transform t_gob = NpcListGob.transform.GetChild(i_npc_list);
				if( t_gob != null )
				{
					t_gob.gameObject.SetActive(false);
				}
			}
		}
		
		if(PerfumeBonusAmount != null)
		{
			// Zero when bonus is 1, otherwise the difference clamped at 0. The row holding it is
			// hidden in both cases.
			int amount = bonus == 1.0f ? 0 : total_amount_ - npc_total_;
			PerfumeBonusAmount.text = "+" + StarUtilities.FormatNumber( Mathf.Max(amount, 0) );
			PerfumeBonusAmount.transform.parent.gameObject.SetActive(false);
		}
		
		if(TotalAmountText != null)
		{
			TotalAmountText.text = "+" + StarUtilities.FormatNumber(total_amount_);
		}
		
		// Records the total against the song before TotalSales is read for the to-date label.
		song__.UpdateClientSideProjectSales(m_Project, total_amount_);
		
		Safe.SetText(TotalAmountToDateText, StarUtilities.FormatNumber(song__.TotalSales));	

		// Lets the back key close the dialog through the same path as CloseDialog.
		BackKeyManager.Instance.AddToStack(gameObject, CloseDialog);		
	}
	
	public void OnInfoButtonClicked()
	{		
		// Joins the six general_magazine_info_body strings, separated by newlines.
		StringBuilder sb = new StringBuilder();
		sb.Append(gtVariableTable.GetString("general_magazine_info_body_1")).Append("\n");
		sb.Append(gtVariableTable.GetString("general_magazine_info_body_2")).Append("\n");
		sb.Append(gtVariableTable.GetString("general_magazine_info_body_3")).Append("\n");
		sb.Append(gtVariableTable.GetString("general_magazine_info_body_4")).Append("\n");
		sb.Append(gtVariableTable.GetString("general_magazine_info_body_5")).Append("\n");
		sb.Append(gtVariableTable.GetString("general_magazine_info_body_6"));
	}
}
