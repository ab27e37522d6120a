/*
 * Moves an object along x each frame by an amount proportional to its parallax distance and to
 * where the camera sits within the scene's camera bounds. Start caches the scene width, bounds
 * offset and HUD scale. Update refreshes the offset and camera width, then applies CalcParallaxPos
 * to the starting x. A player marker also triggers a one-time camera alignment in LateUpdate.
 * Static helpers find an object's parallax distance up the hierarchy and convert a camera x into a
 * parallax x.
 */
using UnityEngine;
using pellaNo.Manager;
using pellaNo.Objects;

public class StarParallaxHelper : MonoBehaviour {
	
	public float m_parallaxDistance;
	public float m_StartingPosX;
	
	private float m_SceneWidth;
	private float m_SceneOffset;
	private float m_SceneScale;
	private float m_Camwidth;
	private bool m_PlaceCamPlayer;
	
	[HideInInspector]public bool m_SetCamera;
	
	private SceneCamera p_SCam;
	
	void Start () {
		StarUnityScene thisScene = StarUnityScene.Instance;

		GameObject mainCameraGo = Camera.main.gameObject;
		if (mainCameraGo)
		{
			p_SCam = mainCameraGo.GetComponent<SceneCamera>();

			thisScene.GetBounds();
			m_SceneScale = StarHudScript.Instance.transform.localScale.x;
			m_SceneOffset = thisScene.m_CameraBounds.transform.position.x;

			if (p_SCam && thisScene)
			{
				m_SceneWidth = thisScene.m_CameraBounds.GetComponent<RectTransform>().sizeDelta.x;
			}
		}

		m_StartingPosX = transform.localPosition.x;
		// Only a GameObject whose name contains "player" and that carries StarNPCComponent asks
		// for the startup camera alignment.
		if (gameObject.name.Contains("player") && gameObject.GetComponent<StarNPCComponent>() != null)
		{
			m_PlaceCamPlayer = true;
		}
	}
	
	// Update is called once per frame
	public void Update ()
	{
		m_SceneOffset = p_SCam.UnitySceneBackground.m_CameraBounds.transform.position.x;
		float camHeight = 2f * Camera.main.orthographicSize;
		float camWidth = camHeight * Camera.main.aspect;
		m_Camwidth = camWidth;

		Vector3 localPos = transform.localPosition;

		// Rounding to 9 decimal places trims float noise from the computed position.
		localPos.x = (float)System.Math.Round(CalcParallaxPos(m_StartingPosX, m_parallaxDistance), 9);

		transform.localPosition = localPos;
	}

	//makes sure player is in correct startup Alignment
	public void LateUpdate()
	{
		if(m_PlaceCamPlayer)
		{
			m_PlaceCamPlayer = false;
			// The flag is cleared first, so if the camera is panning the alignment is skipped for
			// good.
			if(p_SCam.is_panning == true)
			{
				return;
			}
			
			// The default player marker outside aligns middle-left; every other case aligns
			// upper-right.
			SceneCamera.Alignments alignment = (gameObject.name == "player_marker_default" && pellaNo.gtVariableTable.GetValue("is_outside") == 1 ? SceneCamera.Alignments.MIDDLE_LEFT : SceneCamera.Alignments.UPPER_RIGHT);
			GameObject.Find("SceneCamera").GetComponent<pellaNo.Objects.SceneCamera>().SetAlignment(alignment);
		}
	
	}
	
	float CalcParallaxPos(float currPos, float parallax)
	{
		// The range is the scaled scene width minus the camera width. Within the camera bounds,
		// fx4 runs from 0 with the camera at the offset plus half the range to 1 at the offset
		// minus half the range. Subtracting 0.5 centres it; e.g. range 1000, offset 0, camera at 0
		// gives 0.5 then 0.
		float fx4 = (m_SceneOffset + (m_SceneWidth * m_SceneScale - m_Camwidth ) / 2 - pellaNo.Manager.gtCameraManager.Main.transform.position.x) / (m_SceneWidth * m_SceneScale - m_Camwidth);
		fx4 -= 0.5f;
		
		// The offsets cancel, leaving (width - 1024) * fx4, so the total shift is parallax *
		// (width - 1024) * (fx4 - 1); a 1024-wide scene never shifts.
		float normalizedX = -( -( (m_SceneWidth - 1024) )*fx4 + m_SceneOffset ) + m_SceneOffset;
		return currPos + parallax * (normalizedX + 1024 - m_SceneWidth) ;
	}
	
	public static float FindParallaxDistance(GameObject helperOrChildObj)
	{
		// try to find StarParallaxHelper on the ObjectBeingMoved or its parent...
		StarParallaxHelper starParallaxHelper = null;
		// Checks the object itself first, then each ancestor, and returns 0 when none has a
		// helper.
		for (Transform t = helperOrChildObj.transform; starParallaxHelper == null && t != null; t = t.parent)
			starParallaxHelper = t.gameObject.GetComponent<StarParallaxHelper>();
		
		return (starParallaxHelper == null ? 0 : starParallaxHelper.m_parallaxDistance);
	}
	
	public static float GetCameraParallaxPosX(float camWorldX, GameObject parallaxObj, float offset = 0)
	{
		float parallax = FindParallaxDistance(parallaxObj);
		parallax *= -1;	// parallax is used in a negative sense later in the code
		float parallaxXPos = offset + parallaxObj.transform.position.x;
		// E.g. distance 0.5 becomes -0.5, and an object at 30 with the camera at 0 gives 30 / 1.5
		// = 20; distance 0 returns the object's own x.
		float d = (parallaxXPos - camWorldX) / (1 - parallax);
		return camWorldX + d;
	}
}
