/*
 * Sends the publish request for an album the server has just upserted. PublishAlbum takes the
 * first album from the upsert reply, records its id as the current song's album id, and starts a
 * REST coroutine on the game manager. InProgress is set true here and is cleared only when the
 * player dismisses the failure dialog; the success handler leaves it set.
 */
using System;
using AppProtos;
using pellaNo.Objects;

using UnityEngine;

public class PublishAlbumsProcess
{
    public static bool InProgress = false;

    public static void PublishAlbum(RestUpsertAlbums restUpsertAlbums)
    {
		// Nothing happens when the reply is missing or holds no albums, and InProgress is not
		// touched in that case.
		if (restUpsertAlbums != null &&
		    restUpsertAlbums.PayloadReply != null &&
		    restUpsertAlbums.PayloadReply.albums.Count > 0) {

			InProgress = true;

			// Only the first album is published, even if the reply holds several.
			AppProtos.Album albumSent = restUpsertAlbums.PayloadReply.albums[0];
			
			// Set song album ID on save since we changed it there
			StarPlayerInfo.Instance.SetCurrentSongAlbumId(albumSent.id);
			
			RestPublishAlbums restPublishAlbums = new RestPublishAlbums(
				albumSent,
				new RestPublishAlbums.Success(SuccessPublishAlbum),
				new RestPublishAlbums.Failure(FailurePublishAlbum));
			StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restPublishAlbums));
		}
	}


    static private void SuccessPublishAlbum(RestPublishAlbums restPublishAlbums)
	{
		
	}
    
    static private void FailurePublishAlbum(Error error)
    {
        string errorString = string.Empty;

        if (error != null)
        {
            errorString = error.message.ToString();
        }

        if (gtStaticComponent<StarDialogManager>.Instance != null)
            gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Publish Album Fail \n" + errorString, "Okay", DialogOkay, null, null, -1, -1);
    }

    private static void DialogOkay(System.Object empty)
	{
		InProgress = false;
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
}
