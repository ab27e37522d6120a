/*
 * Plays sound effects grouped by trigger event. Each sfxTriggerEvent value gets its own
 * AudioSource under this object and a table of clips keyed by hashed names. Setup must run first:
 * it loads the sfx asset bundle, builds the groups and registers triggerDefs, and only then does
 * Exists report true. TriggerSFX raises events that reach PlaySoundEffect through the event
 * handler. The event type selects the group, and the int user data selects the clip, falling back
 * to the DEFAULT key. PlayEventSFX registers clips on demand and sends file names starting with
 * VO_ to the VO group.
 */
using UnityEngine;
using System.Collections;
using System;
using pellaNo.Collections;
using pellaNo;
using static gtHelpers;
using pellaNo.Objects;

public class StarSFXManager : MonoBehaviour
{
    [Serializable]
    public class SFXTriggerDef
    {
        public string sfxFileName;
        public sfxTriggerEvent triggerID;
        public string eventKey;
        public UnityEngine.Audio.AudioMixerGroup outputGroup;
    }

    /// <summary>
    /// Read once during setup; an entry's output mixer group is applied even when the entry names
    /// no file.
    /// </summary>
    public SFXTriggerDef[] triggerDefs;
	
    private gtEventHandler sfxEventHandler = new gtEventHandler();
    public gtEventHandler evtHandler
    {
        get
        {
            return sfxEventHandler;
        }
    }

    private AudioSource sfxSource;

    private static StarSFXManager sfx_instance;

    /// <summary>
    /// Stored in gtVariableTable as 1 or 0; group Play and Stop return without acting while it is
    /// 1.
    /// </summary>
    public static bool isMuted
	{
		get
		{
			return gtVariableTable.GetValue("is_muted")==1;
		}
		
		set
		{
			gtVariableTable.SetValue("is_muted",(value) ? 1 : 0);
		}
	}
	
	/// <summary>
	/// Needs the trigger groups built by setup. It mutes the sources only and leaves the isMuted
	/// flag unchanged.
	/// </summary>
	public void MuteAll(bool mute)
	{
		for(int i = 0; i < triggerGroups.Length; ++i)
		{
			if(triggerGroups[i].effectSource != null)
			{
                triggerGroups[i].effectSource.mute = mute;
			}
		}
	}
	
	public static void TriggerSFX(sfxTriggerEvent triggerType, string sfxKey = null)
	{
		if (Exists())
		{
			// Without a key the event carries no user data, which PlaySoundEffect treats as the
			// DEFAULT key.
			if (sfxKey==null)
			{
				Instance.evtHandler.RaiseEvent(triggerType);
			}
			else
			{
				Instance.evtHandler.Raise(new gtEvent(triggerType, gtHelpers.Hash(sfxKey)));
			}
		}
	}
	
	public static void StopSFX(sfxTriggerEvent triggerType, string sfxKey = null)
    {
        if (Exists())
        {
            if (sfxKey == null)
            {
                // Stopping bypasses the event handler and calls the manager directly; NO_HASH
                // tells StopSoundEffect to use DEFAULT.
                Instance.StopSoundEffect(new gtEvent(triggerType, NO_HASH));
            }
            else
            {
                Instance.StopSoundEffect(new gtEvent(triggerType, gtHelpers.Hash(sfxKey)));
            }
        }
    }

    public static void TriggerSFX(sfxTriggerEvent triggerType, int sfxKeyHash)
	{
		if (Exists())
		{
			Instance.evtHandler.Raise(new gtEvent(triggerType, sfxKeyHash));
		}
	}
	
	public static StarSFXManager Instance 
	{
		get { return sfx_instance; }
	}
	
	/// <summary>
	/// False until coSetup finishes, so triggers raised while assets are still loading are dropped.
	/// </summary>
	public static bool Exists()
	{
		if (Instance!=null)
			return Instance.isSetup;
		return false;
	}
	
	void Awake() 
	{
		// The first manager to wake keeps the static reference; any other one is destroyed along
		// with its game object.
		if (sfx_instance!=null)
		{
			// A second manager is destroyed so only one instance exists.
			if (sfx_instance != this)
			{
				DestroyImmediate(this.gameObject);
			}	
		}
		else
		{
			sfx_instance = this;
		}
	}
		
	void Start() 
	{
	}
	
	void Update() 
	{
	}
	
	
	/// <summary>
	///  - TRIGGER EVENTS - 
	/// </summary>
	
