/*
 * Static hub for input and events shared by the whole program. Update picks an input path by
 * platform each frame, and a stack of object ids marks which object holds exclusive touch.
 * Callback registration and Raise are passed to one shared gtEventHandler. Scene objects added
 * here are tracked until their Destroyed event removes them. gtCameraManager.Create supplies the
 * scene camera, and GetInputPosition uses the main camera unless it is given another.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using pellaNo.Objects;

namespace pellaNo.Manager
{
	public static class gtEventManager
	{
		public static readonly int kMouseLeftClick = 0;

		public class TouchData
		{
			public Vector3 LastTouch = Vector3.zero;
			public int CurrentSelection = -1;
			public bool HasMouseDown = false; // specifically for Mac and Windows (non-mobile)
			public gtSceneObject CurrentTouch = null; // object the touch started on
			public bool hasSpriteTouch = false;
			public int spriteName = 0;
		}

		private static List<int> exclusiveTouchObjectList = new List<int>();
		private static List<gtSceneObject> activeSceneObjectList = new List<gtSceneObject>();

		private static TouchData currentTouchInfo = new TouchData();
		private static gtEventHandler eventHandler = new gtEventHandler();
		private static SceneCamera currentSceneCamera = null;

		/// <summary>
		/// Passed to ScreenToWorldPoint, so it holds screen coordinates, with z as the distance
		/// from the camera.
		/// </summary>
		private static Vector3 viewportTouchPosition;
		public static Vector3 ActualTouchPosition { get { return viewportTouchPosition; } }

		public static SceneCamera sceneCamera { get { return currentSceneCamera; } set { currentSceneCamera = value; } }

		/// <summary>
		/// Every platform other than these four mobile ones, the editor included, takes the mouse
		/// path. Mobile input is handled only while at least one finger is down.
		/// </summary>
		public static void Update()
		{
			// Handle PC Mouse Input
			if ( Application.platform != RuntimePlatform.IPhonePlayer &&
				 Application.platform != RuntimePlatform.Android &&
				 Application.platform != RuntimePlatform.BlackBerryPlayer &&
				 Application.platform != RuntimePlatform.WP8Player )
			{
				HandlePcInput();
			}
			else if ( Input.touchCount > 0 )
			{
				HandleMobileInput();
			}
		}

		/// <summary>
		/// Duplicates are allowed, and the last id added is the top of the stack.
		/// </summary>
		public static void PushExclusiveTouch( int objId )
		{
			exclusiveTouchObjectList.Add( objId );
		}

		/// <summary>
		/// Removes every copy of the id, not only the top one, by rescanning from the start after
		/// each removal. Popping 3 from [3, 7, 3] leaves [7], and an absent id costs one pass and
		/// changes nothing.
		/// </summary>
		public static void PopExclusiveTouch( int objId )
		{
			bool found = false;
			while ( !found )
			{
				found = true;
				// Search all of stack for specific popup id
				for ( int i = 0; i < exclusiveTouchObjectList.Count; ++i )
				{
					// If found, remove it and continue searching
					if ( exclusiveTouchObjectList[i] == objId )
					{
						exclusiveTouchObjectList.RemoveAt( i );
						found = false;
						break;
					}
				}
			}
		}

		public static void PopAllExclusiveTouch()
		{
			exclusiveTouchObjectList.Clear();
		}

		public static bool HasExclusiveTouch()
		{
			return exclusiveTouchObjectList.Count > 0;
		}

		public static void AddTouchUpListener( gtEventHandler.CallbackFunction func, object userData )
		{
			eventHandler.AddCallback( ETouchEvent_Type.Up, func, userData, true );
		}
		public static void AddTouchMoveListener( gtEventHandler.CallbackFunction func, object userData )
		{
			eventHandler.AddCallback( ETouchEvent_Type.Move, func, userData, true );
		}
		public static void AddTouchDownListener( gtEventHandler.CallbackFunction func, object userData )
		{
			eventHandler.AddCallback( ETouchEvent_Type.Down, func, userData, true );
		}
		public static void AddCallback( System.Enum type, gtEventHandler.CallbackFunction func, object userData )
		{
			eventHandler.AddCallback( type, func, userData, true );
		}
		public static void AddCallback( System.Enum type, MethodInfo method, object userData )
		{
			eventHandler.AddCallback( type, method, userData );
		}

		public static void RemoveCallbacks( System.Enum type )
		{
			eventHandler.RemoveCallbacks( type );
		}
		public static void RemoveCallbacks( System.Enum type, gtEventHandler.CallbackFunction func )
		{
			eventHandler.RemoveCallbacks( type, func );
		}

		public static void Raise( gtEvent pEvent )
		{
			eventHandler.Raise( pEvent );
		}

		// SceneObject
		public static void AddSceneObject( gtSceneObject obj )
		{
			// There is no duplicate check: adding an object twice gives two list entries, and each
			// Destroyed callback removes only the first entry with a matching UniqueId.
			activeSceneObjectList.Add( obj );
			obj.AddCallback( EObjectEvent_Type.Destroyed, OnSceneObjectDestroy, null );
		}


		public static Vector3 GetInputPosition( Camera useCamera = null )
		{
			if ( useCamera == null )
				useCamera = gtCameraManager.Main;

			// With no camera given and no main camera, returns Vector3.zero rather than throwing.
			if ( useCamera == null )
				return Vector3.zero;

			return useCamera.ScreenToWorldPoint( viewportTouchPosition );
		}

		private static int GetCurrentExclusiveTouch()
		{
			// return -1 for nothing on stack
			if ( exclusiveTouchObjectList.Count == 0 )
				return -1;

			// Otherwise the most recently pushed id is the current holder.
			return exclusiveTouchObjectList[exclusiveTouchObjectList.Count - 1];
		}

		private static void OnSceneObjectDestroy( gtEvent pEvent )
		{
			// search and find object
			gtSceneObject sceneObj = pEvent.Target.GetComponent<gtSceneObject>();
			if ( sceneObj != null )
			{
				for ( int i = 0; i < activeSceneObjectList.Count; ++i )
				{
					// Matched by UniqueId rather than by reference, and only the first match is
					// removed.
					if ( activeSceneObjectList[i].UniqueId == sceneObj.UniqueId )
					{
						// found object in scene, remove from list
						activeSceneObjectList.RemoveAt( i );
						break;
					}
				}
			}
		}

		//----------------------------------------
		// PC Mouse Input
		private static void HandlePcInput()
		{
		}

		private static GameObject sceneHud = null;

		//----------------------------------------
		// Mobile Input
		private static void HandleMobileInput()
		{
			// Hidden gesture for non-debug builds when the variable table holds debug set to 99:
			// four touches show the object at /SceneHudCanvas and five hide it. The object is
			// looked up by path once and then cached.
			if ( gtVariableTable.IsInititialized() &&
				 gtVariableTable.GetValue( "debug" ) == 99 &&
				 !Debug.isDebugBuild &&
				 Input.touchCount > 3 )
			{
				if ( sceneHud == null )
				{
					sceneHud = GameObject.Find( "/SceneHudCanvas" );
				}

				if ( Input.touchCount == 4 )
				{
					sceneHud.SetActive( true );
				}
				else if ( Input.touchCount == 5 )
				{
					sceneHud.SetActive( false );
				}
			}
			
			// In debug builds, three touches on the options_menu level open the console and two
			// touches close it. The same Display call serves both, and mobileHasConsoleOpen stops
			// the call from repeating every frame while the fingers stay down.
			if ( !mobileHasConsoleOpen && Input.touchCount == 3 && Debug.isDebugBuild && Application.loadedLevelName == "options_menu" )
			{
				mobileHasConsoleOpen = true;
				pellaNo.gtDebug.gtDebugConsole.Display();
			}
			else if ( mobileHasConsoleOpen && Input.touchCount == 2 && Debug.isDebugBuild )
			{
				mobileHasConsoleOpen = false;
				pellaNo.gtDebug.gtDebugConsole.Display();
			}
		}

		private static bool mobileHasConsoleOpen = false;
	}
}
