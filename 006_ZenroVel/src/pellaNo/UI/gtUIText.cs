/*
 * Wraps a Unity UI Text and refreshes its font glyphs a few frames after setup, after enabling,
 * and after a scene load when it or its canvas survives the load. ResetText requests the current
 * text's characters in the font texture and tells the Text that the texture changed, so it
 * redraws.
 */
using System;
using System.Collections;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.UI;

namespace pellaNo.UI
{
	public class gtUIText : gtUIObject
	{
		public UnityEngine.UI.Text text
		{
			get
			{
				return uiText;
			}
		}
		private UnityEngine.UI.Text uiText;

		public override float Alpha
		{
			get
			{
				if( uiText )
				{
					return uiText.color.a;
				}
				return base.Alpha;
			}
			set
			{
				if( uiText )
				{
					Color tempColor = uiText.color;
					tempColor.a = value;
					uiText.color = tempColor;
				}
			}
		}

		public override Color Colour 
		{
			get
			{
				return uiText.color;
			}
			set
			{
				uiText.color = value;
			}
		}

		public static gtUIText CreateUIText()
		{
			return CreateUIText ("Text");
		}

		public static gtUIText CreateUIText(string name)
		{
			GameObject gameObj = new GameObject(name, typeof(RectTransform), typeof(CanvasRenderer), typeof(UnityEngine.UI.Text), typeof(gtUIText));
			gtUIText newText = gameObj.GetComponent<gtUIText>();
			newText.Init();
			newText.SetText("New Text");
			newText.Colour = Color.black;

			newText.AttachToHierarchy();
            
			return newText;
		}

		public void SetText(String str)
		{
			Safe.SetText( uiText, str );
		}

		public void ResetText( bool deleteFontCharacterInfo = false )
		{
			if( text )
			{
				if (deleteFontCharacterInfo)
				{
					// Drops the font's character info before the characters are requested again.
					text.font.characterInfo = null;
				}

				if (text.font != null)
				{
					text.font.RequestCharactersInTexture(text.text, text.fontSize, text.fontStyle);
					text.FontTextureChanged();
				}
			}
		}

		protected override void Init()
		{
			base.Init();
			uiText = GetComponent<UnityEngine.UI.Text>();
			

			// Coroutines cannot start on an inactive GameObject, so inactive text gets its refresh
			// from OnEnable instead.
			if( gameObject.activeInHierarchy )
			{
				StartCoroutine( ResetTextWithDelay( 10 ) );
			}
		}

		IEnumerator ResetTextWithDelay( int waitForFrames )
		{
			// Waits for that many end-of-frame points; with 10, the reset runs at the end of the
			// tenth frame after the call.
			while (waitForFrames > 0)
			{
				yield return new WaitForEndOfFrame();
				--waitForFrames;
			}
			ResetText();
		}

		void OnLevelWasLoaded( int level )
		{
			if( unityRectTransform )
			{
				// Unless keepOnSceneChange is set, the Text's canvas must carry a gtCanvas
				// component.
				if( keepOnSceneChange || text.canvas.GetComponent<gtCanvas>().keepOnSceneChange )
				{
					if( gameObject.activeInHierarchy )
					{
						StartCoroutine( ResetTextWithDelay( 10 ) );
					}
				}
			}
		}

		void OnEnable()
		{
			if( rectTransform && text )
			{
				StartCoroutine( ResetTextWithDelay( 1 ) );
			}
		}



	}
}
