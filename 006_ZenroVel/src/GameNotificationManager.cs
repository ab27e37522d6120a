/*
 * Queues game notifications, ranks them by TypePriority, and runs them one at a time from Update
 * once the scene, HUD and overlay state allow it. Notifications arrive through AddGameNotification
 * or the event handler and are sorted after each add, so lower priority values run first. Each
 * Update first removes the active notification once IsDone reports true. TryActivateNext then
 * picks the first queued notification that fits the scene type and is either Immediate or released
 * by the run flag. A countdown of Update calls spaces out activations, and PostLoad must run
 * before queue and overlay events are received.
 */
using UnityEngine;
using System.Collections.Generic;
using ZenroVel.Scripting.Actions;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Utilities;

public class GameNotificationManager : MonoBehaviour
{
	/// <summary>
	/// Only the first manager to wake claims this in Awake.
	/// </summary>
	public static GameNotificationManager Instance = null;
	public static bool Exists { get { return Instance != null; }}
	
	/// <summary>
	/// A type's index in this list is its priority, and lower values run first.
	/// </summary>
	[SerializeField]
	private List<GameNotificationType> TypePriority = new List<GameNotificationType>();

	/// <summary>
	/// The Allow flags decide which scene types may run a notification, and Execute starts it.
	/// IsDone is polled each Update while the notification is active, and it is removed once IsDone
	/// returns true.
	/// </summary>
	public interface IWaitingNotification
	{
		GameNotificationType NotificationType { get; }
		bool AllowInterior { get; }
		bool AllowExterior { get; }
		bool AllowCrib { get; }
		int Priority { get; set; }


		void Execute();

		bool IsDone();
	}

	/// <summary>
	/// By default IsDone returns true, so the notification is removed on the Update after it
	/// executes.
	/// </summary>
	public abstract class BasicNotification : IWaitingNotification
	{
		public GameNotificationType NotificationType { get; set; }
		public bool AllowInterior { get; set; }
		public bool AllowExterior { get; set; }
		public bool AllowCrib { get; set; }
		public int Priority { get; set; }


		public virtual void Execute() {}
		public virtual bool IsDone() { return true; }
	}

	/// <summary>
	/// Before Execute, IsDone is true only once the script has moved past its last action. Execute
	/// advances past the current action, re-queues the instance and drops the reference, so IsDone
	/// then reports true.
	/// </summary>
	public abstract class BlockingScriptNotification : BasicNotification
	{
		protected int m_scriptInstanceBlockID;
		protected ScriptManager.ScriptInstance m_scriptInstance;

		public BlockingScriptNotification(ScriptManager.ScriptInstance instance)
		{
			m_scriptInstance = instance;
			if (m_scriptInstance != null)
				m_scriptInstanceBlockID = m_scriptInstance.blockID;
		}
		public override void Execute ()
		{
			if (m_scriptInstance != null)
			{
				m_scriptInstance.pos++;
				ScriptManager.Instance.QueueScriptInstance(m_scriptInstance); // Resubbing the script instance is self blocking. We will will return there now.
				m_scriptInstance = null;
			}
		}
		public override bool IsDone()
		{
			if (m_scriptInstance != null)
				return m_scriptInstance.pos >= m_scriptInstance.actionList.Count;
			
			return true;
		}
	}

	private List<IWaitingNotification> m_notifications = new List<IWaitingNotification>();


