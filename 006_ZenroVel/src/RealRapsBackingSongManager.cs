/*
 * Finds backing song records from a hash of their filename. A lazily built dictionary maps each
 * hashed filename in the "real_raps" list back to the filename. That filename is then looked up as
 * a record through gtVariableTable.ListManager.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo;

public class RealRapsBackingSongManager : MonoBehaviour 
{
    public class RealRapBackingSong
    {
        public string filename;
        public string displayname;
        public string thumbnail;
        public string artist;
        public string free;
        public string featured;
    }

	private Dictionary<int, string> hashToFilenameDict;

    /// <summary>
    /// Returns null without a StarGameManager. Otherwise it returns the manager component on that
    /// object, adding one on first use.
    /// </summary>
    public static RealRapsBackingSongManager Instance
    {
        get
        {
            if (StarGameManager.Instance == null)
            {
                return null;
            }

            RealRapsBackingSongManager mgr = StarGameManager.Instance.gameObject.GetComponent<RealRapsBackingSongManager>();

            // make sure the object has a manager attached to it
            if (mgr == null)
            {
                mgr = StarGameManager.Instance.gameObject.AddComponent<RealRapsBackingSongManager>();
            }

            return mgr;
        }
    }
    
    public RealRapBackingSong GetBackingSongFromHash(int hash)
    {
		if (hashToFilenameDict == null) {
			InitDictionary ();
		}

		string filename;
		// An unknown hash returns null.
		if (!hashToFilenameDict.TryGetValue (hash, out filename))
			return null;

        return gtVariableTable.ListManager.GetRecord<RealRapBackingSong>("real_raps", "filename", filename);
    }

	private void InitDictionary()
	{
		// If the list is missing, this dictionary stays empty and is not rebuilt, so later lookups
		// return null. Add throws if two filenames produce the same hash.
		hashToFilenameDict = new Dictionary<int, string> (); 

		pellaNo.Manager.SList allSongs = gtVariableTable.ListManager.GetList(gtHelpers.Hash("real_raps:filename"));
		if (allSongs == null) {
			return;
		}

		foreach (string song in allSongs.items) {
			int hash = gtHelpers.Hash (song);
			hashToFilenameDict.Add (hash, song);
		}
	}
}
