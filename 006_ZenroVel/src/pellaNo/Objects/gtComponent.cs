using UnityEngine;
using pellaNo.Manager;

/// <summary>
/// A class that all components will extend.
/// </summary>
namespace pellaNo.Objects
{	
	public class gtComponent : gtBehaviour, IGtComponent	
	{

		/// <summary>
		/// Destroys this object and associated gameObject immediately
		/// </summary>
		public virtual void DestroyComponent()
		{
			GameObject.DestroyImmediate(this.gameObject);
		}

		/// <summary>
		/// Called immeadiately before the next scene is created
		/// </summary>
		/// <param name="sceneName">Scene name.</param>
		public virtual void OnPreSceneChange(string sceneName)
		{

		}
		
		/// <summary>
		/// Executes when the scene changes
		/// </summary>
		public virtual void OnSceneChange()
		{

		}

		public virtual void Awake ()
		{
			OnAwake();
		}
        
		protected virtual void OnAwake()
		{
			// For override.
		}

		public void Start()
		{
			OnStart();
		}
		
		protected virtual void OnStart()
		{
			// For override.
		}
	
		/// <summary>
		/// Update geometry tween system (including alpha), dependant on if indicated
		/// </summary>
		public void Update()
		{
			// OnUpdate is skipped while the game manager is loading or missing.
			if((gtGameManager.instance != null) && !gtGameManager.instance.IsLoading )
			{
		    	OnUpdate();
			}
		}
		
		protected virtual void OnUpdate()
		{
			// For override.
		}

		gtEventHandler IGtComponent.EventHandler
		{
			get
			{
				return this.EventHandler;
			}
		}
	}
}
