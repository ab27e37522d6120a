/*
 * Base for the UI wrappers. Init caches the RectTransform, and Start runs Init only while that
 * cache is empty, then keeps the object across scene loads when keepOnSceneChange is set.
 */
using UnityEngine;

using pellaNo.Objects;

namespace pellaNo.UI
{
	public class gtUIObject : gtBehaviour
	{
		protected RectTransform unityRectTransform;

		public RectTransform rectTransform
		{
			get
			{
				return unityRectTransform;
			}
			set
			{
				unityRectTransform = value;
			}
		}

        [HideInInspector]
        public bool keepOnSceneChange;

		public override Vector2 Dimensions 
		{
			get
			{
				if( unityRectTransform )
				{
					return unityRectTransform.sizeDelta;
				}
				// An object without a RectTransform reports zero size.
				return Vector2.zero;
			}
			set
			{
				unityRectTransform.sizeDelta = value;
			}
		}

		public virtual void Start()
		{
			if( !unityRectTransform )
			{
				Init();
			}

            if (keepOnSceneChange)
            {
                DontDestroyOnLoad(this.gameObject);
            }
		}

		public void AttachToHierarchy()
		{
		}

		protected virtual void Init()
		{
			unityRectTransform = GetComponent<RectTransform>();
		}
	}
}
