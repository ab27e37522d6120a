using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace pellaNo.UI
{
	public class StarRaycaster : GraphicRaycaster
	{
		public int m_NewPriority;

		protected StarRaycaster()
		{
			m_NewPriority = 0;
		}
	}

	public class gtCanvas : gtUIObject
	{
		private Canvas unityCanvas;
        private static readonly Vector2 iPadResolution = new Vector2(1024, 768);

		public Canvas canvas
		{
			get
			{
				return unityCanvas;
			}
		}

		public RenderMode RenderMode
		{
			get
			{
				if( unityCanvas )
				{
					return unityCanvas.renderMode;
				}
				return RenderMode.ScreenSpaceOverlay;
			}
			set
			{
				if( unityCanvas )
				{
					unityCanvas.renderMode = value;
				}
			}
		}

		public string SortingLayerName
		{
			get
			{
				if( unityCanvas )
				{
					return unityCanvas.sortingLayerName;
				}
				return null;
			}
			set
			{
				if( unityCanvas )
				{
					unityCanvas.sortingLayerName = value;
				}
			}
		}

		public int SortingOrder
		{
			get
			{
				if( unityCanvas )
				{
					return unityCanvas.sortingOrder;
				}
				return 0;
			}
			set
			{
				if( unityCanvas )
				{
					unityCanvas.sortingOrder = value;
				}
			}
		}

		public static gtCanvas CreateUICanvas()
		{
			return CreateUICanvas( "Canvas", RenderMode.ScreenSpaceCamera );
		}

	    public static gtCanvas CreateScalableUICanvas()
	    {
	        return CreateScalableUICanvas("Canvas", RenderMode.ScreenSpaceOverlay);
	    }

	    public static gtCanvas CreateUICanvas( UnityEngine.Object obj )
		{
			gtCanvas newCanvas = (gtCanvas) UnityEngine.Object.Instantiate (obj);
			newCanvas.Init ();
			return newCanvas;
		}

		/// <summary>
		/// Creates the user interface canvas.
		/// </summary>
		/// <returns>The user interface canvas.</returns>
		/// <param name="name">Name of object.</param>
		public static gtCanvas CreateUICanvas( string name, RenderMode canvasRenderMode = RenderMode.ScreenSpaceCamera )
		{
			//Creates a GameObject called name that has the specified list of components.
			//Led to bug because rect transform does not get created, when the default
			//Gameobject constructor is used.

			GameObject gameObj = new GameObject(name, typeof(RectTransform),  typeof(Canvas), typeof(GraphicRaycaster), typeof(UnityEngine.UI.CanvasScaler), typeof(gtCanvas));
			gtCanvas newCanvas = gameObj.GetComponent<gtCanvas>();
			newCanvas.Init ();
			newCanvas.canvas.renderMode = canvasRenderMode;
			newCanvas.AttachToHierarchy();

			newCanvas.canvas.overrideSorting = true;
			newCanvas.canvas.sortingLayerName = "Hud";

			return newCanvas;
		}

	    public static gtCanvas CreateScalableUICanvas(string name, RenderMode canvasRenderMode = RenderMode.ScreenSpaceOverlay)
	    {
	        //Creates a GameObject called name that has the specified list of components.
            //Led to bug because rect transform does not get created, when the default
            //Gameobject constructor is used.

            GameObject gameObj = new GameObject(name, typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster), typeof(UnityEngine.UI.CanvasScaler), typeof(gtCanvas));
            gtCanvas newCanvas = gameObj.GetComponent<gtCanvas>();
	        newCanvas.Init();
	        //setup scaler
            var scaler = gameObj.GetComponent<UnityEngine.UI.CanvasScaler>();
	        // Scales the interface from a 1024x768 reference, weighting width and height equally
	        // (0.5). On a 2048x1536 screen both ratios are 2, so the UI draws at twice its size.
	        scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            scaler.referenceResolution = iPadResolution;
            scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
            scaler.matchWidthOrHeight = 0.5f;
            scaler.referencePixelsPerUnit = 100.0f;

	        newCanvas.canvas.renderMode = canvasRenderMode;
	        newCanvas.AttachToHierarchy();
	        return newCanvas;
	    }


		protected override void Init () 
		{
			base.Init ();
			unityCanvas = GetComponent<Canvas>();
          
            //hack to always make sure there is an event system on scene first canvas creation.
            if (FindObjectOfType<EventSystem>() == null)
            {
                var eventSystem = new GameObject("Event System", typeof(EventSystem), typeof(StandaloneInputModule), typeof(TouchInputModule));
            }
		}
	}
}
