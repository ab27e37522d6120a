using UnityEngine;
using pellaNo.Manager;
using System;

namespace pellaNo.Objects
{
	/// <summary>
	/// gtStaticComponent.  Static Instance version of gtComponent to be used as a "singleton"
	/// instance of gtComponent.  Component will automatically be available through the static 
	/// Instance member.
	/// </summary>
	/// <typeparam name="T">Type.</typeparam>
	public class gtStaticComponent< T > : gtComponent where T : gtStaticComponent< T >
	{
		public bool destroyExistingSingleton;

		public gtStaticComponent(): base()
		{
		}

		/// <summary>
		/// Gets the static instance of gtStaticComponent.
		/// </summary>
		/// <value>The instance.</value>
		public static T Instance
		{
			get
			{
				if (s_pInstance == null)
				{
				}
				return s_pInstance;
			}
		}

		/// <summary>
		/// Returns true if the singleton instance exists, false otherwise.
		/// </summary>
		/// <returns><c>true</c>, if the instance exists, <c>false</c> otherwise.</returns>
		public static bool Exists()
		{
			return ( s_pInstance != null );
		}
		
		/// <summary>
		/// Clears the singleton instance when the object is destroyed.
		/// </summary>
		public override void SceneObjectDestroyed()
		{
            // Clears the static slot only when the registered instance itself is destroyed.
            if (ReferenceEquals(s_pInstance, this))
            {
                s_pInstance = null;
            }
			base.SceneObjectDestroyed();
		}
		
		protected static T s_pInstance;
		
		static gtStaticComponent(){
		}
		
		public override void Awake ()
		{ 
			if(s_pInstance != null)
			{
				// Multiple instances of singleton are not allowed
				if(s_pInstance.gameObject != this.gameObject)
				{
					// This type always replaces the old instance. Only the old component is
					// destroyed, not its GameObject.
					if(this.destroyExistingSingleton || typeof(T).Name == "StarDialogManager" )
					{
						GameObject.DestroyImmediate( s_pInstance );
						s_pInstance = (T)this;
					}
					else
					{
						// The newcomer's GameObject is removed, but base.Awake still runs on it.
						GameObject.DestroyImmediate( this.gameObject );
					}
				}
				base.Awake();
				return;
			}
			
			s_pInstance = (T)this;
			
			base.Awake();
		}
	}
}
