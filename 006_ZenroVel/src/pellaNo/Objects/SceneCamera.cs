/*
 * Controls a 2D orthographic scene camera. AttachToScene reads the StarUnityScene's bounds and
 * frame rate, sizes the view and places the camera by alignment. Three motions share
 * transform.position. Eased pans from PanCameraTo have their time advanced in Update and their
 * position applied in OnGUI. Drag-and-fling input is read in FixedUpdate. Eased zoom reduces
 * orthographicSize below the bounds' half height. Drag and fling steps are clamped by
 * KeepInBoundsMovement, and pan targets and player alignment by KeepInBounds, both measured
 * relative to the scene's camera-bounds transform.
 */
using System;
using UnityEngine;
using pellaNo.Manager;

namespace pellaNo.Objects {
	/// <summary>
	/// SceneCamera Class
	/// </summary>
	
	public class SceneCamera : MonoBehaviour {
		/// <summary>Camera Alignment Options.</summary>
		public enum Alignments {
			/// <summary>Upper Left corner.</summary>
			UPPER_LEFT,
			/// <summary>Middle left side.</summary>
			MIDDLE_LEFT,
			/// <summary>Lower left corner.</summary>
			LOWER_LEFT,
			/// <summary>Upper center.</summary>
			UPPER_CENTER,
			/// <summary>Middle of camera.</summary>
			MIDDLE_CENTER,
			/// <summary>Lower center.</summary>
			LOWER_CENTER,
			/// <summary>Upper right corner.</summary>
			UPPER_RIGHT,
			/// <summary>Middle right side.</summary>
			MIDDLE_RIGHT,
			/// <summary>Lower right corner.</summary>
			LOWER_RIGHT,
			/// <summary>Camera snaps to player's position.</summary>
			PLAYER
		};
		
		/// <summary>
		/// Used by AttachToScene, and so by Start, to place the camera once the scene is attached.
		/// </summary>
		public Alignments startingAlignment = Alignments.MIDDLE_CENTER;

		/// <summary>
		/// 0 makes Update add a share of the remaining distance to zoomValue each frame; 1 sets
		/// zoomValue by interpolating from originalZoom to goalZoom.
		/// </summary>
		int zoomType = 0;
		float originalZoom = 0;
		float goalZoom = 0;
		float zoomTime = 0;
		float zoomT = 0;
		bool isZooming = false;
		
		float panTime = 0;
		float panT = 0;
		/// <summary>
		/// Upper limit for zoomValue in SetZoom(zoom, time) and IncrementZoom; the lower limit is
		/// 0.
		/// </summary>
		int maxZoom = 500;
		Vector3 panStart = Vector3.zero;
		Vector3 panTarget = Vector3.zero;
		/// <summary>
		/// Amount subtracted from the bounds' half height to get orthographicSize, so a larger
		/// value shows less of the scene.
		/// </summary>
		float zoomValue = 0;
		/// <summary>
		/// Backed by a counter, not a flag: each set to true adds one and each set to false removes
		/// one, stopping at 0. After two sets to true, one set to false leaves the camera still in
		/// HUD mode.
		/// </summary>
		public bool isHudCamera
		{
			get 
			{
				return m_hudCameraBlock > 0;
			}

			set
			{
				m_hudCameraBlock += (value)?(1):(-1);

				if(m_hudCameraBlock < 0)
				{
					m_hudCameraBlock = 0;
				}
			}
		}

		public bool is_panning
		{
			get
			{
				return isPanning;
			}
		}
		/// <summary>
		/// World point where the current drag was measured from; it is reset whenever input is
		/// blocked or a pan ends, so the next drag does not jump.
		/// </summary>
		Vector3 touchStart = Vector3.zero;
		/// <summary>
		/// Fling momentum in world units; FixedUpdate decays it and moves the camera by a quarter
		/// of it each step.
		/// </summary>
		Vector3 velocity = Vector3.zero;
		bool isPanning = false;
		bool isDragging = false;

		/// <summary>The threshold for a drag to occur. If the drag doesn't exceed this threshold, it is interpreted as a touch.</summary>
		public int DragThreshold = 10; 

		/// <summary>Determines how long momentum should take to bring the camera to a stop after the user flicks them. Lower values cause the camera to slow jerkily. Higher values cause the camera to slow slowly.</summary>
		public float SwipeSlowdown = 5.0f;
		
