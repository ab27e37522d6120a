/*
 * Plays one looping background track per scene. Start builds a child AudioSource and subscribes to
 * the scene-transition events: before a fade-out FadeOutTrack may fade the music down, and on the
 * scene change PlayLocationBGM picks a title for the scene being left and the one being entered,
 * then either fades the same music back in or loads and plays a new track. GetTrackTitleFromScene
 * picks the title, first from project data, then from the location's list of options. A random
 * choice from that list is kept in savedBGM per scene and project until the project completes.
 * Volume changes all pass through musicVolume, so the mute flag always applies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Audio;
using pellaNo.Manager;
using pellaNo;
using pellaNo.Objects;
using pellaNo.GameSystems;

public class StarMusicManager : MonoBehaviour {
	
	private bool m_muted;
	private int isMutedHash;
	
	AudioSource source;
	
	/// <summary>
	/// Wraps one clip with its name. Two wrappers count as equal when their names match, so a clip
	/// loaded twice is seen as the same track.
	/// </summary>
	public class MusicTrack
	{
		AudioClip trackSource;
		string trackName;
		
		public MusicTrack(string name) {
			trackName 	= name;
			// Loads the clip from the Resources folder under Music/, so the name "theme" reads
			// Music/theme.
			trackSource = Resources.Load(audioPath + name) as AudioClip;
			if( trackSource == null ) {
			}
		}
		
		public MusicTrack(AudioClip loadedClip) {
			trackName 	= loadedClip.name;
			trackSource = loadedClip;
		}
			
		public string 		name 		{ get { return trackName; } }
		public AudioClip 	track 		{ get { return trackSource; } }
		/// <summary>
		/// Uses Unity's implicit bool conversion of the clip, which is false when it is null or
		/// destroyed.
		/// </summary>
		public bool			is_loaded 	{ get { return trackSource; } }
		
		public override bool Equals(object obj)
		{
			return this == (MusicTrack)obj;
		}
				
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}	
		
		string audioPath 	{ get { return "Music/"; } }
		
		public static bool operator ==(MusicTrack lhs, MusicTrack rhs)
	    {
	        // If both are null, or both are same instance, return true.
	        if (System.Object.ReferenceEquals(lhs, null))
	        {
	            return System.Object.ReferenceEquals(rhs, null);
	        }
	
	        // Return true if the fields match:
	        if (System.Object.ReferenceEquals(rhs, null))
	        {
	            return false;
	        }
	
	        return lhs.trackName == rhs.trackName;
	    }
	    
	    public static bool operator !=(MusicTrack lhs, MusicTrack rhs) {
			return !(lhs == rhs);	    	
	    }
	}
	
	MusicTrack 	currentTrack;
	
	/// <summary>
	/// Maps a genre name to a file name under GenreTracks/; getGenreTrackPath reads it.
	/// </summary>
	Dictionary<string, string> genreMapping = new Dictionary<string, string>();	
	
	float music_volume = 1.0f;
	
	public AudioMixerGroup outputGroup;
	
	private readonly string storeSceneName = "store";
	
	/// <summary>
	/// Keys are the scene name followed by the project's nameHash as text, so scene "studio" with
	/// hash 42 gives "studio42".
	/// </summary>
	public Dictionary<string, string> savedBGM = new Dictionary<string, string>();
	
	public bool useAssetBundle = false;
	
	/// <summary>
	/// prevScene and currScene are moved along by PlayLocationBGM(string) on each scene change.
	/// Both start empty, so the first change has no earlier scene.
	/// </summary>
	private string prevScene = string.Empty;
	private string currScene = string.Empty;
	
	public bool muted {
		get {
			// The flag is kept in the shared variable table, not in a field, and the stored value
			// 1 means muted.
			return 1 == gtVariableTable.GetValue(isMutedHash);
		}		
		
		set
		{ 
			gtVariableTable.SetValue(isMutedHash, (true==value)?(1):(0)); 
			// Setting the volume to itself runs the setter again, so the source drops to 0 or
			// returns to the kept level.
			musicVolume = musicVolume;	// this will refresh the source para as needed
		}
	}
	
	
	void Awake()
	{
		isMutedHash						= gtHelpers.Hash("is_muted");
	}
	/// <summary>
	/// musicVolume and the fade methods use source, so they must not be called before Start has
	/// run.
	/// </summary>
	void Start () {
		GameObject bgmPiece = new GameObject("BGM_Source");
		bgmPiece.transform.position = this.transform.position;
		bgmPiece.transform.parent = this.transform;
		source = bgmPiece.AddComponent<AudioSource>();
		source.clip = null;
		source.pitch = 1.0f;
		source.loop = true;
		source.outputAudioMixerGroup = outputGroup;
	
		if( StarGameManager.Instance != null && StarGameManager.Instance.EventHandler != null ) {
			StarGameManager.Instance.EventHandler.AddCallback(pellaNo.ESceneTransition_Type.PreFadeOut, FadeOutTrack);
			
			StarGameManager.Instance.EventHandler.AddCallback(pellaNo.ESceneTransition_Type.PreSceneChange, PlayLocationBGM);
		}
	
	}
	
	void Update() {
		
	}
	
	public float musicVolume
	{
		get { return music_volume; }
		set
		{
			music_volume = value; 
			// Only the source is silenced. music_volume keeps its level, so unmuting brings back
			// the same volume.
			source.volume = muted ? 0:music_volume;
		}
	}
	
	public bool isPaused {
		// A stopped source, or one with no clip, also reads as paused.
		get { return !source.isPlaying; }
		set {
			if(value) {
				source.Pause();	
			}
			else {
				source.UnPause();	
			}
		}
	}
	
	
	public void SetTrack(MusicTrack newTrack) { 
		// A track with the same name is ignored, so going back to a scene with the same title does
		// not restart the song.
		if( newTrack == null || currentTrack == newTrack || (currentTrack != null && currentTrack.name == newTrack.name)) return;	// already playing this track 
		if(source.isActiveAndEnabled) source.Stop();
		
		// Stops any fade still running, so it cannot keep changing the new clip's volume.
		StopAllCoroutines();
		
		currentTrack 	= newTrack;
		source.clip 	= newTrack.track;
		source.loop		= true;
		source.Play();
		// Frees the previous clip once nothing refers to it any more.
		Resources.UnloadUnusedAssets();
	}
	
	
	private pellaNo.GameSystems.ProjectInstance GetProjectInstanceFromSceneName(string sceneName, int projID) {
		// ID 0 means the current active project is used, but only if one of its working-stage
		// scenes has this name. Any other ID picks the project whose nameHash matches, whatever
		// the scene is.
		if( projID == 0 ) {
			if (pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.CurrActiveProject != null) {
				for (int i = 0; i < pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.CurrActiveProject.projectDef.workingStage.scenes.Count; ++i) {
					if (sceneName == pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.CurrActiveProject.projectDef.workingStage.scenes[i].name) {
						return pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.CurrActiveProject;
					}
				}
			}
			else {
				return null;
			}
		}
		else {
			foreach (pellaNo.GameSystems.ProjectInstance projInstance in pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.ProjectInstanceList) {
			 	if (projInstance.projectDef.nameHash == projID) {
					return projInstance;
				}
			}
		}
		return null;
	}
	
	private bool hasSavedTrack(string sceneName) {
		return this.savedBGM.ContainsKey(sceneName);
	}
	
	public void Init() {
		
		// do not initialize early, listmanager won't be created yet
		if(pellaNo.gtVariableTable.ListManager == null || genreMapping.Count>0) return;
		if(!gtVariableTable.ValueExists(isMutedHash))
		{
			gtVariableTable.SetValue(isMutedHash, 0);
		}
		
		if(source != null) {
			musicVolume = music_volume;
		}
		
		if( pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance != null ) {
			pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.EventHandler.AddCallback(pellaNo.EProjectComplete_Type.ProjectComplete, ClearSavedBGM);
		}
		
		
	}
	
	string getGenreTrackPath(string genreName)
	{
		
		if(!genreMapping.ContainsKey(genreName))
		{
		}
		
		return "GenreTracks/" + genreMapping[genreName];
	}
	
	public void FadeOutMusic()
	{
		StopAllCoroutines();
		StartCoroutine(FadeToVol(0));		
	}
	
	public void FadeInMusic()
	{
		StopAllCoroutines();
		StartCoroutine(FadeToVol(1));
	}
	
	public void FadeOutTemporarily(float seconds)
	{
		StopAllCoroutines();
		StartCoroutine(FadeOutForTime(seconds));
	}
	
	public void FadeToVolume(float newVol, float seconds)
	{
		StopAllCoroutines();
		StartCoroutine(FadeToVolOverTime(newVol, seconds));
	}
	
	public void PlayLocationBGM(gtEvent sceneChangedEvt) {
		if( sceneChangedEvt == null || sceneChangedEvt.UserData == null || !(sceneChangedEvt.UserData is string) ) {
			return;	
		}
		PlayLocationBGM(sceneChangedEvt.UserData as string);	
	}
	
	public void FadeOutTrack(gtEvent sceneChangeEvent) {
		// Fades down only when the next scene needs a different title, so the same music keeps
		// playing across the change. Transitions to or from the store scene are skipped.
		if( currentTrack == null || currScene == storeSceneName) {
			return;
		}
		string userDataString = sceneChangeEvent.UserData as string;
		if( userDataString==storeSceneName || userDataString==currScene) {
			return;	
		}
		string trackName = GetTrackTitleFromScene( sceneChangeEvent.UserData as string, true);
		if(trackName!=null && currentTrack!=null && currentTrack.name != trackName) {
			StartCoroutine(this.FadeToVol(0f));	
		}
	}
	
	public void ClearSavedBGM(gtEvent projectCompleteEvt) {
		if( projectCompleteEvt == null || projectCompleteEvt.UserData == null || !(projectCompleteEvt.UserData is pellaNo.GameSystems.ProjectInstance) ) {
			return;	
		}
		pellaNo.GameSystems.ProjectInstance projInstance = projectCompleteEvt.UserData as pellaNo.GameSystems.ProjectInstance;
		int projNameHash = projInstance.projectDef.nameHash;
		foreach(pellaNo.GameSystems.SProjectStageScene scene in projInstance.projectDef.workingStage.scenes) {
			// Uses the same scene-plus-hash key format as GetTrackTitleFromScene, so a finished
			// project's scenes get a new random pick next time.
			if( savedBGM.ContainsKey(scene.name+projNameHash) ) {
				savedBGM.Remove(scene.name+projNameHash);
			}
		}
	}
	
	private string GetTrackTitleFromScene(string sceneName, bool preSceneChange) {
		// The order of choice is: audition music during the audition stage, then the project's
		// working music, then in the colab stage a genre track for the current song on the listed
		// platforms, then a saved pick, then a random entry from the location's list. An empty
		// string means no music.
		int projID = pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.GetNextProjectID();
		pellaNo.GameSystems.ProjectInstance currProjInstance = GetProjectInstanceFromSceneName(sceneName, projID);

		if (currProjInstance != null) {
			if ((int)pellaNo.EProjecStageStep_Type.audition == currProjInstance.basicData.stage && currProjInstance.projectDef.auditionMusic != null) {
				return currProjInstance.projectDef.auditionMusic;
			}

			string sceneAndProjID = sceneName + currProjInstance.projectDef.nameHash;
			int colabStage = (int)pellaNo.EProjecStageStep_Type.colab;

			if (currProjInstance.projectDef.workingMusic != null) {
				return currProjInstance.projectDef.workingMusic;
			}

			if (currProjInstance.basicData.stage == colabStage) 
			{
				if ((currProjInstance.projectDef.platform == "recording" || 
					 currProjInstance.projectDef.platform == "performance" || 
					 currProjInstance.projectDef.platform == "project_musicvideo" ||
					currProjInstance.projectDef.platform == "project_music_rehearsal") && 
					StarPlayerInfo.Instance != null && 
					StarPlayerInfo.Instance.GetCurrentSong() != null) 
				{
					return getGenreTrackPath(StarPlayerInfo.Instance.GetCurrentSong().SongDescription2);
				}
			}
			
			if( hasSavedTrack(sceneAndProjID) ) {
				return savedBGM[sceneAndProjID];	
			}
		}

				
		
		// Select the appropriate BGM here, based off of the scene we're leaving/going to
		string[] newMusicTrackTitles = null;
		pellaNo.GameSystems.LocationData loadedLevelData = pellaNo.gtGameScenes.GetLocationDataFromSceneName(sceneName);	
		if( loadedLevelData != null ) {
			string trackTitles = loadedLevelData.backgroundMusic;
			// A list such as "a;b;c" gives three entries, and Range with int bounds returns 0 to
			// 2.
			newMusicTrackTitles = trackTitles.Split(new char[]{';'});	
		}
		
		if(newMusicTrackTitles!=null && newMusicTrackTitles.Length>0)
		{
			int randomIndex = UnityEngine.Random.Range(0, newMusicTrackTitles.Length);
			if(currProjInstance!=null) {
				// Key is absent here, since a saved entry would have been returned above. Add
				// would throw on a duplicate.
				savedBGM.Add(sceneName+currProjInstance.projectDef.nameHash, newMusicTrackTitles[randomIndex]);	
			}
			return newMusicTrackTitles[randomIndex];
		}
		
		
		return string.Empty;
		
	}
		
	public void PlayLocationBGM(string sceneName)
	{
		// From this point PlayTrack loads clips from asset bundles rather than from Resources.
		useAssetBundle = true;

		prevScene = currScene;
		currScene = sceneName;
	
		// Store transitions change prevScene and currScene but leave the music alone.
		if (currScene.Equals(storeSceneName) || prevScene.Equals(storeSceneName) || prevScene == currScene) {
			return;
		}
	
		string befTrackName = GetTrackTitleFromScene(prevScene, false);
		string aftTrackName = GetTrackTitleFromScene(sceneName, false);
		// The same title on both sides keeps the current track, restoring its volume after any
		// fade-out; where neither scene has music it stays faded out.
		if( befTrackName == aftTrackName ) {
			if( aftTrackName.Length > 0 ) FadeInMusic();
			return;	
		}
		
		PlayTrack(aftTrackName, 1f);
	}

	public void PlayTrack(string trackName, float volume = 1f)
	{
		if( trackName!=null && trackName.Length>0) {
			if( useAssetBundle ) {
				StartCoroutine(coLoadAndPlayTrack(trackName, volume));
			}
			else {
				SetTrack(new MusicTrack(trackName));
				StartCoroutine(FadeToVol(volume));
			}
		}

	}

	private IEnumerator coLoadAndPlayTrack(string trackName, float volume = 1f) {
		// The bundle name is the track name in lower case, and the clip inside it is "<name>.wav".
		// If no clip is found, the current track keeps playing.
		yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(trackName.ToLower(), false));

		AudioClip loadedClip = StarAssetBundleManager.Instance.LoadAssetFile<AudioClip>(trackName.ToLower(), trackName + ".wav");
		if( loadedClip == null ) {
			yield break;
		}
		
		SetTrack(new MusicTrack(loadedClip));

		// The bundle is released after the clip has been handed to SetTrack.
		StarAssetBundleManager.Instance.unloadAssetBundle(trackName, false);

		yield return StartCoroutine(FadeToVol(volume));

	}
	
	public IEnumerator FadeToVol(float newVol)
	{
		float startVol = musicVolume;
		
		float t = 0.0f;
		// The step of 0.0625 gives 16 frames. Going from 1 to 0, the volume is set to 1, 0.9375,
		// and so on down to 0.0625, and then to 0 exactly.
		while(t < 1.0f)
		{
			musicVolume = Mathf.Lerp(startVol, newVol, t);
			yield return 0;
			t += 0.0625f;
		}
		
		musicVolume = newVol;
	}
	
	public IEnumerator FadeToVolOverTime(float newVol, float time)
	{
		float startVol = musicVolume;
		
		float t = 0.0f;
		// Counts real time. A time of zero or less skips the loop and sets the volume at once.
		while(t < time)
		{
			musicVolume = Mathf.Lerp(startVol, newVol, t/time);
			yield return 0;
			t += Time.deltaTime;
		}
		
		musicVolume = newVol;
	}
	
	public IEnumerator FadeOutForTime(float seconds)
	{
		yield return StartCoroutine(FadeToVol(0.1f));
		yield return new WaitForSeconds(seconds);
		// Returns to full volume, not to the level that was set before the dip.
		yield return StartCoroutine(FadeToVol(1.0f));
	}
	
	public static string getFirstLocationTrack(string sceneName)
	{
		string[] backgroundTrack = null;
		pellaNo.Manager.SList levelList = gtVariableTable.ListManager.GetList(gtHelpers.Hash("location_info:scene"));
		for(int i=0 ; i<levelList.numItems ; ++i)
		{
			if(sceneName == levelList[i])
			{
				// Both lists are read at the same index, so a scene's entry in location_info:scene
				// lines up with its options in bgm_options.
				string trackData = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("location_info:bgm_options"), i);
				backgroundTrack = trackData.Split(new char[]{';'} );
				break;
			}
		}

		return backgroundTrack[0];
	}
}
