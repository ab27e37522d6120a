using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Android back key. Each open popup or panel pushes its GameObject with the action that
/// closes it; a press runs the action of the topmost one that is still shown, and with nothing
/// open (or while a tutorial hint forces it) the exit prompt comes up. A dialog can also leave a
/// callback for the key through EditDialogCallBack.
/// </summary>
public partial class BackKeyManager
{
    private class Entry
    {
        public GameObject target;
        public Action onBack;
    }

    private static BackKeyManager instance;

    // Oldest first; the last entry is the one the key closes.
    private readonly List<Entry> stack = new List<Entry>();
    private Action dialogCallback;

    /// <summary>
    /// While set, the key does nothing (a loading screen is up).
    /// </summary>
    public bool IsLoadingScreenActive { get; set; }

    /// <summary>
    /// While set, the key always brings up the exit prompt, whatever is open.
    /// </summary>
    public bool ForceExitPrompt { get; set; }

    /// <summary>
    /// Set by the beatbook's back-key action so that its close handler can tell a back-key close
    /// from a tap on the close button.
    /// </summary>
    public bool BackKeyOnBeatBook { get; set; }

    public static bool Exists
    {
        get { return instance != null; }
    }

    /// <summary>
    /// The manager, made on first use if Init has not run yet.
    /// </summary>
    public static BackKeyManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new BackKeyManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Makes the manager, once; later calls keep the existing one and its stack.
    /// </summary>
    public static void Init()
    {
        if (instance == null)
        {
            instance = new BackKeyManager();
        }
    }

    /// <summary>
    /// Puts target on top with the action that closes it. A target already in the stack moves to
    /// the top and takes the new action. With no action the target only holds the key: a press
    /// while it is on top does nothing.
    /// </summary>
    public void AddToStack(GameObject target, Action onBack = null)
    {
        RemoveFromStack(target);
        Entry entry = new Entry();
        entry.target = target;
        entry.onBack = onBack;
        stack.Add(entry);
    }

    public void RemoveFromStack(GameObject target)
    {
        stack.RemoveAll(e => e.target == target);
    }

    /// <summary>
    /// Sets (or, with null, clears) the callback of the dialog being shown.
    /// </summary>
    public void EditDialogCallBack(Action callback)
    {
        dialogCallback = callback;
    }

    /// <summary>
    /// Runs the dialog callback once, if one is set, and clears it.
    /// </summary>
    public void InvokeDialogCallback()
    {
        Action callback = dialogCallback;
        dialogCallback = null;
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// The topmost entry whose GameObject is still shown; entries of destroyed or hidden objects
    /// are dropped on the way.
    /// </summary>
    private Entry TopShownEntry()
    {
        for (int i = stack.Count - 1; i >= 0; --i)
        {
            GameObject target = stack[i].target;
            if (target != null && target.activeInHierarchy)
            {
                return stack[i];
            }
            stack.RemoveAt(i);
        }
        return null;
    }
}