		/// <summary>The bounds of the camera's movement area. This determines what area of the scene the camera will be allowed to view. Cannot exceed the bounds of the scene.</summary>
		public Bounds cameraMovementBounds;
		public StarUnityScene UnitySceneBackground;
		public bool constrainX;
		public bool constrainY;
		int m_hudCameraBlock = 0;

		public void AttachToScene(StarUnityScene scene)
		{
			if(isHudCamera)
			{
				return;
			}

			if(scene == null)
			{
                return;
			}

			UnitySceneBackground = scene;

			// The scene also decides the application's frame rate.
			Application.targetFrameRate = UnitySceneBackground.GetFps();

			cameraMovementBounds = UnitySceneBackground.GetBounds();
			// With bounds extents.y 384 and zoomValue 0, the view's half height becomes 384 and is
			// rounded to a whole number.
			GetComponent<Camera>().orthographicSize = cameraMovementBounds.extents.y - zoomValue;
			GetComponent<Camera>().orthographicSize = Mathf.RoundToInt(GetComponent< Camera >().orthographicSize);
			
			// Start sets 1000 first and then calls this method, so an attached scene leaves the
			// far plane at 5000.
			GetComponent<Camera>().farClipPlane = 5000f;

			
			SetAlignment(startingAlignment);
			
		}
		public void SetAlignment(Alignments alignment)
		{

			if(isHudCamera)
			{
				return ;
			}

			// View size is taken from gtCameraManager.Main, not from this component's camera.
			float height = 2f * gtCameraManager.Main.orthographicSize;
			float width = height * gtCameraManager.Main.aspect;

			Vector3 boundsPosition = Vector3.zero;
			if(UnitySceneBackground)
			{
				boundsPosition = UnitySceneBackground.m_CameraBounds.transform.position;
			}

			switch(alignment)
			{
			case Alignments.UPPER_LEFT: 
				// Left alignments put the view's left edge on the bounds' minimum x: with min.x
				// -512, bounds offset 0 and width 800, x is -112. Every case uses z -10.
				transform.position = new Vector3(   (cameraMovementBounds.min.x + boundsPosition.x) + width/2,	
				                                	boundsPosition.y,		-10); break;
				
			case Alignments.MIDDLE_LEFT: 
				transform.position = new Vector3(   (cameraMovementBounds.min.x + boundsPosition.x) + width/2,	
												boundsPosition.y,
				                                	-10); break;

			case Alignments.LOWER_LEFT:  
				transform.position = new Vector3(   (cameraMovementBounds.min.x + boundsPosition.x) + width/2,	
				                                	boundsPosition.y,		-10);	break;

			case Alignments.UPPER_CENTER:
				transform.position = new Vector3(   (cameraMovementBounds.center.x + boundsPosition.x),	
												boundsPosition.y,
				                                 	-10);	break;

			case Alignments.MIDDLE_CENTER: 
				transform.position = new Vector3(   (cameraMovementBounds.center.x + boundsPosition.x),	
												boundsPosition.y,
				                                	-10);	break;
				
			case Alignments.LOWER_CENTER:  
				transform.position = new Vector3(   (cameraMovementBounds.center.x + boundsPosition.x),	
												boundsPosition.y,
				                                 	-10);	break;

			case Alignments.UPPER_RIGHT:   
				// Right alignments mirror the left ones, putting the view's right edge on max.x.
				transform.position = new Vector3(   (cameraMovementBounds.max.x + boundsPosition.x) - width/2,	
												boundsPosition.y,
				                                	-10);	break;
				
			case Alignments.MIDDLE_RIGHT:  
				transform.position = new Vector3(   (cameraMovementBounds.max.x + boundsPosition.x) - width/2,	
												boundsPosition.y,
				                                	-10);	break;

			case Alignments.LOWER_RIGHT:   
				transform.position = new Vector3(   (cameraMovementBounds.max.x + boundsPosition.x) - width/2,	
												boundsPosition.y,
				                                  	-10);	break;

			case Alignments.PLAYER:
				// Leads the player by a fifth of the view width in its facing direction: width 800
				// and direction 1 give an offset of 160.
				float playerOffset = (width/5 * (StarPlayerInfo.Instance.GetPlayerDirection()) );
				float posX = StarParallaxHelper.GetCameraParallaxPosX(transform.position.x, StarPlayerInfo.Instance.m_CurrentMarker.gameObject,playerOffset);
				Vector3 targetPos = new Vector3( posX, boundsPosition.y, -10);
				// Only this case is clamped; the fixed alignments are not passed through
				// KeepInBounds.
				KeepInBounds(ref targetPos);
				transform.position = targetPos;
				break;
			}

		}
		/// <summary>
		/// Starts an eased move from the current position; Update advances the time and OnGUI moves
		/// the camera. Calling it again restarts from wherever the camera is.
		/// </summary>
		public void PanCameraTo(Vector3 panTarget, float panTime, bool keepInBounds = false)
		{
			isPanning = true;
			
			panStart = transform.position;
			panT = 0;
			// The parameters share the fields' names, so this. is needed to store them.
			this.panTime = panTime;
			if(keepInBounds)
			{
				// Clamping uses the current orthographicSize, so a zoom still under way can change
				// how far the view really fits.
				KeepInBounds(ref panTarget);
			}
			this.panTarget = panTarget;
		}	
		
