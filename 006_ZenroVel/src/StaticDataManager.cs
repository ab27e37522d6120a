/*
 * Creates one shared manager the first time Instance is read; later reads return that same object.
 * It keeps an asset base URL that callers set and read, and declares a string constant and a
 * two-value transition enum.
 */
using UnityEngine;


public class StaticDataManager
{
   public enum StateTransition
   {
      GO_LOAD,
      GO_ERROR,
   }

    public const string PLAYER_PREFS_STATIC_DATA_VERSION = "StaticDataVersion";

    private string _assetBaseUrl;

    public string AssetBaseUrl
    {
        get
        {
            return this._assetBaseUrl;
        }
        set
        {
            this._assetBaseUrl = value;
        }
    }

    private static StaticDataManager _instance;

    public static StaticDataManager Instance
    {
        get
        {
            if (StaticDataManager._instance == null)
            {
                StaticDataManager._instance = new StaticDataManager();

                GameObject obj = GameObject.Find("StaticDataManagerDriver");
            }

            return StaticDataManager._instance;
        
        }
    }
}
