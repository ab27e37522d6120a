/*
 * Wraps a Unity UI Button so that its clicks become gtTouchEvent Up events. Init hooks the
 * Button's onClick to OnButtonTouchUp, which raises the event, and AddTouchUpListener registers
 * callbacks for it. The factory methods build the GameObject with its components, run Init, and
 * give each new button a 100 by 50 size.
 */
using UnityEngine;
using UnityEngine.UI;

using pellaNo.Objects;
using pellaNo.Manager;

namespace pellaNo.UI
{
	public class gtButton : gtImage
	{
		private UnityEngine.UI.Button unityButton;
	
		public UnityEngine.UI.Button button
		{
			get
			{
				return unityButton;
			}
		}

		public static gtButton CreateUIButton() 
		{
			return CreateUIButton("Button");
		}

		public static gtButton CreateLocalizeUIButton() 
		{
			return CreateLocalizeUIButton("Button");
		}

		/// <summary>
		/// Init sets the RectTransform here, so the later Start skips Init and the onClick listener
		/// is added only once.
		/// </summary>
		public static gtButton CreateUIButton(UnityEngine.Object obj) 
		{
			gtButton newButton = (gtButton) UnityEngine.Object.Instantiate (obj);
			newButton.Init ();
            return newButton;
		}

		public static gtButton CreateUIButton(string name) 
		{
			GameObject gameObj = new GameObject(name, typeof(RectTransform), typeof(CanvasRenderer), typeof(UnityEngine.UI.Image), typeof(UnityEngine.UI.Button), typeof(gtButton));
			gtButton newButton = gameObj.GetComponent<gtButton>();
			newButton.Init();

			newButton.rectTransform.sizeDelta = new UnityEngine.Vector2(100f, 50f);
			newButton.AttachToHierarchy();
            
			return newButton;
		}

		public static gtButton CreateLocalizeUIButton(string name)                                                                       
		{
			// Unlike CreateUIButton, this adds no Image component, so the inherited image is null
			// and the Alpha and Colour setters have no effect.
			GameObject gameObj = new GameObject(name, typeof(RectTransform), typeof(CanvasRenderer),  typeof(UnityEngine.UI.Button), typeof(gtButton));
			gtButton newButton = gameObj.GetComponent<gtButton>();
			newButton.Init();
			
			newButton.rectTransform.sizeDelta = new UnityEngine.Vector2(100f, 50f);
			newButton.AttachToHierarchy();
			
			return newButton;
		}

		public void AddTouchUpListener(gtEventHandler.CallbackFunction callback, object userData = null )
		{
			AddCallback(ETouchEvent_Type.Up, callback, userData);		
		}
		
		public void OnButtonTouchUp()
		{			
			// The event carries a zero position and this button's GameObject as its source.
			UnityEngine.Vector3 v = new UnityEngine.Vector3();
			v.Set(0,0,0);
			gtTouchEvent gtEvent = new gtTouchEvent(pellaNo.ETouchEvent_Type.Up, v, this.gameObject);
			Raise(gtEvent);
		}
	
		protected override void Init ()
		{
			base.Init ();
			
			unityButton = GetComponent<UnityEngine.UI.Button>();
			if( unityButton )
			{
				unityButton.onClick.AddListener(this.OnButtonTouchUp);
			}
		}
	}
}
