/*
 * After each scene fade-in completes in a scene containing a StarIsoScene, it waits three seconds
 * and fetches the player's albums. It then raises an expired SongLoopEnded event for each album
 * that has a final bracket rank other than -1, has no royalty-collected flag, and matches a
 * finished song. GenerateRoyaltyCheckData turns such event data into the popup's display data.
 * Initialize registers the fade callback, and OnDestroy removes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;

public class RoyaltyCheckController : BaseUiController
{
    /// <summary>
    /// Null until the first album response arrives; each response replaces the whole list.
    /// </summary>
    private List<AppProtos.Album> raps;

    private void OnDestroy()
    {
        gtGameManager.instance.EventHandler.RemoveCallbacks(ESceneTransition_Type.FadeInComplete, OnSceneFadeComplete);
    }

    public void Initialize()
    {
        gtGameManager.instance.EventHandler.AddCallback(ESceneTransition_Type.FadeInComplete, OnSceneFadeComplete);
    }

    private void CheckForExpiredRap()
    {
        for (int i = 0; i < raps.Count; i++)
        {
            AppProtos.Album rap = raps[i];

            // RoyaltyCheckPopupController sets this unhashed key to 1 when an expired check is
            // closed, so the album is not raised again.
            if (gtVariableTable.GetValue("royaltyCollected:" + rap.id) == 0 && rap.finalBracketRank != -1)
            {
                StarPlayerInfo.SongInfo song = StarPlayerInfo.Instance.m_SongInfo.FirstOrDefault(s => s.AlbumID == rap.id);
                if (song != null && song.IsFinished)
                {
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(ESong_Loop.SongLoopEnded, new RoyaltyCheckEventData(song, /* expired */true, rap.finalVoteCounter)));
                }
            }
        }
    }

    private void OnSceneFadeComplete(gtEvent pEvent)
    {
        StarIsoScene isoScene = FindObjectOfType<StarIsoScene>();
        if (isoScene != null) //We're in ISOScene
        {
            StartCoroutine(GetUserFeeds());
        }
    }

    IEnumerator GetUserFeeds()
    {
        yield return new WaitForSeconds(3);
        RestFindUserAlbums.Send(
            NetworkUserProxy.Instance.ZenmetorId,
            response =>
            {
                raps = response.albums;
                CheckForExpiredRap();
            },
            error =>
            {

            });
    }

    public static RoyaltyCheckPopupview.RoyaltyCheckData GenerateRoyaltyCheckData(RoyaltyCheckEventData songData)
    {
        int cashAmount = songData.GetCashReward();
        int signee = gtVariableTable.GetValue(gtHelpers.Hash("signee:" + songData.song.AlbumID));
        // An unset or zero signee value is shown as 1.
        if (signee == 0)
            signee = 1;

        StarPlayerInfo.SongInfo song = songData.song;
        // The hint string key depends on whether the song has any likes.
        string hint = gtScriptableObject<gtStringManager>.Instance.GetString(songData.likes <= 0 ? "royaltyHintNoLikes" : "royaltyHintSomeLikes");
        return new RoyaltyCheckPopupview.RoyaltyCheckData()
        {
            isPending = !songData.IsExpired,
            songName = song.SongName,
            playerName = StarPlayerInfo.Instance.m_CharacterFirstName,
            cash = cashAmount,
            totalSales = (int)song.TotalSales,
            timer = songData.expirationTime,
            telrotecHint = hint,
            rapID = songData.song.AlbumID,
            signee = signee,
            likes = Mathf.Max(songData.likes, 0)
        };
    }
}
