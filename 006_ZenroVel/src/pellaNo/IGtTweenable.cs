using System;

using UnityEngine;


namespace pellaNo
{
	/// <summary>
	/// Interface representing a generic, Tween-able, Unity object
	/// </summary>
	public interface IGtTweenable
	{
		/// <summary>
		/// This is the Unity object a tween acts on. The other members expose alpha, colour, local
		/// transform and dimensions. OnFadeTween receives the new alpha as it changes. The destroy
		/// listener pair lets a tween be told when the object goes away; each add should be matched
		/// with a remove using the same listener and callback.
		/// </summary>
		GameObject gameObject { get; }

		/// <summary>
		/// The alpha of the object
		/// </summary>
		float Alpha { get; set; }

		/// <summary>
		/// The colour of the object
		/// </summary>
		Color Colour { get; set; }

		/// <summary>
		/// The offset of the object from its parent
		/// </summary>
		Vector3 LocalPosition { get; set; }

		/// <summary>
		/// The scale of the object (1 is no change)
		/// </summary>
		Vector3 LocalScale { get; set; }

		/// <summary>
		/// The rotation of the object relative to its parent
		/// </summary>
		Vector3 LocalRotation { get; set; }

		/// <summary>
		/// The dimensions of the object
		/// </summary>
		Vector2 Dimensions { get; set; }

		/// <summary>
		/// Called when an object is in the process of being fades
		/// </summary>
		/// <param name="fadeAmount">
		/// A <see cref="System.Single"/> representing the new alpha of the object
		/// </param>
		void OnFadeTween(float fadeAmount);

		/// <summary>
		/// Takes the alpha for child objects and the tween progress as two separate values.
		/// </summary>
		void OnChildAlphaTween(float alpha, float progress);

		/// <summary>
		/// Removes the destroy listener.
		/// </summary>
		/// <param name='listener'>
		/// Object that was listening for the destroy event.
		/// </param>
		/// <param name='callback'>
		/// Callback function to be removed.
		/// </param>
		void RemoveDestroyListener(object listener, gtEventHandler.CallbackFunction callback);

		/// <summary>
        /// Adds the destroy listener.
        /// </summary>
        /// <param name='listener'> Object that should listen directly to the event being destroyed</param>
		/// <param name='callback'> function </param>
		void AddDestroyListener(object listener, gtEventHandler.CallbackFunction callback);
	}
}