	/// <summary>
	/// -1 turns off the auto-run countdown, leaving only Immediate notifications able to activate.
	/// </summary>
	public void Mute()
	{
		m_autoRunQueue = -1;
		m_runQueue = false;
		Log("MuteNotificationQueue");
	}
	/// <summary>
	/// Releases the queue now, and 0 cancels any pending auto-run countdown.
	/// </summary>
	public void RunNotificationQueue()
	{
		m_autoRunQueue = 0;
		m_runQueue = true;
		Log("RunNotificationQueue");
	}
	public void AddGameNotification(IWaitingNotification notification)
	{
		if (notification != null)
		{
			// Any priority set by the caller is overwritten from the type ranking.
			notification.Priority = GetPriority(notification.NotificationType);
			Log("Adding notification " + Time.frameCount + "\n" + notification.NotificationType + " " + notification.Priority);
			m_notifications.Add(notification);
			
			m_notifications.InsertionSort(CompareWithPriority);
		}
	}
	private static int CompareWithPriority(IWaitingNotification a, IWaitingNotification b)
	{
		return a.Priority.CompareTo(b.Priority);
	}
	private void OnAddGameNotification(gtEvent pEvent)
	{
		AddGameNotification(pEvent.UserData as IWaitingNotification);
	}
	private void OnRunNotificationQueue(gtEvent pEvent)
	{
		RunNotificationQueue();
	}
	private void OnMuteNotificationQueue(gtEvent pEvent)
	{
		Mute();
	}
	private int GetPriority(GameNotificationType type)
	{
		// IndexOf returns -1 for unlisted types, and clamping gives them priority 0, the same as
		// the first listed type.
		return Mathf.Max(0, TypePriority.IndexOf(type));
	}



	private bool m_runQueue = false;
	/// <summary>
	/// Seconds left until the queue is released automatically; zero or less means no countdown is
	/// running.
	/// </summary>
	private float m_autoRunQueue = -1;
	/// <summary>
	/// Update calls to skip before activation is tried again. It is set to 5 after a removal or an
	/// empty search, and Update decrements it whenever TryActivateNext returns false.
	/// </summary>
	private int m_allowNotificationWait = 0;
	private StarIsoScene m_scene;
	private IWaitingNotification m_activeNotification;
	
	/// <summary>
	/// Number of open overlay menus; nothing activates while it is above zero.
	/// </summary>
	private int OverlayCount = 0;
	
	/// <summary>
	/// Returns true only when a notification was chosen and executed in this call. A transition
	/// block, an open beat book, a missing scene, an unloaded HUD or an open overlay each return
	/// false first.
	/// </summary>
	private bool TryActivateNext()
	{
		if (blockingForTransition)
			return false;

		if (BeatBookManager.IsOpen)
			return false;

		UISceneManager m_UISceneManager = StarGameManager.Instance.gameObject.GetComponent<UISceneManager>();
		if (m_scene == null || (m_UISceneManager != null && !m_UISceneManager.HudLoaded))
			return false;
		
		if (OverlayCount > 0)
			return false;
		
		bool isInterior = m_scene.Type == StarIsoScene.LevelType.Interior;
		bool isExterior = m_scene.Type == StarIsoScene.LevelType.Exterior;
		bool isCrib     = m_scene.Type == StarIsoScene.LevelType.Crib;

		// The queue is searched only when nothing is active, something is waiting and the
		// countdown has reached zero.
		if (m_activeNotification == null && m_notifications.Count > 0 && m_allowNotificationWait <= 0)
		{			
			foreach (var notification in m_notifications)
			{
				// Without the run flag, only Immediate notifications are eligible.
				if (notification.NotificationType != GameNotificationType.Immediate && m_runQueue == false)
					continue;
				if (isInterior && notification.AllowInterior 
				 || isExterior && notification.AllowExterior
				 || isCrib     && notification.AllowCrib)
				{
					m_activeNotification = notification;
					break;
				}
			}
			
			if (m_activeNotification != null)
			{
				Log("Executing notification " + Time.frameCount);
				m_activeNotification.Execute();
				return true;
			}
			else
			{
				// Nothing was eligible, so the run flag is dropped: later non-Immediate items wait
				// for a new release, and the search backs off for five Updates.
				m_runQueue = false;
				m_allowNotificationWait = 5;
			}
		}
		return false;
	}
	private void RemoveActiveNotification()
	{
		if (m_activeNotification != null)
		{
			Log("Removing notification " + Time.frameCount);
			m_notifications.Remove(m_activeNotification);
			m_activeNotification = null;
			// The removal's own Update counts the 5 down to 4, so the next activation can happen
			// on the fifth Update after the removal.
			m_allowNotificationWait = 5;
		}
	}
	void Update()
	{
		if (m_autoRunQueue > 0)
		{
			m_autoRunQueue -= Time.deltaTime;
			if (m_autoRunQueue <= 0)
			{
				// The queue is released only if something other than an Immediate item is waiting;
				// with only Immediate items, the run flag stays false.
				if (m_notifications.Exists(item => item.NotificationType != GameNotificationType.Immediate))
					m_runQueue = true;
			}
		}

		if (m_activeNotification != null && m_activeNotification.IsDone())
			RemoveActiveNotification();

		// The auto-run timer and removal still tick without a scene, but activation and the wait
		// countdown need one.
		if (m_scene != null)
		{
			if (!TryActivateNext())
				m_allowNotificationWait = Mathf.Max(0, m_allowNotificationWait - 1);
		}
	}
	