	public class SoundEffect 
	{	
        string sfxFilename;

        /// <summary>
        /// Holds only a file name; the clip is looked up each time clip is read.
        /// </summary>
        public SoundEffect (string fileName)
        {
            sfxFilename = fileName;
        }

		string sfxPath
		{
			get
			{
				return "SFX/";
			}
		}
		
		public string sfxFullPath
		{
            get
            {
                return sfxPath + sfxFilename;
            }
		}
		
		
		// Preload start
		public AudioClip clip
        {
		    get 
            {
			    AudioClip ret;
			    // Loads from the sfx asset bundle when it is loaded, otherwise from Resources
			    // under SFX/.
			    if (StarAssetBundleManager.Instance.IsAssetBundleLoaded("sfx"))
                {
                    string[] assets;
				    assets = StarAssetBundleManager.Instance.GetAllAssetNames("sfx");
				    ret = StarAssetBundleManager.Instance.LoadAssetFile<AudioClip>("sfx", sfxFilename);
			    }
			    else
                {
				    ret = Resources.Load(sfxFullPath) as AudioClip;
			    }
			
			    return ret;
            }
		}
	}
	
	
	/// <summary>
	/// Each group has one AudioSource, so playing a clip stops whatever that group was already
	/// playing.
	/// </summary>
	public class sfxTriggerGroup
	{
		//multiple triggers allowed, but often set to 1 per group.
		public AudioSource effectSource { get;set; }
        gtHashTable<SoundEffect> effectMap;

		public bool dimMusic;
		public bool dimNonDefault;
		
		public sfxTriggerGroup (AudioSource src) 
		{
			effectMap = new gtHashTable<SoundEffect>();
			effectSource = src;
		} 
	
		private bool loop;
		/// <summary>
		/// Setting Loop also sets the source's loop flag, and Play copies the flag onto the source
		/// again before each play.
		/// </summary>
		public bool Loop
		{
			get
			{
				return loop;
			}
			
			set
			{
				loop = value;
				effectSource.loop = value;
			}
		}
		
		
		// Add new sound effect to group
		public void Add (SoundEffect effect, string effectKey)
		{
			// A null or empty key maps to DEFAULT. A key already present keeps its first effect,
			// so later adds are ignored.
			if (effectKey == null || effectKey.Length == 0)
			{
				effectKey = defaultKey;
			}
			
			int hashedKey = gtHelpers.Hash(effectKey);
			if (effectMap.ContainsKey(hashedKey))
			{
				return;
			}
			effectMap.Add(hashedKey, effect);
		}

        // Add new sound effect to group with pre-hashed key.
        public void Add(SoundEffect effect, int effectHash)
        {
            if (effectMap.ContainsKey(effectHash))
            {
                return;
            }
            effectMap.Add(effectHash, effect);
        }

        // Remove sound effect from group.
        public void Remove (string effectKey)
		{
			int hashedKey = gtHelpers.Hash(effectKey);
			if (effectMap.ContainsKey(hashedKey))
			{
				effectMap.Remove(hashedKey);
			}
		}
		
		// Plays 
		public void Play(int keyHash, float volume = 1.0f)
		{
			if (StarSFXManager.isMuted) 
			{
				return;
			}

			// search for sound, fallback on default
			if (!effectMap.ContainsKey(keyHash))
			{
				keyHash = gtHelpers.Hash(defaultKey);
				if (!effectMap.ContainsKey(keyHash))
				{
					return;
				}								
			}
			
			if (effectSource.isPlaying)
			{
				effectSource.Stop();
			}
			
			// Music fades out for the clip's length when the group always dims music, or when
			// dimNonDefault is set and a non-default clip plays.
			if( dimMusic || ( dimNonDefault && keyHash != gtHelpers.Hash(defaultKey) ) )
			{
				StarGameManager.Instance.GetComponent<StarMusicManager>().FadeOutTemporarily( effectMap[keyHash].clip.length );
			}

			effectSource.clip 	= effectMap[keyHash].clip;
			effectSource.loop 	= loop;
			effectSource.volume = volume;
			
			effectSource.Play();
		}
        
        public void Stop(int keyHash)
        {
            if (StarSFXManager.isMuted)
            {
                return;
            }

            // search for sound, fallback on default
            if (!effectMap.ContainsKey(keyHash))
            {
                keyHash = gtHelpers.Hash(defaultKey);
                if (!effectMap.ContainsKey(keyHash))
                {
                    return;
                }
            }
            
            if (effectSource.isPlaying)
            {
                effectSource.Stop();
            }
        }
        