		public void SetZoom(float zoom, float time)
		{
			//restrict zoom so it doesn't hide too much of scene as it zooms.
			if(zoom > maxZoom)
			{
				zoom = maxZoom;
			}
			if(zoom < 0)
			{
				zoom = 0;
			}

			// Starts an eased zoom from the current zoomValue to the clamped goal; with time 0 the
			// next Update snaps straight to the goal.
			zoomT = 0;
			zoomTime = time;
			goalZoom = zoom;
			originalZoom = zoomValue;
			// zoomType is reset here, so SetZoomType(1) must be called after this method to get
			// linear interpolation.
			zoomType = 0;
			isZooming = true;
		}

		public void SetZoomType(int type)
		{
			zoomType = type; 
		}

		/// <summary>
		/// Sets the value directly, without the 0 to maxZoom clamp.
		/// </summary>
		public void SetZoom(float zoom)
		{
			zoomValue = zoom;
		}
		
		public void IncrementZoom(float zoom)
		{
			zoomValue += zoom;
			
			if(zoomValue < 0)
			{
				zoomValue = 0;
			}
			
			if(zoomValue > maxZoom)
			{
				zoomValue = maxZoom;
			}
		}
		
		public float GetZoom()
		{
			return zoomValue;
		}
		public void UpdateCamera()
		{
 
		}
		
		public void ResetCameraSettings()
		{

		}
		
        public void Start()
        {
			GetComponent<Camera>().farClipPlane = 1000f;

			if(UnitySceneBackground == null)
			{
				UnitySceneBackground = (StarUnityScene)GameObject.FindObjectOfType(typeof(StarUnityScene));
			}
			
			if(UnitySceneBackground != null)
			{
				AttachToScene(UnitySceneBackground);
			}
        }

		public void OnGUI()
		{
			if(isPanning)
			{
				if(panT < panTime)
				{
					// OnGUI can run more than once per frame; it only reads panT, which Update
					// advances, so repeated calls set the same position. If panTime is 0 the pan
					// ends on the first call.
					float panPercent = pellaNo.Utilities.gtMath.EaseInEaseOut(panT/panTime);
					Vector3 pos = Vector3.Lerp(panStart, panTarget, panPercent);
					transform.position = pos;
				}
				else
				{
					isPanning = false;
					transform.position = panTarget;
					// Resets the drag anchor to the cursor's world point after the pan so input
					// does not continue an old drag.
					touchStart = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
					velocity = Vector3.zero;
				}
			}
			// Applies the zoom every call, never letting the half height go under 1: extents.y 384
			// with zoomValue 500 gives 1.
			GetComponent<Camera>().orthographicSize = Math.Max(1f, cameraMovementBounds.extents.y - zoomValue);
		}

