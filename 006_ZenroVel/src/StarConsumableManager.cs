/*
 * Runs the popup that applies a consumable bonus to the active project. ShowConsumableWindow picks
 * the consumable type from the project, fills the description, stock, sprite and a use or buy
 * button, and then blocks background input. The use and buy buttons record the consumable on the
 * project and play a fade effect that hides the window and restores input at its end. Descriptions
 * come from a per-type delegate table built in OnStart, so GetDescription depends on OnStart
 * having run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class StarConsumableManager : pellaNo.Objects.gtStaticComponent<StarConsumableManager> {

	/// <summary>
	/// Count is not a real type; it sizes the sprite and description arrays, so a new type must be
	/// added before it.
	/// </summary>
	public enum ConsumableType
	{
		None, // even though is index 0, None should never be in the list of owned consumables
		Hangout,
		Date, 
		Professional,
		Promotional,
		Count
	};

	/// <summary>
	/// Indexed by the enum's integer value, so the inspector order must match the enum order.
	/// </summary>
	public UnityEngine.Sprite[] consumableSprites = new UnityEngine.Sprite[(int)ConsumableType.Count];
	
	// DELEGATES for description popups
	public delegate string consumableDescription(pellaNo.GameSystems.SProjectRole role);
	private consumableDescription[] descriptionFunctions;

	private void setupDescCallbacks()
	{
		descriptionFunctions = new consumableDescription[(int)ConsumableType.Count];
		
		descriptionFunctions[(int)ConsumableType.None] = noneDesc;
		descriptionFunctions[(int)ConsumableType.Hangout] = hangoutDesc;
		descriptionFunctions[(int)ConsumableType.Date] = dateDesc;
		descriptionFunctions[(int)ConsumableType.Professional] = profDesc;
		descriptionFunctions[(int)ConsumableType.Promotional] = promoDesc;
	}

	// description for when no consumable item is active
	public string noneDesc( pellaNo.GameSystems.SProjectRole role )
	{
		return "No bonus";
	}

	// description generation
	public static readonly float kProfessionalBonus = 1.15f;
	public static readonly float kHangoutBonus = 1.5f;
	public static readonly int kConsumableCost = 5;

	public string hangoutDesc( pellaNo.GameSystems.SProjectRole role )
	{
		// Shows the extra half of the maximum relationship reward: a maximum of 40 gives "Up to
		// 20".
		float points = ( kHangoutBonus - 1 ) * role.relationRewardMax;
		return ( "Up to " + points.ToString( "0" ) + " bonus relationship points!" );
	}
	
	public string dateDesc( pellaNo.GameSystems.SProjectRole role )
	{
		return ( "Guaranteed chance to date-chain!" );
	}

	/// <summary>
	/// Converts current fame plus the role's maximum fame reward into fans, with and without the
	/// 1.15 multiplier, and reports the difference between the two.
	/// </summary>
	public string profDesc( pellaNo.GameSystems.SProjectRole role )
	{
		float currFame = StarPlayerInfo.Instance.m_CurFame;
		float fansWithoutBonus = (float) StarUtilities.GetNumFans( currFame + role.fameRewardMax );
		float fansWithBonus = (float) StarUtilities.GetNumFans( currFame + role.fameRewardMax * kProfessionalBonus );
		float bonus = fansWithBonus - fansWithoutBonus;

		return ( "Up to " + bonus.ToString( "0" ) + " bonus fans!" );
	}

	/// <summary>
	/// Shrinks as the player's base sales grow, from a 50% bonus at zero sales to 3% at 40,000,000
	/// or more. At 20,000,000 sales the bonus is 0.265, so the property returns 1.265.
	/// </summary>
	public static float promoSalesBonus
	{
		get 
		{ 
			float maxPlayerSales = 40000000;
			float maxSalesBonus = .5f;
			float minSalesBonus = .03f;
			float lerpTarget = Mathf.InverseLerp(0, maxPlayerSales, StarSongSales.GetPlayerBaseSales());
			return 1 + Mathf.Lerp(maxSalesBonus, minSalesBonus, lerpTarget);
		}
	}

	public string promoDesc( pellaNo.GameSystems.SProjectRole role )
	{
		float bonus = promoSalesBonus;
		// The multiplier minus one is formatted as a whole percentage.
		return ( "+" + (bonus - 1).ToString( "P0" ) + " Bonus Song Sales!" );
	}

	// use this for getting a description from another object
	public string GetDescription( ConsumableType p_consType, pellaNo.GameSystems.SProjectRole p_projRole )
	{
		// Indexes the table by the enum value, so the table must already exist from OnStart.
		return descriptionFunctions[(int)p_consType]( p_projRole );
	}
	
	///////////
	// ANCHOR: UI stuff
	///////////

	// anchors
	public GameObject consumableWindowBox;
	public Image titleImage;
	public Text descriptionText;
	public Text costText;
	public Text stockText;
	public Image consumableImage;
	public Button buyButton;
	public Button useButton;
	public Image usedConsumableImage;

	// local members
	private StarInputBlocker m_inputBlocker = null;
	private bool isOpened = false;
	private pellaNo.GameSystems.ProjectInstance currProjectInst = null;
	private ConsumableType currConsumable = ConsumableType.None;
	
	protected override void OnStart()
	{
		UnityEngine.GUI.depth = 110;
		m_inputBlocker = gameObject.GetComponent<StarInputBlocker> ();
		usedConsumableImage.gameObject.SetActive(false);
		consumableWindowBox.SetActive(false);
		costText.text = kConsumableCost.ToString();

		setupDescCallbacks();
	}
	
	public bool isDialogOpened()
	{
		return consumableWindowBox.activeSelf;
	}
	
	private void Show()
	{
		consumableWindowBox.SetActive(true);
		m_inputBlocker.DisableBackgroundInput();
	}

	private void Hide()
	{
		consumableWindowBox.SetActive(false);
		m_inputBlocker.EnableBackgroundInput();
	}

	public void DismissWindowButton()
	{
		Hide();
	}
	
	/// <summary>
	/// Here the stock is used up through the player info. The window is not hidden directly,
	/// because PlayConsumableEffect closes it and re-enables background input.
	/// </summary>
	public void UseConsumableButton()
	{
		currProjectInst.usedConsumable = currConsumable;
		StarPlayerInfo.Instance.UseConsumable( currConsumable );
		StartCoroutine(PlayConsumableEffect());
	}

	/// <summary>
	/// Spends premium currency in place of stock. If CheckCost fails, nothing is assigned and the
	/// window stays open.
	/// </summary>
	public void BuyUseConsumableButton()
	{
		if ( StarPlayerInfo.Instance.CheckCost( gtHelpers.Hash( "prem" ), kConsumableCost, true ) )
		{
			StarPlayerInfo.Instance.SpendCost( gtHelpers.Hash( "prem" ), kConsumableCost, null );
			currProjectInst.usedConsumable = currConsumable;
			StartCoroutine(PlayConsumableEffect());
		}
	}
	
	public IEnumerator PlayConsumableEffect()
	{
		if(null == usedConsumableImage) yield break;

		consumableWindowBox.SetActive(false);
		usedConsumableImage.gameObject.SetActive(true);

		Color transparentColor = usedConsumableImage.color;
		transparentColor.a = 0.0f;
		Color solidColor = transparentColor;
		solidColor.a = 1.0f;
		usedConsumableImage.color = transparentColor;
		// The fade-in takes 20 frames at 0.05 per frame. The image then holds for two seconds, and
		// the fade-out takes 10 frames at the doubled step.
		float fadeStep = 0.05f;

		for (float t = 0f; t < 1.0f; t += fadeStep)
		{
			usedConsumableImage.color = Color.Lerp(transparentColor, solidColor, t);
			yield return 0;
		}
		usedConsumableImage.color = solidColor;

		yield return new WaitForSeconds(2.0f);
		
		fadeStep *= 2;
		for (float t = 0f; t < 1.0f; t += fadeStep)
		{
			usedConsumableImage.color = Color.Lerp(solidColor, transparentColor, t);
			yield return 0;
		}
		usedConsumableImage.color = transparentColor;
		usedConsumableImage.gameObject.SetActive(false);

		// Background input was blocked by Show, and it is only restored once the effect ends.
		m_inputBlocker.EnableBackgroundInput();
	}
	
	#region popup maintenance
	
	void AssignConsumableToProject()
	{
		currProjectInst.usedConsumable = currConsumable;
		Hide();
	}

	void SetupConfirmButton(ConsumableType cType)
	{
		// shows the buy button instead of the use button when you're out of consumables
		bool inStock = (StarPlayerInfo.Instance.NumConsumables( cType ) > 0);
		// Exactly one of the two buttons is visible, so the player uses stock when some is left
		// and buys otherwise.
		useButton.gameObject.SetActive( inStock );
		buyButton.gameObject.SetActive( !inStock );
	}

	void SetupStockText(ConsumableType cType)
	{
		int numConsumables = StarPlayerInfo.Instance.NumConsumables( cType );
		stockText.text = numConsumables.ToString();
		// Red marks an empty stock, which matches the case where the buy button is shown.
		if( 0 == numConsumables )
		{
			stockText.color = Color.red;
		}
		else
		{
			stockText.color = Color.black;
		}
	}

	

	/// <summary>
	/// The project and consumable must be stored first, because the use and buy buttons act on
	/// these fields later.
	/// </summary>
	public void ShowConsumableWindow( pellaNo.GameSystems.ProjectInstance activeProject )
	{
		currProjectInst = activeProject;
		currConsumable = GetConsumableTypeForProject( activeProject );
		SetupConfirmButton( currConsumable );
		if( currConsumable != ConsumableType.Count && currConsumable != ConsumableType.None )
		{
			descriptionText.text = GetDescription(currConsumable, activeProject.role);
			SetupStockText(currConsumable);
			consumableImage.sprite = consumableSprites[(int)currConsumable];
			usedConsumableImage.sprite = consumableSprites[(int)currConsumable];
		}
		Show();
	}

	/// <summary>
	/// Date and hangout projects are matched on platformType, ignoring case under the current
	/// culture. Otherwise the project is Promotional when its definition name equals the current
	/// song's project name, and Professional in every other case.
	/// </summary>
	public static ConsumableType GetConsumableTypeForProject(pellaNo.GameSystems.ProjectInstance activeProject)
	{
		string projectID = activeProject.basicData.platformType;

		if ( projectID.Equals("date", System.StringComparison.CurrentCultureIgnoreCase) ) {
			return ConsumableType.Date;
		} 

		if ( projectID.Equals("hangout", System.StringComparison.CurrentCultureIgnoreCase) ) {
			return ConsumableType.Hangout;
		}

		StarPlayerInfo.SongInfo song = StarPlayerInfo.Instance.GetCurrentSong( );
		if ( song != null && song.GetProjectName( ).Equals( activeProject.projectDef.name ) ) {
			return ConsumableType.Promotional;
		}

		return ConsumableType.Professional;
	}
	#endregion
}
