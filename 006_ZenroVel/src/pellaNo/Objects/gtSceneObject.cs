namespace pellaNo.Objects {
	using UnityEngine;
	
	
	using pellaNo.Manager;
	
	/// <summary>
	/// Base for every 2D scene object: owns sorting layer and order, touch area, visibility and an
	/// id. Objects made through the static factories get an id and Init before first use; objects
	/// placed in a scene get them in Start instead.
	/// </summary>
	public class gtSceneObject : gtBehaviour {
		public static readonly Color kTouchAreaColour = Color.red;
		public static readonly Color kScrollAreaColour = Color.green;
		public static readonly Color kNinePatchColour = Color.magenta;
		public static readonly Color kThreePatchColour = Color.blue;
		public static readonly Color kSpriteColour = Color.cyan;
		public static readonly Color kButtonColour = Color.yellow;
		public static readonly Color kTextColour = Color.grey;
		
		/// <summary>
		/// Feeds the unique-id hash so that two objects with the same name created in the same
		/// millisecond still hash from different strings.
		/// </summary>
		private static uint sceneObjectCount = 0;
		
		protected Renderer meshRenderer;					// scene object renderer
		protected Marker onMarker;							// marker that object is attached to
		
		[SerializeField]
		private bool sceneFlipY;							// should this object be flipping the vertex data about the y?
		[SerializeField]
		private bool sceneFlipX;							// should this object be flipping the vertex data about the x?
		[SerializeField]
		private int sortingLayer;							// the sortine layer id on unity for rendering
		[SerializeField]
		private int layerSortingOrder;						// the sorting order on this layer
		[SerializeField]
		private bool isTouchable;							// is this object touchable
		[SerializeField]
		private string sortingLayerName = "Default";        // the name of the sorting layer specified in the tag manager
		[SerializeField]
		private Vector2 boundsAdjustments = Vector2.zero;	// an offset to the bounds
		[SerializeField]
		private Vector2 boundsOffset = Vector2.zero;		// and offset to the offset of the bounds
		
		private Camera sceneCamera;							// the camera that this object is rendered on
		
		private int uniqueId;								// unique id of this object to help identify it
		
		private ERenderStyle_Type renderStyle;				// styles of rendering this object can perform
		protected Rect touchArea = new Rect();				// rectangle that represents the touchable area of this object
		/// <summary>
		/// -1 means no tab has been recorded; HasActiveTab tests for any value of zero or more.
		/// </summary>
		private int lastActiveTabIndex = -1;				// to record what tab should be active after background load
		private Rect bounds = new Rect();					// a rectangle of the object dimensions
		
		private bool isObjectHudElement;					// are we a hud element? (determines what camera is used to calc selection)
		
		private bool isVisible = true;						// is this object's active state powered?
		
		public int UniqueId {
			get { return uniqueId; }
		}
		
		public bool ActiveInHierarchy {
			get { return this.gameObject.activeInHierarchy; }
		}
		
		public Vector2 BoundsAdjustments {
			get { return boundsAdjustments; }
		}
		
		public Vector2 BoundsOffset {
			get { return boundsOffset; }
		}

		public virtual Vector3 Position {
			get { return this.gameObject != null ? this.gameObject.transform.position : Vector3.zero; }
		}
		
		public ERenderStyle_Type RenderStyle
		{
			get { return this.renderStyle; }
			protected set { this.renderStyle = value; }
		}

		public virtual string SortingLayerName {
			get { return sortingLayerName; }
			set { sortingLayerName = value; }
		}

		public virtual Rect Bounds {
			get { return bounds; }
			set { bounds = value; }
		}
		
		public virtual bool SceneFlipY
		{
			get { return sceneFlipY; }
			set { sceneFlipY = value; }
		}
		
		public virtual bool SceneFlipX
		{
			get { return sceneFlipX; }
			set { sceneFlipX = value; }
		}

		public virtual bool IsHudElement {
			get { return isObjectHudElement; }
			set { isObjectHudElement = value; }
		}
		
		public virtual int SortingLayer {
			get { return sortingLayer; }
			set { sortingLayer = value; }
		}
		
		public virtual int LayerSortingOrder {
			get { return layerSortingOrder; }
			set { layerSortingOrder = value; }
		}

		public Camera GameSceneCamera {
			get { return sceneCamera; }
			protected set { sceneCamera = value; }
		}
		
		public bool IsTouchable {
			get { return isTouchable; }
			set { isTouchable = value; }
		}
		
		public bool IsVisible {
			get { return isVisible; }
			set { SetVisible(value); }
		}
		
		/// <summary>
		/// Bounds is local, so it is shifted to world space by Position and boundsOffset, then
		/// grown by boundsAdjustments on every side. For example, bounds (0,0,10,4) at position
		/// (5,5) with adjustments (1,2) gives xMin 4, xMax 16, yMin 3, yMax 11.
		/// </summary>
		public virtual Rect TouchArea
		{
			get {
				// The stored rect is overwritten from Bounds on every read, so the offsets below
				// never pile up across calls.
				touchArea = gtHelpers.RectCopy(touchArea, this.Bounds);
				touchArea.x += this.Position.x + boundsOffset.x;
				touchArea.y += this.Position.y + boundsOffset.y;
				// Moving xMin and xMax separately widens the rect by twice the adjustment while
				// keeping its centre; a negative adjustment shrinks it.
				touchArea.xMin -= boundsAdjustments.x;
				touchArea.xMax += boundsAdjustments.x;
				touchArea.yMin -= boundsAdjustments.y;
				touchArea.yMax += boundsAdjustments.y;
				return touchArea;
			}
		}
		
		/*		CONSTRUCTORS		*/
		
		/* Creates a scene object of type T (which must derive from gtSceneObject). 
		 * 
		 */
		public static T CreateSceneObject<T>(System.String name = "sceneObject", bool addToEventManager = true) where T : gtSceneObject{
			// Adding MeshRenderer here gives SetSortingLayer and SetSortingOrder a Renderer to
			// find.
			GameObject sceneObject = new GameObject( name, new System.Type[] { typeof(T), typeof(MeshRenderer) } );
			
			T objComp = sceneObject.GetComponent<T>();
			
			// The id has to be set before Init; it also makes the later Start call skip Init and
			// registration, since the id is no longer 0.
			gtSceneObject.GenerateUniqueID(objComp);
			
			objComp.Init();
			if ( addToEventManager ){
				pellaNo.Manager.gtEventManager.AddSceneObject( objComp );
			}
			
			return objComp;
		}
		
		public static gtSceneObject CreateEmptySceneObject() 
		{
			return gtSceneObject.CreateSceneObject<gtSceneObject>();
		}
		
		/* Instantiates and adds to gtEventManager so it receives callbacks.
		 */
		public static gtSceneObject Instantiate( GameObject gameObject, Vector3 position, Quaternion rotation )
		{
			// The prefab must carry a gtSceneObject on its root, because the GetComponent result
			// is used without a null check.
			gtSceneObject sceneObject = ((GameObject)GameObject.Instantiate( gameObject, position, rotation )).GetComponent<gtSceneObject>();
			
			GenerateUniqueID( sceneObject );
			
			sceneObject.Init();
			pellaNo.Manager.gtEventManager.AddSceneObject( sceneObject );
			
			return sceneObject;
		}

		/* Instantiates and adds to gtEventManager so it receives callbacks.
		 */
		public static gtSceneObject Instantiate( GameObject gameObject ) {
			gtSceneObject sceneObject = GameObject.Instantiate(gameObject).GetComponent<gtSceneObject>();
			
			GenerateUniqueID( sceneObject );
			
			sceneObject.Init();
			pellaNo.Manager.gtEventManager.AddSceneObject( sceneObject );
			
			return sceneObject;
		}
		
		/* Use only when assets aren't loaded through AssetBundles 
		 */
		public static gtSceneObject Instantiate( System.String path, System.Type type, bool addToEventManager ) {
            // Returns null when nothing is found at the path; type must be gtSceneObject or derive
            // from it for the cast below to work.
            UnityEngine.Object objTemplate = UnityEngine.Resources.Load( path, type );
            
            if ( objTemplate == null ) {
                return null;
            }
            
            gtSceneObject sceneObject = (gtSceneObject)GameObject.Instantiate( objTemplate );
			GenerateUniqueID( sceneObject );
			
			sceneObject.Init();
            if (addToEventManager) {
			    pellaNo.Manager.gtEventManager.AddSceneObject( sceneObject );
            }
            
            return sceneObject;
		}
		
		public static gtSceneObject Instantiate( System.String path, System.Type type ) {
			return gtSceneObject.Instantiate( path, type, true );
		}
		
        /// <summary>
        /// Walks the whole hierarchy depth first and sets every gtSceneObject met on the way, not
        /// just the root.
        /// </summary>
        public static void SetSortingLayerRecursive( GameObject go, System.String layer ) {
            gtSceneObject sceneObject = go.transform.GetComponent<gtSceneObject>();
            
            if ( sceneObject != null ) {
                sceneObject.SetSortingLayer( layer );
            }
            
            for ( int i = 0; i < go.transform.childCount; ++i ) {
                if ( go.transform.GetChild( i ) != null ) {
                    gtSceneObject.SetSortingLayerRecursive( go.transform.GetChild( i ).gameObject, layer );
                }
            }
        }
        
        /// <summary>
        /// Sets the GameObject layer used by cameras and physics. This is separate from the
        /// renderer sorting layer.
        /// </summary>
        public static void SetLayerRecursive( GameObject go, int layer ) {
        	go.layer = layer;
            for ( int i = 0; i < go.transform.childCount; ++i ) {
                gtSceneObject.SetLayerRecursive( go.transform.GetChild( i ).gameObject, layer );
            }
        }
        
        /*		PUBLIC		*/
        
        public virtual void SetY( float yPos ) {
            this.transform.localPosition = new Vector3(this.transform.localPosition.x, yPos, this.transform.localPosition.z);
        }
        
        public virtual void SetX( float xPos ) {
            this.transform.localPosition = new Vector3(xPos, this.transform.localPosition.y, this.transform.localPosition.z);
        }
        
        public virtual void SetScale( Vector2 scale ) {
            this.transform.localScale = (Vector3)scale;
        }
        
		/* Sets the clipping area of this Sprite, using normalized coordinates from the bottom left of the screen.
         * I.e. In portrait resolution of 320x480 using a normalizedScreenPos of (0.1f,0.1f) would be an offset
         * in the x and y axis of 32 and 48 pixels respectively. */
		public virtual void SetClipping( ECamera_Type cameraId, Vector2 normalizedPosition, Vector2 dimensions, int layer, int cameraDepth = 0 ) {
			this.SetClipping(cameraId, Vector2.zero, normalizedPosition, dimensions, layer, cameraDepth);
		}
		
		/* Sets the clipping area of this Sprite using the given camera.
         * Uses normalized coordinates from the bottom left hand corner (z = 0) in screen space.
         * I.e. In portrait resolution of 320x480 using a normalizedScreenPos of (0.1f,0.1f) would be an offset
         * in the x and y axis of 32 and 48 pixels respectively.
         */
		public virtual void SetClipping( ECamera_Type cameraId, Vector2 cameraOffset, Vector2 normalizedPosition, Vector2 dimensions, int layer, int cameraDepth = 0 ) {
		}
		
		public virtual void DisableClipping() {
			gtCameraManager.ResetCamera( sceneCamera );
			sceneCamera = null;
		}
		
		/* Attaches this object to the given marker transform and sets 
		 * parent of object transform to that of the marker.
		 * i.e. transform move / rotate / scale with marker */
		public virtual void AttachToMarker( Marker marker, bool useMarkerSortLayer = false, int sortOrderOffset = 0, bool useMarkerObjectLayer = false ) 
		{
			if ( useMarkerSortLayer ) {
				this.SetSortingLayer( marker.sortingLayer );
				this.SetSortingOrder( marker.sortOrder + sortOrderOffset );
				
				if ( useMarkerObjectLayer ) {
					gtSceneObject.SetLayerRecursive( this.gameObject, marker.gameObject.layer );
				}
			}
			
			if ( marker != null && marker.gameObject != null && marker.gameObject.transform != null ) {
				onMarker = marker;
				this.transform.SetParent( marker.gameObject.transform );
				// Scale is reset after reparenting so the object takes the marker's scale rather
				// than keeping its own.
				this.transform.localScale = Vector3.one;
			}
		}
		
		public virtual void AttachToParent( Transform parent, bool useParentSortLayer = false, int sortOrderOffset = 0, bool useParentObjectLayer = false ) 
		{
			// Sort and object layer are copied only when the parent has a Renderer. Without one,
			// only the reparenting happens.
			if ( useParentSortLayer && parent.GetComponent<Renderer>() ) {
				this.SetSortingLayer( parent.GetComponent<Renderer>().sortingLayerName );
				this.SetSortingOrder( parent.GetComponent<Renderer>().sortingOrder + sortOrderOffset );
				
				if ( useParentObjectLayer ) {
					gtSceneObject.SetLayerRecursive( this.gameObject, parent.gameObject.layer );
				}
			}
			
			this.transform.SetParent( parent );
			this.transform.localScale = Vector3.one;
		}
		
		/* Sets the parents of this object to null, i.e. no parent
		 */
		public virtual void DetachFromMarker() {
			this.transform.parent = null;
			onMarker = null;
		}
		
		/* Sets the sorting layer of this object's renderer by name
		 */
		public virtual void SetSortingLayer( System.String layerName ) {
			if ( meshRenderer ) {
				meshRenderer.sortingLayerName = layerName;
				// The ID is read back from the renderer after the name is set, keeping the two
				// fields matched to Unity's tag manager.
				sortingLayer = meshRenderer.sortingLayerID;
			} else if( this.GetComponent<Renderer>() ) {
				meshRenderer = this.GetComponent<Renderer>();
				meshRenderer.sortingLayerName = layerName;
				sortingLayer = meshRenderer.sortingLayerID;
			}
			
			sortingLayerName = layerName;
		}
		
		public virtual void SetSortingOrder( int sort )
		{
			if ( meshRenderer ) {
				meshRenderer.sortingOrder = sort;
			} else if( this.GetComponent<Renderer>() ) {
				meshRenderer = this.GetComponent<Renderer>();
				meshRenderer.sortingOrder = sort;
			}
			this.LayerSortingOrder = sort;
		}
		
		public virtual void ShowSprite( int spriteName ) {}
		
		public virtual void HideSprite( int spriteName ) {}

		public virtual string GetSpriteName( int index ) { return null; }

		public virtual int GetNumSpriteNames() { return 0; }
		
		public virtual gtSceneObject CheckLocalObjects( Vector3 touchPos ) { return null; }
		
		/// <summary>
		/// The clipping camera is reset before the base teardown runs.
		/// </summary>
		public override void SceneObjectDestroyed() {
            this.DisableClipping();
			base.SceneObjectDestroyed();
		}
		
		public void AddChild( gtSceneObject sceneObject ) {
			sceneObject.transform.parent = this.transform;
		}
		
		public void AddChild( GameObject gameObject ) {
			gameObject.transform.parent = this.transform;
		}
		
		public bool HasActiveTab() {
			return this.lastActiveTabIndex >= 0;
		}
		
		public void AdjustBounds( Vector2 bounds ) {
			boundsAdjustments = bounds;
		}
		
		public void AdjustBounds( float x, float y ) {
			boundsAdjustments.x = x;
			boundsAdjustments.y = y;
		}
		
		public void OffsetBounds( Vector2 offset ) {
			boundsOffset = offset;
		}
		
		public void OffsetBounds( float x, float y ) {
			boundsOffset.x = x;
			boundsOffset.y = y;
		}

		/* Enables and disables both the rendering and selectance
		 */
		public void SetVisible( bool enable ){
			this.isVisible = enable;
			
			if ( this.gameObject != null ){
				this.gameObject.SetActive( enable );
			}
		}
		
		public void SetDimensions( Vector2 dims ) {
			this.bounds = new Rect(0.0f,0.0f,dims.x,dims.y);
		}
		
		public gtSceneObject GetFirstChild() {
			if ( this.transform.childCount < 1 ) {
				return null;
			}
			return this.transform.transform.GetChild(0).GetComponent<gtSceneObject>();
		}
		
		public gtSceneObject GetChild( int index ) {
			if ( index >= this.transform.childCount || index < 0 ) {
				return null;
			}
			return this.transform.transform.GetChild(index).GetComponent<gtSceneObject>();
		}
		
		public int GetIndexOfChild( gtSceneObject obj ) {
			for ( int i = 0; i < transform.childCount; ++i ){
				if ( obj.gameObject == transform.transform.GetChild( i ).gameObject ) {
					return i;
				}
			}
			return -1;
		}
		
		/// <summary>
		/// Returns null for the last child, for a root object, or when the next sibling has no
		/// gtSceneObject.
		/// </summary>
		public gtSceneObject GetNextSibling() {
			if ( this.transform.parent == null ) {
				return null;
			}
			
			for ( int i = 0; i < this.transform.parent.childCount; ++i ) {
				if ( this.transform.parent.GetChild( i ).gameObject == this.gameObject ) {
					if ( i + 1 >= this.transform.parent.childCount ) {
						return null;
					}
					return this.transform.parent.GetChild( i + 1 ).gameObject.GetComponent<gtSceneObject>();
				}
			}
			return null;
		}
		
		/*		PRIVATE		*/
		
		public void Start() {
			// Only objects that did not come through a factory get an id here, so Init and
			// registration run exactly once per object.
			if ( GenerateUniqueID( this ) ) {
				Init();
				pellaNo.Manager.gtEventManager.AddSceneObject( this );
			}
			
			OnStart();
		}
		
        public void Update() {
			UpdateScene();
		}

        protected virtual void OnStart() {}
		
		protected virtual void Init() {}

		protected virtual void UpdateScene() {}

		protected virtual void DrawDebug() {
			if ( !IsVisible ) {
				return;
			}
			
			Rect temp = this.TouchArea;
			// An all-zero rect marks an object with no touch area, so no gizmo is drawn for it.
			if ( temp.xMin == 0 && temp.yMin == 0 && temp.xMax == 0 && temp.yMax == 0 ) {
			}
			else {
				Gizmos.color = gtSceneObject.kTouchAreaColour;
				gtHelpers.DrawDebugRectangle( temp );
			}
		}

		private static bool GenerateUniqueID( gtSceneObject obj ) {
			if ( obj.uniqueId == 0 ) {
				// The id is a hash of name, current milliseconds and the running count. Uniqueness
				// depends on the hash not colliding.
				obj.uniqueId = gtHelpers.Hash( string.Format("{0}_{1}_{2}", obj.gameObject.name, gtHelpers.MillisecondsSince1970(false), sceneObjectCount) );
				sceneObjectCount += 1;
				return true;
			}
			return false;
		}
	}
}