		public void Play (string effectKey = null)
		{
			// The string form resolves an empty or unregistered key to DEFAULT before hashing.
			if( effectKey == null || effectKey.Length == 0 || !effectMap.ContainsKey(gtHelpers.Hash(effectKey)))
			{
				effectKey = defaultKey;
			}
			
			Play(gtHelpers.Hash(effectKey));
		}
		
		public void Stop (string effectKey = null)
		{
			if (effectKey == null || effectKey.Length == 0 || !effectMap.ContainsKey(gtHelpers.Hash(effectKey)))
			{
				effectKey = defaultKey;
			}
			
			Stop(gtHelpers.Hash(effectKey));
		}
		
		public bool ContainsKey( int keyHash )
		{
			return effectMap.ContainsKey( keyHash );
		}
		
		public float GetSFXLength( int keyHash )
		{
			// Indexes the table directly, so callers check ContainsKey first.
			return effectMap[keyHash].clip.length;
		}
	}

    static readonly string defaultKey = "DEFAULT";
	/// <summary>
	/// When -1 appears in event data, the DEFAULT key is used.
	/// </summary>
	const int NO_HASH = -1;
	
    sfxTriggerGroup[] triggerGroups;

    public void PlaySoundEffect(object eventData)
    {
        if (eventData is gtEvent == false)
        {
            return;
        }
        if (eventData == null)
        {
            return;
        }
        if ((eventData as gtEvent).UserData != null && (eventData as gtEvent).UserData is int == false)
        {
            return;
        }

        gtEvent _eventData = eventData as gtEvent;
		
		// Convert event trigger type to int
		int iEventType = System.Convert.ToInt32(_eventData.Type);
		// Null user data becomes NO_HASH, which then becomes the DEFAULT hash.
		int iKeyHash = _eventData.UserData == null ? NO_HASH : (int)_eventData.UserData;
		if (iKeyHash == NO_HASH)
		{
			iKeyHash = gtHelpers.Hash(defaultKey);
		}
		
		// This shouldn't ever happen if the check in "Setup" works. Keep as sanity check for now!
		if (iEventType >= triggerGroups.Length || iEventType < 0)
		{
			return;
		}
		
		triggerGroups[iEventType].Play(iKeyHash);
    }

    public void StopSoundEffect(object eventData)
    {
        if (eventData is gtEvent == false)
        {
            return;
        }
        if (eventData == null)
        {
            return;
        }
        if ((eventData as gtEvent).UserData != null && (eventData as gtEvent).UserData is int == false)
        {
            return;
        }

        gtEvent _eventData = eventData as gtEvent;

        // Convert event trigger type to int
        int iEventType = System.Convert.ToInt32(_eventData.Type);
        int iKeyHash = _eventData.UserData == null ? NO_HASH : (int)_eventData.UserData;
        if (iKeyHash == NO_HASH)
        {
            iKeyHash = gtHelpers.Hash(defaultKey);
        }

        // This shouldn't ever happen if the check in "Setup" works. Keep as sanity check for now!
        if (iEventType >= triggerGroups.Length || iEventType < 0)
        {
            return;
        }

        triggerGroups[iEventType].Stop(iKeyHash);
    }
	
	bool isSetup = false;
	
	public void Setup()
	{		
		StartCoroutine(coSetup());
	}
	
	IEnumerator coSetup()
	{
		// Waits for the bundle, then builds the groups before registering defs, since registration
		// indexes into triggerGroups.
		yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("sfx", true));
		
		SetupTriggerGroups();
		RegisterTriggersFromTriggerDefs();
		
