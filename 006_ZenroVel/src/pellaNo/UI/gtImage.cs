/*
 * Wraps a Unity UI Image. Init caches the Image component, and the Alpha and Colour properties
 * read and write its color, falling back to the base values when no Image is present.
 */
using UnityEngine;

using pellaNo.Objects;
using UnityEngine.UI;

namespace pellaNo.UI
{
	public class gtImage : gtUIObject
	{
		private Image unityImage;

		public UnityEngine.UI.Image image
		{
			get
			{
				return unityImage;
			}
		}

	
		public override float Alpha
		{
			get
			{
				if( unityImage )
				{
                    return unityImage.color.a;
				}
				return base.Alpha;
			}
			set
			{
	            if( unityImage )
	            {
	                // Color is a struct, so the alpha is changed on a copy and written back; the
	                // other channels keep their values.
	                Color tempColor = unityImage.color;
	                tempColor.a = value;
	                unityImage.color = tempColor;
	            }
			}
		}

		public override Color Colour 
		{
			get
			{
				if( unityImage )
				{
					return unityImage.color;
				}
				return base.Colour;
			}
			set
			{
				// Like Alpha, setting the colour without an Image does nothing.
				if( unityImage )
				{
					unityImage.color = value;
				}
			}
		}

		/// <summary>
		/// Starts a tween of this image (see gtTweener.AddTween).
		/// </summary>
		public gtTweenObject AddTween(double durationMS, gtTweener.EProgressStyle progressStyle = gtTweener.EProgressStyle.Linear, bool useFixedTime = false, bool rect = false)
		{
			// Throws through gtTweener when gtTweener.Create has not run yet.
			return gtTweener.AddTween(this, durationMS, progressStyle, useFixedTime, rect);
		}

		#region Static

        public static gtImage CreateUIImage()
		{
			return CreateUIImage ("Image");
		}

		public static gtImage CreateUIImage(string name)
		{
			// The RectTransform must be listed here, since a plain GameObject gets an ordinary
			// Transform.
			GameObject gameObj = new GameObject(name, typeof(RectTransform), typeof(CanvasRenderer), typeof(UnityEngine.UI.Image), typeof(gtImage));
			gtImage newImage = gameObj.GetComponent<gtImage>();
			newImage.Init();
			newImage.AttachToHierarchy();
            
			return newImage;
		}

		#endregion

		protected override void Init ()
		{
			base.Init ();
			// This stays null on objects without an Image, which every accessor above checks.
			unityImage = GetComponent<Image>();
		}
	}
}
