using System.Collections;
using UnityEngine;

public class NewCribItemFlag : MonoBehaviour
{
    /// <summary>
    /// When set, this polls every frame from Start; otherwise it refreshes only on enable.
    /// </summary>
    public bool CheckOnUpdate = false;

    void Start()
    {
        if (CheckOnUpdate)
        {
            StartCoroutine(CheckForever());
        }
    }

    private void OnEnable()
    {
        Refresh();
    }

    private void Refresh()
    {
        // With no room manager the children keep their current state.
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
