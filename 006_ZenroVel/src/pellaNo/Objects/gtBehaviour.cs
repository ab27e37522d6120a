using UnityEngine;
using System;
using System.Reflection;

/// <summary>
/// A basic class that all objects and behaviours will extend.<br/>
/// Implements #IGtTweenable
///</summary>
namespace pellaNo.Objects
{
	public class gtBehaviour : MonoBehaviour, IGtTweenable
	{
		new public GameObject gameObject
		{
			get
			{
				// Unity's overloaded == is true for a destroyed object, so callers get null here
				// instead of an exception.
				return (this == null) ? null : base.gameObject;
			}	
		} 
		
		/// <value>
		/// Gets or sets the alpha.  By default, this will not exist (returns 1, throws exception on set).
		/// </value>
		public virtual float Alpha
		{
			get
			{
				return 1f;
			}
			set
			{
				// Subclasses that support alpha must override both accessors, because the base
				// getter reports 1 but the setter always throws.
				throw new gtException ("Object does not implement \"Alpha\"");
			}
		}

		/// <value>
		/// Sets the dimension of an object (if it has one)
		/// </value>
		public virtual Vector2 Dimensions 
		{
                get
                {
                    return Vector2.one;
                }
                set
                {
                    throw new gtException ("Object does not implement \"Dimension\"");
                }
		}
	    
		/// <value>
		/// Gets or sets the local scale.
		/// </value>
		public virtual Vector3 LocalScale
		{
			get
			{
				return transform.localScale; 
			}
			set
			{
				transform.localScale = value; 
			}
		}
		
		/// <value>
		/// Gets or sets a local colour.
		/// </value>
		public virtual Color Colour
		{
			get
			{
				return Color.white;
			}
			set
			{
				 throw new gtException ("Object does not implement \"Colour\"");
			}
		}
		
		private gtEventHandler eventHandler;

		///<value>
		/// gets the event handler not recommend for public use
		/// </value>
		public  gtEventHandler EventHandler 
		{
			get
			{
				// Created lazily, so listeners can be added before Awake runs.
				if ( eventHandler == null )
				{
					eventHandler = new gtEventHandler();
				}
				return eventHandler;
			}
			protected set
			{
				eventHandler = value;
			}
		}

		/// <value>
		/// Gets or sets the local position.
		/// </value>
		public virtual Vector3 LocalPosition
		{
			get
			{
				if( (this != null) && (transform != null) )
				{
					return transform.localPosition;
				} 
				else
				{
					return Vector3.zero;
				}
			} 
			set
			{
				if(transform != null)
				{
					//setup local position
					transform.localPosition = value; 
				}
			}
		}
		
		/// <value>
		/// Gets or sets the local rotation.
		/// </value>
		public virtual Vector3 LocalRotation 
		{
			get
			{
				if( (this != null) && (transform != null) )
				{
					return transform.localRotation.eulerAngles;
				}
				else
				{
					return Vector3.zero;
				}
			}
			set 
			{
				if(transform != null)
				{
					transform.localRotation = Quaternion.Euler(value);
				}
			}
		}

		/// <summary>
		/// Adds the callback.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="func">Func.</param>
		/// <param name="userData">User data.</param>
		public void AddCallback(Enum type, gtEventHandler.CallbackFunction func, object userData = null)
		{
			// The func overload passes true as the fourth argument and the MethodInfo overload
			// does not.
			EventHandler.AddCallback(type, func, userData, true);

		}
		
		/// <summary>
		/// Adds the callback.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="method">Method.</param>
		/// <param name="userData">User data.</param>
		public void AddCallback(Enum type, MethodInfo method, object userData)
		{
			EventHandler.AddCallback(type, method, userData);
		}
		
		/// <summary>
		/// Removes all callbacks.
		/// </summary>
		/// <param name="type">Type.</param>
		public void RemoveCallbacks(Enum type)
		{
			EventHandler.RemoveCallbacks(type);
		}
		
		/// <summary>
		/// Removes the callbacks of Func type.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="func">Func.</param>
		public void RemoveCallbacks(Enum type, gtEventHandler.CallbackFunction func)
		{
			EventHandler.RemoveCallbacks(type, func);
		}
		/// <summary>
		/// Raise the specified pEvent.
		/// </summary>
		/// <param name="pEvent">P event.</param>
		public void Raise(gtEvent pEvent)
		{
			EventHandler.Raise(pEvent);
		}
		
		/// <summary>
		/// Remove the destroy listener
		/// </summary>
		/// <param name="listener">Listener.</param>
		/// <param name="callback">Callback.</param>
		public virtual void RemoveDestroyListener(object listener, gtEventHandler.CallbackFunction callback)
		{
			RemoveCallbacks(EObjectEvent_Type.Destroyed,callback);
		}
		
		/// <summary>
		/// Add the destroy listener
		/// </summary>
		/// <param name="listener">Listener.</param>
		/// <param name="callback">Callback.</param>
		public virtual void AddDestroyListener(object listener, gtEventHandler.CallbackFunction callback)
		{
			AddCallback(EObjectEvent_Type.Destroyed, callback, null);
		}
		
		/// <summary>
		/// Scenes the object destroyed.
		/// </summary>
		public virtual void SceneObjectDestroyed()
		{
			// The event carries the gameObject property, which returns null once Unity considers
			// this object destroyed.
			gtEvent pEvent = new gtEvent( EObjectEvent_Type.Destroyed, gameObject, null );
			Raise(pEvent);
		}

		/// <summary>
		/// On the fade tween. Not recommended for public use
		/// </summary>
		/// <param name="fadeAmount">Fade amount.</param>
		public virtual void OnFadeTween( float fadeAmount)
		{


		}

		/// <summary>
		/// Distribute tween to all children of object, not recommended for public use
		/// </summary>
		/// <param name="alpha">Alpha.</param>
		/// <param name="progress">Progress.</param>
		public virtual void OnChildAlphaTween( float alpha, float progress)
		{

		}

		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		public void OnDestroy()
		{
			SceneObjectDestroyed();
		}


	}
}
