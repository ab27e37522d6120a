/*
 * Animates a collectible reward that flies and bounces inside the current scene's bounds, settles
 * on the ground and bobs there. It grants its value to the player or to an NPC when clicked or
 * when its lifetime runs out. Update does nothing unless a location with a scene exists. Before
 * triggering, it applies gravity, bounces off side walls at 48% of half-width and the floor at 35%
 * of scene height below the scene position, and slows horizontal motion on each floor hit. Trigger
 * pays out once, removes the object from the reward manager and starts a countdown after which the
 * object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using static gtHelpers;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.GameSystems;

public class StarRewardObject : MonoBehaviour 
{
	/// <summary>
	/// A negative value sends the reward to the player; otherwise it indexes
	/// StarNPCManager.npcList.
	/// </summary>
	private int 		npcIndex		= -1;
		
	private int			rewardValue;
	private string		rewardType;
	
	private float		rewardLifeTime	= 0.0f;
	private float		rewardDeathTime = 0.0f;
	
	private bool		isFlying;
	private bool		isTriggered;
	private bool		isPaused;

	private Vector2	currentPosition	= Vector2.zero;	
	private Vector2	velocity		= Vector2.zero;	
	
	public Vector2	maxLaunchSpeed	= new Vector2 (60.0f, 60.0f);
	public float	gravity			= 10.0f;
	public float	lifeTime		= 15.0f;
	private float	DeathTime		= 2.0f;
	
	private float scaleItem = 0.0f;

	[System.Serializable]
	public class RewardGraphics
	{
		public string spriteName = string.Empty;
		public int minAmountThreshold;
	}

	public Text m_TextValue;
	public RewardGraphics[] RewardIcons;

	public void Awake()
	{
		// Scales the reward, and later its text, by the x scale of the scene background found
		// through the SceneCamera object.
		scaleItem = GameObject.Find("SceneCamera").GetComponent<SceneCamera>().UnitySceneBackground.transform.localScale.x;

		GetComponent<Canvas>().sortingOrder = 1;
		transform.localScale *= scaleItem;
		
		if(gameObject.name.Contains("ProjectReward"))
		{
			ProjectInstance activeProject = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject;
			
			if (activeProject == null)
				return;
			
			// Project rewards swap the first icon's sprite by genre; other genres keep the sprite
			// set on the prefab.
			if(activeProject.projectDef.genre == "date")
			{
				RewardIcons[0].spriteName = "doober_project_date";
			}
			else if(activeProject.projectDef.genre == "hangout")
			{
				RewardIcons[0].spriteName = "doober_project_hangout";
			}
		}
	}

	public void Update() 
	{	
		if(gtGameManager.currentLocation == null || !gtGameManager.currentLocation.HasScene())
		{
			return;
		}
		
		if( isTriggered )
		{			
			if(gameObject.GetComponent<Image>())
			{
				DestroyImmediate(gameObject.GetComponent<Image>());			
			}
			
			//Only let the particles continue on for a while before we destroy them.
			rewardDeathTime += Time.deltaTime;
			if (rewardDeathTime > DeathTime)
			{
				Destroy(this.gameObject);
			}
		}
		else
		{
			if( !isPaused )
			{
				// The lifetime keeps counting while flying, but auto-trigger is only checked once
				// flight has ended; PauseAutoTrigger halts the count.
				rewardLifeTime += Time.deltaTime;
			}
			
			float sceneHeight	= gtGameManager.currentLocation.GetSceneBounds().size.y;
			float sceneWidth	= gtGameManager.currentLocation.GetSceneBounds().size.x;
			
			float sceneY		= gtGameManager.currentLocation.GetScenePos().y;
			float sceneX		= gtGameManager.currentLocation.GetScenePos().x;
			
			if( isFlying )
			{
				//Increment the position by the velocity, move it somewhere
				currentPosition += velocity * Time.deltaTime;
				
				//Handle gravity & "friction" along the ground
				if (velocity.y > 0.0f && velocity.y < gravity) 
				{
					// An upward speed below one gravity step snaps to zero instead of turning
					// negative. With gravity 10, a speed of 7 becomes 0, while 25 becomes 15.
					velocity.y = 0.0f;
				}
				else 
				{
					velocity.y -= gravity;
				}
				
				// Flight ends only when both speeds are exactly zero and the object sits below
				// 34.7% of scene height under the scene position, just above the 35% floor line.
				if (velocity.y == 0.0f && velocity.x == 0.0f && currentPosition.y - sceneY < -sceneHeight * 0.347f)
				{
					isFlying = false;
				}
				else
				{
					//wall check X
					if (currentPosition.x - sceneX < -sceneWidth * 0.48f) 
					{
						currentPosition.x = -sceneWidth * 0.48f + sceneX;
						velocity.x *= -1.0f;
					}
					else if (currentPosition.x - sceneX > sceneWidth * 0.48f)
					{
						currentPosition.x	= sceneWidth * 0.48f + sceneX;
						velocity.x *= -1.0f;
					}
				
					//ground/floor checking
					if (currentPosition.y - sceneY < -sceneHeight * 0.35f && velocity.y < 0.0f) //falling down
					{
						currentPosition.y = -sceneHeight * 0.35f + sceneY; //lazily put us on the ground and bounced it around
						// A floor hit reverses vertical speed and damps it to 55%: falling at -40
						// bounces at 22. Horizontal speed then moves toward zero by 15 on a weak
						// bounce (under one gravity step) or by 6 otherwise, never crossing zero.
						velocity.y *= -0.55f;
						
						if (Mathf.Abs (velocity.y) < gravity) 
						{
							if (velocity.x > 0.0f)			{ velocity.x = Mathf.Max (velocity.x - 15.0f, 0.0f); } 
							else if (velocity.x < 0.0f)		{ velocity.x = Mathf.Min (velocity.x + 15.0f, 0.0f); }	
						}
						else
						{
							if (velocity.x > 0.0f)			{ velocity.x = Mathf.Max (velocity.x - 6.0f, 0.0f); }
							else if (velocity.x < 0.0f)		{ velocity.x = Mathf.Min (velocity.x + 6.0f, 0.0f); }
						}
					}
				}

			}
			else
			{
				//If we aren't incrementing, make this thing float up and down slightly
				velocity.y += 0.5f;
				// Once landed, velocity.y serves as a phase counter that grows by 0.5 each frame;
				// its sine moves the object up to 5 units around the floor line.
				currentPosition.y = Mathf.Sin(velocity.y * 0.1f) * 5.0f +  (-sceneHeight * 0.35f) + sceneY;// run squarely on the ground
				
				if( rewardLifeTime >= lifeTime )
				{
					Trigger();	
				}
			}
			
			//Set it's position
			this.transform.position = currentPosition;
		}
	}
	
	public void PauseAutoTrigger( bool set_paused )
	{
		isPaused = set_paused;
	}
	
	public void TriggerOnClick()
	{
		StarSFXManager.TriggerSFX( sfxTriggerEvent.OnCurrencyCollect, rewardType );
		Trigger();
	}
	
	public void Trigger()
	{
		// Makes the payout happen only once, even if a click and the auto-trigger both arrive.
		if( isTriggered )
		{
			return;
		}
		
		if( m_TextValue )
		{
			m_TextValue.transform.localScale *= scaleItem;
			m_TextValue.text = "+ " + rewardValue;
		}
		
		if(npcIndex < 0)
		{
			StarGameManager.Instance.m_Player.Reward(rewardType, rewardValue);
		}
		else
		{
			StarGameManager.Instance.GetComponent<StarNPCManager>().npcList[npcIndex].Reward(rewardType, rewardValue);
		}
		
		gtStaticComponent<gtRewardManager>.Instance.RemoveRewardObject(this);
		
		isTriggered = true;
	}
	
	public void Initialize ( int _amount, string _rewardType, int _npcIndex = -1 ) 
	{
	}
}
