using System;

namespace pellaNo
{
namespace Objects
{
	/// <summary>
	/// This interface outlines the basic functions that a generic system could expect.
	/// For systems that need to be managed, and run (such as the SceneManager), they would
	/// expect to call Update, and the destroy function
	/// </summary>
	public interface IGtComponent
	{
		/// <summary>
		/// This is the handler events for this component go through. The calls follow a fixed
		/// order: OnPreSceneChange comes before leaving a scene and OnSceneChange after arriving.
		/// Once DestroyComponent runs, nothing on the object, this handler included, should be
		/// used.
		/// </summary>
		gtEventHandler EventHandler { get; }

		/// <summary>
		/// Called by the SceneManager to tell the Object to do any processing it needs
		/// </summary>
		void Update();

		/// <summary>
		/// Called by any creator of the object (System usually) to tell the object
		/// to remove all data, and pending functionality. At this point the object should
		/// be assumed to be destroyed, and no longer exist
		/// </summary>
		void DestroyComponent();

		/// <summary>
		/// Called when the indicated scene is about to be changed away from
		/// </summary>
		/// <param name="sceneName">
		/// A <see cref="System.String"/> representing the scene to be changed away from
		/// </param>
		void OnPreSceneChange(string sceneName);

		/// <summary>
		/// Called after an indicated scene has completed a change to
		/// </summary>
		void OnSceneChange();
	}
}
}
