/*
 * Keeps one shared asset instance per derived type T: Create loads it once through the helper and
 * runs OnCreate, Destroy runs OnDestroy and clears it, and Instance stays null between them.
 */
using UnityEngine;

namespace pellaNo.Objects {
	public class gtScriptableObject<T> : ScriptableObject where T : gtScriptableObject<T> { //http://en.wikipedia.org/wiki/Curiously_recurring_template_pattern
		protected static T instance;

		/// <summary>
		/// Return the single instance of this class.
		/// </summary>
		public static T Instance {
			get { return instance; }
		}
		
		public static bool Exists() {
			return instance != null;
		}

		/// <summary>
		/// The throwaway instance supplies GetAssetName and the fallback; what gets stored may be a
		/// loaded asset instead.
		/// </summary>
		public static T Create() {
			if ( instance == null ) {
				T obj = ScriptableObject.CreateInstance<T>();
				string assetName = obj.GetAssetName();
				instance = gtScriptableObjectHelper.LoadScriptableObject<T>( assetName, obj, true );
				instance.OnCreate();
			}
			return instance;
		}

		public static void Destroy() {
			if ( instance == null ) {
				return;
			}
			instance.OnDestroy();
			instance = null;
		}

		public virtual void OnEnable() {}

		public virtual void OnDestroy() {}
		
		protected virtual void OnCreate() {}

		protected virtual string GetAssetName() {
			return typeof(T).Name;
		}
		
		private void OnDisable() {
			this.OnDestroy();
		}
	}
}
