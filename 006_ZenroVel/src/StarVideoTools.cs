/*
 * Plays a full-screen video, either from a bundled "Videos/" path or from a URL. A URL video is
 * downloaded once into the persistent data folder and reused afterwards.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using pellaNo;

public class StarVideoTools : MonoBehaviour
{
    public static bool lastPlaySuccess = false;
    public static IEnumerator PlayVideo (string videoName, string url = "") {
        lastPlaySuccess = false;
        // lastPlaySuccess becomes true only on the URL path once the file exists. A failed
        // download or write leaves it false and plays nothing, and the bundled path never sets it.
        if (url != string.Empty) {
            string videoPath = StarGameManager.Instance.persistentDataPath + "/" + videoName;
            if (!File.Exists (videoPath)) {
                WWW www = new WWW (url);
                yield return www;
                if (www.error != null) {
                    www.Dispose ();
                    www = null;
                    yield break;
                }
                try {
                    File.WriteAllBytes (videoPath, www.bytes);
                } catch (Exception e) {
                    yield break;
                }
            }
            lastPlaySuccess = true;
            videoPath = "file://" + videoPath;
            playVideo (videoPath);
        } else {
            playVideo ("Videos/" + videoName);
        }
        yield break;
    }

    static IEnumerator downloadVideo (string videoName) {
        yield break;
    }

    static void playVideo (string videoName) {
        Handheld.PlayFullScreenMovie (videoName, Color.black, FullScreenMovieControlMode.Full);
    }
}
