/*
 * Turns all children on when the crib room manager reports new items and off otherwise. It
 * refreshes on enable and, with CheckOnUpdate, every frame through a coroutine.
 */
using System.Collections;
using UnityEngine;

public class NewCribItemFlag : MonoBehaviour
{
    /// <summary>
    /// When set, this polls every frame from Start and after each re-enable; otherwise it refreshes only on enable.
    /// </summary>
    public bool CheckOnUpdate = false;

    private bool started;
    private Coroutine checkRoutine;

    void Start()
    {
        // The first OnEnable runs before Start, so started keeps OnEnable from starting the loop
        // until Start has run.
        started = true;
        if (CheckOnUpdate)
        {
            checkRoutine = StartCoroutine(CheckForever());
        }
    }

    private void OnEnable()
    {
        Refresh();
        if (started && CheckOnUpdate)
        {
            // Disabling stops a component's coroutines; any earlier handle is stopped anyway
            // before a fresh loop starts.
            if (checkRoutine != null)
            {
                StopCoroutine(checkRoutine);
            }
            checkRoutine = StartCoroutine(CheckForever());
        }
    }

    private void Refresh()
    {
        // With no manager instance, the children keep their current state.
        if (StarCribRoomManager.Instance != null)
        {
            bool newItem = StarCribRoomManager.Instance.HasNewItems();
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(newItem);
            }
        }
    }

    private IEnumerator CheckForever()
    {
        while (true)
        {
            Refresh();
            yield return null;
        }
    }
}
