using System.Reflection;
using System;

/// <summary>
/// The base for all abstract classes in the system 
/// </summary>
namespace pellaNo.Objects
{
	public class gtObject : IGtEventHandler
	{
		public gtObject()
		{
			// Created eagerly, and the getter still recreates it if a subclass sets it to null.
			eventHandler = new gtEventHandler();
		}
		private gtEventHandler eventHandler;
		
		///<value>
		/// gets the event handler not recommend for public use
		/// </value>
		public gtEventHandler EventHandler
		{
			get
			{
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
		
		/// <summary>
		/// Adds the callback.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="func">Func.</param>
		/// <param name="userData">User data.</param>
		public void AddCallback(Enum type, gtEventHandler.CallbackFunction func, object userData)
		{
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
	}
}
