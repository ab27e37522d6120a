namespace pellaNo.Objects {
	/// <summary>
	/// T needs a public parameterless constructor, and Create builds it lazily. Init is not run by
	/// Create; it runs only in PostLoad.
	/// </summary>
	public class gtSingleton<T> : gtObject where T : gtSingleton<T>, new() {
		/// <summary>
		/// Return the single instance of this class.
		/// </summary>
		protected static T instance;

		public static T Instance {
			get {
				return instance;
			}
		}

		/// <summary>
		/// Create the public-facing instance of this class.
		/// </summary>
		public static void Create() {
			if ( gtSingleton<T>.Exists() ) {
				return;
			}

			// Calling Create again leaves the existing instance in place.
			instance = new T();
		}

		/// <summary>
		/// Delete the public-facing instance of this class.
		/// </summary>
		public static void Destroy() {
			if ( !gtSingleton<T>.Exists() ) {
				return;
			}
			instance.Cleanup();
			instance = null; // If we delete this before we allow it to do its cleanup silly things happen.
		}

		public static bool Exists() {
			return !( gtSingleton<T>.instance == null );
		}

		public static void PostLoad() {
			if ( !gtSingleton<T>.Exists() ) {
				return;
			}
			instance.Init();
		}

		public virtual void Update() {}

		protected virtual void Init() {}

		protected virtual void Cleanup() {}
	}
}
