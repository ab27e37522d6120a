using System;
using System.Reflection;

namespace pellaNo
{
/// <summary>
/// Inherit from this interface to register/unregister for events and
/// raise them as required.
/// This interface is used by most of the Zenmetor Unity framework classes
/// to reduce code duplication and conform to the SDK paradigms.
/// </summary>
public interface IGtEventHandler
{
	
#region Event functions
	/// <summary>
	/// Event types are passed as Enum. Several event enums reuse the same integers, such as zero in
	/// EObjectEvent_Type, ESocialRequest_Type, EGameModeEvent and EFBEvent_Type. Reducing an event
	/// type to its number alone therefore loses which enum it came from. A callback can be removed
	/// one at a time with RemoveCallbacks(type, func), or all callbacks for a type can be dropped
	/// together with RemoveCallbacks(type).
	/// </summary>
	gtEventHandler EventHandler { get; }
	/// <summary>
	/// Add a memberFunction callback.
	/// </summary>
	/// <param name="type">
	/// A <see cref="Enum"/> representing the type of event to be listened for
	/// </param>
	/// <param name="func">
	/// A <see cref="gtEventHandler.CallbackFunction"/> representing the callbak function
	/// </param>
	/// <param name="userData">
	/// A <see cref="System.Object"/> any custom data to be passed to the callback function.
	/// Can be null.
	/// </param>
	void AddCallback(Enum type, gtEventHandler.CallbackFunction func, System.Object userData);

	/// <summary>
	/// Adds a static function callback
	/// </summary>
	/// <param name="type">
	/// A <see cref="Enum"/> representing the type of event to be listened for
	/// </param>
	/// <param name="method">
	/// A <see cref="MethodInfo"/>representing a derived instance (via GetType() for a specific class) of a static 
	/// function callback.
	/// </param>
	/// <param name="userData">
	/// A <see cref="System.Object"/> any custom data to be passed to the callback function.
	/// Can be null.
	/// </param>
	void AddCallback(Enum type, MethodInfo method, System.Object userData);

	/// <summary>
	/// Remove all callback functions for a specific event
	/// </summary>
	/// <param name="type">
	/// A <see cref="Enum"/> representing the type of event to be listened for
	/// </param>
	void RemoveCallbacks(Enum type);

	/// <summary>
	/// Remove a specific callback function for a specific event
	/// </summary>
	/// <param name="type">
	/// A <see cref="Enum"/> representing the type of event to be listened for
	/// </param>
	/// <param name="func">
	/// A <see cref="gtEventHandler.CallbackFunction"/> representing the callback function
	/// to be removed
	/// </param>
	void RemoveCallbacks(Enum type, gtEventHandler.CallbackFunction func);
	
	/// <summary>
	/// Raise an event to be passed to all registered callback functions for that event type
	/// </summary>
	/// <param name="pEvent">
	/// A <see cref="gtEvent"/> representing the event to be raised.
	/// </param>
	void Raise(gtEvent pEvent);
#endregion
}
}