		isSetup = true;
	}
    
	void SetupTriggerGroups()
	{
		// Populate trigger groups
		triggerGroups = new sfxTriggerGroup[(int)sfxTriggerEvent.Count];
		for(int i = 0; i < triggerGroups.Length; ++i)
		{
            string sfxID = System.Enum.IsDefined(typeof(sfxTriggerEvent), i) ? ((sfxTriggerEvent)i).ToString() : i.ToString();

			// All the Game SFX sources are siblings under this game manager game object.
			GameObject src_gob = new GameObject("SFX_Source_"+sfxID);
			src_gob.transform.position = transform.position;
			src_gob.transform.parent = this.transform;
			AudioSource effectSource = src_gob.AddComponent<AudioSource>();
			
			effectSource.clip = null;
			effectSource.volume = 1.0f;
			effectSource.pitch = 1.0f;
			effectSource.loop = false;			
			
			triggerGroups[i] = new sfxTriggerGroup(effectSource);
		}

	}
	
	void RegisterTriggersFromTriggerDefs()
	{
        foreach(SFXTriggerDef triggerDef in triggerDefs)
        {
            // Defs whose id is at or past Count are skipped so the index stays inside the array.
            if((int)triggerDef.triggerID >= (int)sfxTriggerEvent.Count)
            {
                continue;
            }

            triggerGroups[(int)triggerDef.triggerID].effectSource.outputAudioMixerGroup = triggerDef.outputGroup;

            if(string.IsNullOrEmpty(triggerDef.sfxFileName))
            {
                continue;
            }

            if( !string.IsNullOrEmpty( triggerDef.eventKey ) )
            {
                RegisterSFXTrigger(triggerDef.triggerID, triggerDef.sfxFileName, triggerDef.eventKey);
            }
            else
            {
                RegisterSFXTriggerDefault(triggerDef.triggerID, triggerDef.sfxFileName);
            }
        }
	}
    
	// Register event trigger to play sound with default key
	public void RegisterSFXTriggerDefault(sfxTriggerEvent triggerType, string effectName)
	{			
		// Adds PlaySoundEffect as a callback for this event type and stores the clip under
		// DEFAULT.
		sfxEventHandler.AddCallback( triggerType, PlaySoundEffect, null, true );
		triggerGroups[(int)triggerType].Add(new SoundEffect(effectName), defaultKey);
	}
	
	// Register event trigger to PlaySoundEffect with specific key
    public void RegisterSFXTrigger(sfxTriggerEvent triggerType, string effectName, string eventKey)
	{			
		sfxEventHandler.AddCallback(triggerType, PlaySoundEffect, null, true);
		if ( eventKey == null || eventKey.Length == 0)
		{
			eventKey = defaultKey;
		}
		
		triggerGroups[(int)triggerType].Add(new SoundEffect(effectName), eventKey);
	}

    public void RegisterSFXTrigger(sfxTriggerEvent triggerType, string effectName, int hashedEventKey)
    {
        // A key already in the group adds neither a callback nor a clip.
        if (triggerGroups[(int)triggerType].ContainsKey(hashedEventKey)) { return; }

        sfxEventHandler.AddCallback(triggerType, PlaySoundEffect, null, true);

        triggerGroups[(int)triggerType].Add(new SoundEffect(effectName), hashedEventKey);
    }

	public void PlayEventSFX(string fileName, bool loop = false, float volume = 1.0f)
	{	
		int eventKey = gtHelpers.Hash(fileName);
		
		sfxTriggerEvent sfxType = sfxTriggerEvent.EventSFX;
		
		// File names starting with VO_ go to the VO group and all others to EventSFX;
		// GetEventSFXLength uses the same rule.
		if(fileName.StartsWith("VO_")){ sfxType = sfxTriggerEvent.VO;}
		
		// Set before playing because the group's Play copies Loop onto the source.
		triggerGroups[(int)sfxType].Loop = loop;
		if (triggerGroups[(int)sfxType].ContainsKey(eventKey))
		{
			triggerGroups[(int)sfxType].Play(eventKey, volume);
		}
		else
		{
			// An unseen file is registered with its name as the clip and its hashed name as the
			// key, then played.
			RegisterSFXTrigger(sfxType, fileName, eventKey);
			triggerGroups[(int)sfxType].Play(eventKey, volume);
		}	
    }
	
	public void StopEventSFX()
	{
		// Only clears looping, so the current clip finishes its pass instead of stopping at once.
		triggerGroups[(int)sfxTriggerEvent.EventSFX].Loop = false;
	}

	public float GetEventSFXLength(string fileName)
	{
		sfxTriggerEvent sfxType = sfxTriggerEvent.EventSFX;
            
		if(fileName.StartsWith("VO_")){ sfxType = sfxTriggerEvent.VO;}
		
		int eventKey = gtHelpers.Hash(fileName);
		if (triggerGroups[(int)sfxType].ContainsKey(eventKey))
		{
			return triggerGroups[(int)sfxType].GetSFXLength(eventKey);
		}
		
		// -1 means the clip has not yet been registered in its group.
		return -1.0f;
	}
}