		public void FixedUpdate()
        {
			if(!UnitySceneBackground)
			{
				//no camera target, return from fixedupdate
				return;
			}

			// Drag and fling run only when no other handler holds exclusive touch, no pan is
			// running and the camera is not in HUD mode.
			if(!pellaNo.Manager.gtEventManager.HasExclusiveTouch () && !isPanning && !isHudCamera)
			{
				// Desktop platforms read the left mouse button; the listed mobile platforms read
				// the first touch.
				if( Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer && 
				    Application.platform != RuntimePlatform.BlackBerryPlayer && Application.platform != RuntimePlatform.WP8Player )
				{
					if(Input.GetMouseButtonDown( pellaNo.Manager.gtEventManager.kMouseLeftClick) )
					{
						StartDrag (Input.mousePosition);
						// Each input branch returns, so momentum is applied only on steps with no
						// mouse-button event or no touch.
						return;
					}
					else if(Input.GetMouseButton(pellaNo.Manager.gtEventManager.kMouseLeftClick) )
					{
						Drag ( Input.mousePosition );
						return;
					}
					else if(Input.GetMouseButtonUp( pellaNo.Manager.gtEventManager.kMouseLeftClick) )
					{
						EndDrag ( Input.mousePosition );
						return;
					}
				}
				else
				{
					if(Input.touchCount > 0)
					{
						Touch touch = Input.GetTouch(0);
						if(touch.phase == TouchPhase.Began)
						{
							StartDrag (touch.position);
						}
						else if(touch.phase == TouchPhase.Moved)
						{
							Drag (touch.position);
						}
						else if(touch.phase == TouchPhase.Ended)
						{
							EndDrag (touch.position);
						}
						return;
					}
				}
				
				
				// Momentum under 0.5 units is dropped to stop endless small drift.
				if(velocity.magnitude < .5)
				{
					velocity = Vector3.zero;
				}
				
				if(velocity != Vector3.zero)
				{
					// Decays momentum by a factor of deltaTime × SwipeSlowdown each step, then
					// clamps it so the view edge stays inside the bounds.
					velocity = Vector3.Slerp(velocity, Vector3.zero, Time.deltaTime * SwipeSlowdown);
					KeepInBoundsMovement(ref velocity);
					
					// The expression reduces to adding a quarter of velocity: velocity (8,0,0)
					// moves the camera 2 units in x.
					transform.position -= (transform.position - (transform.position + velocity)) * .25f;
				}
			}
			else if(!isPanning)
			{
				// While input is blocked, the anchor follows the cursor and momentum is cleared,
				// so nothing flings once input resumes.
				touchStart = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
				velocity = Vector3.zero;
			}

        }

		private void Update () 
		{
			if(isPanning)
			{
				if(panT < panTime)
				{
					// Pan time advances here; OnGUI turns it into a position and ends the pan.
					panT += Time.deltaTime;
				}
			}

			if(isZooming)
			{
				if(zoomT < zoomTime)
				{
					zoomT += Time.deltaTime;
					float percent = pellaNo.Utilities.gtMath.EaseInEaseOut(zoomT/zoomTime);

					if(zoomType == 0)
					{
						// Adds (goal − current) × percent each frame: goal 100, current 0 and
						// percent 0.1 add 10. The step is clamped by IncrementZoom.
						IncrementZoom((goalZoom - zoomValue) * percent);
					}
					else if(zoomType == 1)
					{
						// Sets an absolute value between originalZoom and goalZoom by the eased
						// percent; this path goes through the unclamped SetZoom(float).
						float goal = percent * (goalZoom - originalZoom);
						SetZoom(goal + originalZoom);
					}
				}
				else
				{
					// Once the time is used up, the goal is set exactly.
					zoomValue = goalZoom;
					isZooming = false;
				}
			}
		}

		void StartDrag(Vector3 position)
		{
			// Screen positions are turned into world points, so every drag measure is in world
			// units.
			touchStart = GetComponent<Camera>().ScreenToWorldPoint(position);
			velocity = Vector3.zero;
			isDragging = false;
		}
		
		void Drag( Vector3 position )
		{
			Vector3 newPos = GetComponent<Camera>().ScreenToWorldPoint(position);
			// The offset from the anchor to the pointer is the movement; nothing moves until it
			// passes the threshold.
			Vector3 swipeSpeed = touchStart - newPos;
			if(isDragging)
			{
				KeepInBoundsMovement(ref swipeSpeed);
				transform.position += swipeSpeed * .25f;
				velocity = swipeSpeed;
			}
			else if( ExceedsDragThreshold (swipeSpeed) )
			{
				// Crossing the threshold moves the anchor to the current point, so the camera
				// starts from zero offset instead of jumping by the threshold distance.
				isDragging = true;
				touchStart = GetComponent<Camera>().ScreenToWorldPoint(position);
			}
		}
		
		void EndDrag ( Vector3 position )
		{
			// A press that never passed the threshold counts as a touch and leaves the camera and
			// momentum unchanged.
			if(!isDragging)
			{
				return;
			}

			isDragging = false;
			Vector3 newPos = GetComponent<Camera>().ScreenToWorldPoint(position);
			Vector3 swipeSpeed = touchStart - newPos;
			KeepInBoundsMovement(ref swipeSpeed);
			transform.position += swipeSpeed * .25f;
			// Keeps whichever is larger, the release offset or the last drag velocity, as the
			// fling momentum.
			if(swipeSpeed.magnitude > velocity.magnitude)
			{
				velocity = swipeSpeed;
			}
		}
		
