/*
 * Exposes Unity lifecycle callbacks as UnityEvents set in the inspector. Each callback invokes its
 * event only when its matching flag is enabled, and ExecuteEvent invokes OnExecute whenever it is
 * called. Flags and events are serialized, so this setup lives on the component in the scene or
 * prefab.
 */
using UnityEngine;
using UnityEngine.Events;

public class UnityEventsInvoker : MonoBehaviour 
{
    /// <summary>
    /// Every flag defaults to false, so nothing fires until it is switched on in the inspector.
    /// </summary>
    [SerializeField]
    private bool awake = false;
    [SerializeField]
    private bool start = false;
    [SerializeField]
    private bool update = false;
    [SerializeField]
    private bool lateUpdate = false;
    [SerializeField]
    private bool fixedUpdate = false;
    [SerializeField]
    private bool onEnabled = false;
    [SerializeField]
    private bool onDisabled = false;
    [SerializeField]
    private bool onDestroyed = false;

    [SerializeField]
    UnityEvent onAwake;
    [SerializeField]
    UnityEvent onStart;
    [SerializeField]
    UnityEvent onUpdate;
    [SerializeField]
    UnityEvent onLateUpdate;
    [SerializeField]
    UnityEvent onFixedUpdate;
    [SerializeField]
    UnityEvent onEnable;
    [SerializeField]
    UnityEvent onDisable;
    [SerializeField]
    UnityEvent onDestroy;

    /// <summary>
    /// OnExecute has no flag; it fires whenever ExecuteEvent is called, for example from a button.
    /// </summary>
    [SerializeField]
    UnityEvent OnExecute;

    private void Awake()
    {
        if (awake)
        {
            onAwake.Invoke();
        }
    }

    private void Start()
    {
        if (start)
        {
            onStart.Invoke();
        }
    }

    private void Update()
    {
        if (update)
        {
            onUpdate.Invoke();
        }
    }

    private void LateUpdate()
    {
        if (lateUpdate)
        {
            onLateUpdate.Invoke();
        }
    }

    /// <summary>
    /// FixedUpdate follows the physics step, so it can run zero or several times in one frame.
    /// </summary>
    private void FixedUpdate()
    {
        if (fixedUpdate)
        {
            onFixedUpdate.Invoke();
        }
    }

    /// <summary>
    /// On an active object, OnEnable runs right after Awake and before Start.
    /// </summary>
    private void OnEnable()
    {
        if (onEnabled)
        {
            onEnable.Invoke();
        }
    }

    private void OnDisable()
    {
        if (onDisabled)
        {
            onDisable.Invoke();
        }
    }

    private void OnDestroy()
    {
        if (onDestroyed)
        {
            onDestroy.Invoke();
        }
    }

    public void ExecuteEvent()
    {
        OnExecute.Invoke();
    }
}
