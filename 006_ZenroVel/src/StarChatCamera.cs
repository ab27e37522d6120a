using UnityEngine;
using pellaNo.Objects;

/// <summary>
/// Sits on the SceneHudCanvas and moves the scene camera (the SceneCamera on the "SceneCamera"
/// object) for chat windows and nav options: pans keep the camera's own depth, and a pan to a
/// parallax object aims at where that object shows once the parallax layers have moved.
/// </summary>
public class StarChatCamera : MonoBehaviour
{
	private SceneCamera GetSceneCamera()
	{
		GameObject go = GameObject.Find("SceneCamera");
		return go == null ? null : go.GetComponent<SceneCamera>();
	}

	/// <summary>
	/// The scene camera is valid once it exists and a scene background has been attached to it.
	/// </summary>
	public bool isSceneCamValid()
	{
		SceneCamera sceneCam = GetSceneCamera();
		return sceneCam != null && sceneCam.UnitySceneBackground != null;
	}

	public void SetZoom(float zoom, float time)
	{
		GetSceneCamera().SetZoom(zoom, time);
	}

	public void PanCameraTo(Vector3 pos, float time, bool keepInBounds = false)
	{
		SceneCamera sceneCam = GetSceneCamera();
		pos.z = sceneCam.transform.position.z;
		sceneCam.PanCameraTo(pos, time, keepInBounds);
	}

	/// <summary>
	/// Pans so that parallaxObj, moved by xOffset, ends up at the camera's x, with the camera at
	/// height y.
	/// </summary>
	public void PanCameraToParallaxObj(GameObject parallaxObj, float time, float xOffset, float y, bool keepInBounds)
	{
		SceneCamera sceneCam = GetSceneCamera();
		Vector3 camPos = sceneCam.transform.position;
		Vector3 target = new Vector3(StarParallaxHelper.GetCameraParallaxPosX(camPos.x, parallaxObj, xOffset), y, camPos.z);
		sceneCam.PanCameraTo(target, time, keepInBounds);
	}
}