		void KeepInBoundsMovement(ref Vector3 movement)
		{
			float height = 2f * GetComponent<Camera>().orthographicSize;
			float width = height * GetComponent<Camera>().aspect;

			Vector3 boundsPosition = Vector3.zero;
			if(UnitySceneBackground)
			{
				boundsPosition = UnitySceneBackground.m_CameraBounds.transform.position;
			}

			// An axis is frozen when constrained or when the view is at least as wide or tall as
			// the bounds.
			if(constrainX || width >= cameraMovementBounds.size.x)
			{
				movement.x = 0;
			}
			else if(transform.position.x - boundsPosition.x + (width / 2) + movement.x >  cameraMovementBounds.max.x)
			{
				// Trims the step so the right edge stops on max.x: with max.x 512, camera x 0,
				// offset 0 and width 800, the edge is at 400, so a step of 200 becomes 112.
				movement.x = cameraMovementBounds.max.x - (transform.position.x - boundsPosition.x + (width / 2));
			}
			else if(transform.position.x - boundsPosition.x - (width / 2) + movement.x < cameraMovementBounds.min.x )
			{
				movement.x = cameraMovementBounds.min.x - (transform.position.x - boundsPosition.x - (width / 2));
			}
			
			if(constrainY || height >= cameraMovementBounds.size.y)
			{
				movement.y = 0;
			}
			else if( transform.position.y - boundsPosition.y + (height / 2) + movement.y > cameraMovementBounds.max.y)
			{
				movement.y = cameraMovementBounds.max.y - (transform.position.y - boundsPosition.y + (height / 2));
			}
			else if( transform.position.y - boundsPosition.y  - (height / 2) + movement.y < cameraMovementBounds.min.y)
			{
				movement.y = cameraMovementBounds.min.y - (transform.position.y - boundsPosition.y -(height / 2));
			}
		}
		
		void KeepInBounds(ref Vector3 pos)
		{
			float height = 2f * GetComponent<Camera>().orthographicSize;
			float width = height * GetComponent<Camera>().aspect;

			Vector3 boundsPosition = Vector3.zero;
			if(UnitySceneBackground)
			{
				boundsPosition = UnitySceneBackground.m_CameraBounds.transform.position;
			}


			// Both x and y are compared after subtracting the bounds object's position.
			if(pos.x - boundsPosition.x + (width / 2) > cameraMovementBounds.max.x)
			{
				// Moves the target so the view edge sits on the bounds edge. There is no constrain
				// check here. When the view is larger than the bounds, the max branch wins and the
				// min branch is skipped.
				pos.x = cameraMovementBounds.max.x + boundsPosition.x- (width / 2);
			}
			else if(pos.x - boundsPosition.x - (width / 2) < cameraMovementBounds.min.x )
			{
				pos.x = cameraMovementBounds.min.x + boundsPosition.x+ (width / 2);
			}

			
			if(pos.y - boundsPosition.y + (height / 2)  > cameraMovementBounds.max.y)
			{
				pos.y = cameraMovementBounds.max.y + boundsPosition.y - (height / 2);
			}
			else if( pos.y - boundsPosition.y - (height / 2) < cameraMovementBounds.min.y )
			{
				pos.y = cameraMovementBounds.min.y + boundsPosition.y + (height / 2) ;
			}
		}
		
		bool ExceedsDragThreshold(Vector3 movement)
		{
			// Threshold is compared to the world-space offset, and constrained axes never count as
			// a drag.
			if(!constrainX && Mathf.Abs(movement.x) >= DragThreshold)
			{
				return true;
			}

			if(!constrainY && Mathf.Abs(movement.y) >= DragThreshold)
			{
				return true;
			}

			return false;
		}

		public static int screenSide(Vector3 pt) 
		{
			
			// Static and uses Camera.main, not this component's camera.
			Camera cam = Camera.main;
			Vector3 screenPos = cam.WorldToViewportPoint(pt);

			// Viewport x above 1 is right of the screen (1), below 0 is left (-1), and anything
			// from 0 to 1 inclusive is on screen (0).
			if (screenPos.x > 1.0f)
			{
				return 1;
			}
			else if (screenPos.x < 0)
			{
				return -1;
			}
			else
			{
				return 0;
			}
		}

	}
}
