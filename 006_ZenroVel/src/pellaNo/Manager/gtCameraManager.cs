/*
 * Keeps a static table of seven camera slots indexed by ECamera_Type and falls back to Camera.main
 * wherever the table or a slot is null. Create fills the slots once, limits the main camera to the
 * default layer and gives its SceneCamera component to gtEventManager. AddCamera overwrites slots
 * afterwards, and Destroy drops the table so Create can run again.
 */
using System.Collections.Generic;
using UnityEngine;
using pellaNo.Objects;

namespace pellaNo.Manager
{
	public static class gtCameraManager
	{
		// Custom Layers
		public static readonly int DefaultLayer = 0;
		public static readonly int TransparentFXLayer = 1;
		public static readonly int IgnoreRaycastLayer = 2;
		public static readonly int WaterLayer = 4;
		public static readonly int UILayer = 5;

		private static List<Camera> cameraList;
		private static bool initialized;

		public static Camera Main
		{
			get { return Camera.main; }
		}
		public static Camera Hud
		{
			get { return GetValidCamera( ( int )ECamera_Type.Hud ); }
		}

		public static void Create()
		{
			if ( initialized )
				return;

			initialized = true;

			cameraList = new List<Camera>( 7 );
			for ( int i = 0; i < 7; ++i )
			{
				cameraList.Add( new Camera() );
			}

			// Main camera renders only the default layer
			Main.cullingMask = 1 << DefaultLayer;

			// Add the scene camera to the event manager
			gtEventManager.sceneCamera = Main.GetComponent<SceneCamera>();
		}
		public static void Destroy()
		{
			initialized = false;
			cameraList.Clear();
			cameraList = null;
		}

		public static void AddCamera( ECamera_Type type, Camera camera )
		{
			// Capacity is 7 from Create, so a type value of 7 or more is ignored.
			if ( type >= ( ECamera_Type ) cameraList.Capacity )
				return;

			// main camera is special, should not clear
			if ( camera == Main )
				camera.nearClipPlane = 0.0f;

			cameraList[( int ) type] = camera;
		}

		public static void ResetCamera( Camera camera )
		{
			if ( camera == null )
				return;

			// Leaves the camera disabled, orthographic, full-screen and not clearing, so the
			// caller has to enable it again.
			camera.clearFlags = CameraClearFlags.Nothing;
			camera.orthographic = true;
			camera.nearClipPlane = 0.0f;
			camera.farClipPlane = 1000.0f;
			camera.enabled = false;
			camera.rect = new Rect( 0.0f, 0.0f, 1.0f, 1.0f );
		}

		public static Camera GetCamera( ECamera_Type type )
		{
			return GetValidCamera( ( int ) type );
		}
		public static Camera GetCamera( int type )
		{
			return GetValidCamera( type );
		}

		/// <summary>
		/// type must lie in 0 to 6 once the table exists; only a null table or a null slot leads to
		/// Camera.main.
		/// </summary>
		private static Camera GetValidCamera( int type )
		{
			if ( cameraList == null ||
				 cameraList[type] == null )
			{
				return Camera.main;
			}

			return cameraList[type];
		}
	}
}
