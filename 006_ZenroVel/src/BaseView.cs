/*
 * Base for HUD views that tracks visibility and raises OnShow or OnHide when Show or Hide is
 * called. It also offers validation helpers. Subclasses implement Validate. CheckForNull and
 * CheckUnityEventListeners add messages to a ValidationViewInfo passed in and mark it invalid on
 * failure. LogStatus then walks the collected messages.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using System;
using pellaNo;

public abstract class BaseView : MonoBehaviour, IHudView
{
	public UnityEvent OnShow;
	public UnityEvent OnHide;

	public bool IsAbstractView;
	public bool InitializeEnabled;
	public bool NeverDisabled;

	protected BaseView()
	{

	}

	public bool IsVisible { get; private set; }

	public void Hide()
	{
		IsVisible = false;
		OnHide.Invoke();
	}

	public void Show()
	{
		IsVisible = true;
		OnShow.Invoke();
	}

	void Awake()
	{
		// Every view counts as visible from Awake onward, whether or not Show has been called.
		IsVisible = true;
	}

	public class ValidationViewInfo
	{
		public ValidationViewInfo()
		{
			// A new info starts valid. Invalidate is the only way to change it, and nothing sets
			// it back to valid.
			IsValid = true;
			messages = new List<ValidationMsg>();
		}

		public bool IsValid { get; private set; }
		private class ValidationMsg
		{
			public ValidationMsg( string msg, LogType logType )
			{
				Message = msg;
				LogType = logType;
			}

			public LogType LogType { get; private set; }
			public string Message { get; private set; }

			public void Log()
			{
				switch( LogType )
				{
					case LogType.Error:
					case LogType.Exception:
						break;

					case LogType.Assert:
					case LogType.Warning:
						break;

					default:
						break;
				}
			}
		}
		
		private List<ValidationMsg> messages = new List<ValidationMsg>();

		public void AddMessage( string msg, LogType type )
		{
			messages.Add( new ValidationMsg( msg, type ) );
		}

		public void Invalidate()
		{
			IsValid = false;
		}

		public void LogStatus( string header )
		{
			string color = IsValid ? "green" : "red";
			
			foreach( ValidationMsg msg in messages )
			{
				msg.Log();
			}
		}
	}

	public abstract ValidationViewInfo Validate();

	public void CheckForNull( object obj, string componentName, ValidationViewInfo valInfo, bool canBeNull = false )
	{
		// Example: obj is null and componentName is "Icon", so msg becomes "<b>Icon</b> is null".
		// With canBeNull false, isValid is false and an error is recorded. With canBeNull true,
		// nothing is recorded.
		string msg = obj == null ? "<b>" + componentName + "</b> is null" : string.Empty;
		bool isValid = msg.Length == 0 || canBeNull;

		if( isValid == false )
		{
			valInfo.AddMessage( msg, LogType.Error );
			valInfo.Invalidate();
		}
	}

	public void CheckUnityEventListeners( UnityEventBase eventObject, string eventName, ValidationViewInfo msg )
	{
		msg.AddMessage( "Checking Listeners For: <b>" + eventName + "</b>", LogType.Log );

		// GetPersistentEventCount counts only the listeners serialized in the inspector, not the
		// ones added at runtime with AddListener.
		int count = eventObject.GetPersistentEventCount();

		msg.AddMessage( "Listener Count:" + count, LogType.Log );

		for( int i = 0; i < count; i++ )
		{
			// A null persistent target means the listener's target object is missing, so the event
			// is reported as an error.
			var action = eventObject.GetPersistentTarget( i );

			if( action == null )
			{
				msg.AddMessage( "Listener " + i + " is null", LogType.Error );
				msg.Invalidate();
			}
		}
	}
}
