/*
 * Creates or updates an album on the server and, when that succeeds, hands the reply to
 * PublishAlbumsProcess to publish it. UpsertAlbum builds the album from the arguments plus the
 * local player's id, guild and base sales, then starts the REST call as a separate coroutine.
 * UpsertSuccessful is false from the start of each call until the success handler runs. A failure
 * leaves InProgress set until its dialog is dismissed.
 */
using System;
using System.Collections;
using AppProtos;
using PlayerSave;
using System.Collections.Generic;

using pellaNo.Objects;

using UnityEngine;

public class UpsertAlbumsProcess
{
    public static bool InProgress = false;

    public static IEnumerator UpsertAlbum(string songName, string genre, int bracketWeight, List<byte[]> content)
    {        
        InProgress = true;
		UpsertSuccessful = false;
        AppProtos.Album album= new AppProtos.Album();
        album.authorId = NetworkUserProxy.Instance.ZenmetorId;
        album.bracketWeight = bracketWeight;
        album.dateCreated = 1000L * gtHelpers.GetCurrentTimeSeconds();
        album.content.AddRange(content);
        album.songName = songName;
        album.genre = genre;

        album.guildName = NetworkUserProxy.Instance.GuildId;

        album.baseSales = (int)StarSongSales.GetPlayerBaseSales();

        RestUpsertAlbums requestUpsertAlbum = new RestUpsertAlbums(
            album,
            new RestUpsertAlbums.Success(SuccessUpsertAlbum),
            new RestUpsertAlbums.Failure(FailureUpsertAlbum));
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(requestUpsertAlbum));
		
		// The coroutine finishes at once; the reply arrives later through the handlers.
		yield break;
    }
    
    /// <summary>
    /// Vote thresholds win over friend count. For example, 300 votes with 100 friends gives 3, 150
    /// votes with 100 friends gives 2, and 150 votes with 5 friends gives 0.
    /// </summary>
    private static int CalculatePopularIndex(int friendCount, int highestAlbumVotes)
    {
        if (highestAlbumVotes > 1000)
            return 4;

        if (highestAlbumVotes > 200)
            return 3;

        if (friendCount > 50)
            return 2;

        if (friendCount > 10)
            return 1;

        return 0;
    }

	public static bool UpsertSuccessful = false;
    private static void SuccessUpsertAlbum(RestUpsertAlbums restUpsertAlbums)
    {
        // The upsert flag is cleared before publishing starts, and PublishAlbumsProcess then sets
        // its own InProgress.
        InProgress = false;
		UpsertSuccessful = true;

        PublishAlbumsProcess.PublishAlbum(restUpsertAlbums);
    }

    
    private static void FailureUpsertAlbum(Error error)
    {
		UpsertSuccessful = false;
        string errorString = string.Empty;

        if (error != null)
        {
            errorString = error.message.ToString();
        }

        if (gtStaticComponent<StarDialogManager>.Instance != null)
            gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Upsert Album Fail \n" + errorString, "Okay", DialogOkay, null, null, -1, -1);
    }

    private static void DialogOkay(System.Object empty)
    {
        InProgress = false;
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }
}