	/// <summary>
	/// Returns early once a scene is recorded. When a scene is found, the transition block is
	/// cleared and a two-second countdown starts before non-Immediate notifications may run.
	/// </summary>
	void OnLevelWasLoaded(int id)
	{
		if (!Exists)
			return;
		
		if (m_scene != null)
			return;
		
		m_scene = FindObjectOfType<StarIsoScene>();

		if (m_scene != null)
		{
			blockingForTransition = false;
			m_runQueue = false;
			m_autoRunQueue = 2;
		}
	}

	/// <summary>
	/// The queue and overlay events are not received until this has been called.
	/// </summary>
	public void PostLoad()
	{
		gtGameManager.instance.EventHandler.AddCallback(EGameNotification_Type.RunQueue, 		OnRunNotificationQueue);
		gtGameManager.instance.EventHandler.AddCallback(EGameNotification_Type.MuteQueue, 		OnMuteNotificationQueue);
		
		gtGameManager.instance.EventHandler.AddCallback(EOverlayMenu.Opened, OnOverlayMenuStateChange, true);
		gtGameManager.instance.EventHandler.AddCallback(EOverlayMenu.Closed, OnOverlayMenuStateChange, false);
	}

	private void Awake ()
	{
		if (Instance == null)
			Instance = this;

	}

	private void OnDestroy ()
	{
		if (Instance == this)
			Instance = null;

		if (gtGameManager.instance != null)
		{
			gtGameManager.instance.EventHandler.RemoveCallbacks(EGameNotification_Type.RunQueue, OnRunNotificationQueue);
			gtGameManager.instance.EventHandler.RemoveCallbacks(EGameNotification_Type.MuteQueue, OnMuteNotificationQueue);
			
			gtGameManager.instance.EventHandler.RemoveCallbacks(EOverlayMenu.Opened, OnOverlayMenuStateChange);
			gtGameManager.instance.EventHandler.RemoveCallbacks(EOverlayMenu.Closed, OnOverlayMenuStateChange);
		}
	}
	
	private void OnOverlayMenuStateChange(gtEvent e)
	{
		// Reads a bool from UserData: true counts an opened menu, false a closed one.
		bool isOpened = (bool)e.UserData;

		OverlayCount += isOpened ? 1 : -1;
		
		// Clamping at zero keeps an unmatched Closed event from leaving the count negative.
		OverlayCount = (OverlayCount < 0)?(0):(OverlayCount);
	}
	
	private void Log(string msg)
	{
	}
	
	/// <summary>
	/// Static, so it outlives any one instance; in this file it is cleared only when a level load
	/// finds a scene.
	/// </summary>
	private static bool blockingForTransition = false;
	public static void BlockForTransition()
	{
		blockingForTransition = true;
	}
}
