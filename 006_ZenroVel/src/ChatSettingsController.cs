/*
 * Shows the usernames of blocked players in a chat settings scroll list and rebuilds that list
 * when a player is unblocked. On Awake a coroutine waits out any base-info lookup in progress,
 * requests info for the blocked IDs, waits for it, then turns each ID into a username row. Start
 * subscribes to the unblock event of the game manager's social utility, and OnDestroy removes that
 * listener.
 */
using AppProtos;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChatSettingsController : MonoBehaviour
{
    [SerializeField]
    GameObject btnSafeTextOn;
    [SerializeField]
    GameObject btnSafeTextOff;
    [SerializeField]
    GameObject btnPlayerNotificationOn;
    [SerializeField]
    GameObject btnPlayerNotificationOff;
    [SerializeField]
    StarScrollListUI blockedPlayersScrollList;

    StarSocialUtil starSocialUtil;

    void Awake()
    {
        StartCoroutine(GetBlockedUsersInfo());
    }

    /// <summary>
    /// Polls once per frame; the new lookup starts only after any running one finishes, and rows
    /// are built only after it completes.
    /// </summary>
    private IEnumerator GetBlockedUsersInfo()
    {
        while (StarFindUserBaseInfoProcess.InProgress)
        {
            yield return null;
        }

        StarFindUserBaseInfoProcess.FindUserBaseInfo(StarPlayerInfo.Instance.BlockedPlayers, null, null);

        while (StarFindUserBaseInfoProcess.InProgress)
        {
            yield return null;
        }

        List<ChatSettingsBlockPlayerScrollItem.Data> blockedPlayersData = new List<ChatSettingsBlockPlayerScrollItem.Data>();

        // Rows follow the order of BlockedPlayers, pairing each ID with its looked-up username.
        foreach (string zenmetorID in StarPlayerInfo.Instance.BlockedPlayers)
        {
            UserBaseInfo userBaseInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(zenmetorID);
            ChatSettingsBlockPlayerScrollItem.Data data = new ChatSettingsBlockPlayerScrollItem.Data(userBaseInfo.username, zenmetorID);
            blockedPlayersData.Add(data);
        }
        if (blockedPlayersScrollList != null)
        {
            blockedPlayersScrollList.SetData(blockedPlayersData.ToArray(), true);
        }
    }

    void Start()
    {
        // If the manager or its StarSocialUtil is missing, no listener is added, so unblocks won't
        // refresh the list.
        if (StarGameManager.Instance != null)
            starSocialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();

        if (starSocialUtil != null)
        {
            starSocialUtil.OnPlayerUnblocked.AddListener(OnPlayerUnblocked);
        }
    }

    void OnDestroy()
    {
        // Pairs with the AddListener in Start so the event no longer calls this destroyed
        // controller.
        if (starSocialUtil != null)
        {
            starSocialUtil.OnPlayerUnblocked.RemoveListener(OnPlayerUnblocked);
        }
    }

    void OnSafeTextOffClicked()
    {

    }

    void OnSafeTextOnClicked()
    {

    }

    void OnPlayerUnblocked()
    {
        // Rebuilds from the current BlockedPlayers without a new lookup, relying on info already
        // fetched by the coroutine.
        List<ChatSettingsBlockPlayerScrollItem.Data> blockedPlayersData = new List<ChatSettingsBlockPlayerScrollItem.Data>();

        foreach (string zenmetorID in StarPlayerInfo.Instance.BlockedPlayers)
        {
            UserBaseInfo userBaseInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(zenmetorID);
            ChatSettingsBlockPlayerScrollItem.Data data = new ChatSettingsBlockPlayerScrollItem.Data(userBaseInfo.username, zenmetorID);
            blockedPlayersData.Add(data);
        }
        if (blockedPlayersScrollList != null)
        {
            blockedPlayersScrollList.SetData(blockedPlayersData.ToArray(), true);
        }
    }
}
