/*
 * Drives the song-naming window. Opening it switches the scene camera to HUD mode. Confirming
 * stores the title and two descriptors in the current song, closes the window, and advances an
 * active project into its working scene. Random helpers fill the descriptors or build a title from
 * two lists while avoiding an immediate repeat of either part.
 */
using UnityEngine;

using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.GameSystems;

public class StarSongCreationPopup : MonoBehaviour 
{
	public StarSongDescriptorList m_DescriptorList1;
	public StarSongDescriptorList m_DescriptorList2;
	
	public GameObject m_SongNameField;
	public GameObject m_Window;
	public SceneCamera m_SCam;
	
	public RectTransform m_UpperWindowTrans;
	public RectTransform m_LowerWindowTrans;
	
	public RectTransform m_ReelLeftTrans;
	public RectTransform m_ReelRightTrans;
	
	private int lastRandomFirst = -1;
	private int lastRandomSecond = -1;

	/// <summary>
	/// Keeps the camera in HUD mode for as long as the window is shown, in case something else
	/// switched it off.
	/// </summary>
	void Update()
	{
		//if the window is active, but the camera is on (this can happen if you're messing with post game problems)
		if(m_Window.activeSelf && m_SCam && !m_SCam.isHudCamera)
		{
			m_SCam.GetComponent<SceneCamera>().isHudCamera = true;
		}
	}
	
	/// <summary>
	/// The camera is looked up by name each time the window opens, and CloseWindow relies on the
	/// camera stored here.
	/// </summary>
	public void OpenWindow()
	{
		m_SCam = GameObject.Find("SceneCamera").GetComponent<pellaNo.Objects.SceneCamera>();
		m_Window.SetActive(true);
		m_SCam.isHudCamera = true;
	}
	
	public void CloseWindow()
	{
		m_SCam.isHudCamera = false;
		m_Window.SetActive(false);
	}
	
	public void OkayButton()
	{
		string songName = m_SongNameField.GetComponent<UnityEngine.UI.Text>().text;
		// Rejects an empty title or text equal to the field's filled-in placeholder string, so the
		// default prompt is never saved as a name.
		if (songName.Equals( string.Empty ) || songName.Equals( gtVariableTable.FillInString( m_SongNameField.GetComponent<StarStringManagerText>().m_StringTag ) ))
		{
			var dialog = pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance;
			// Skips the warning if a dialog is already open, so repeated presses do not stack
			// dialogs.
			if (!dialog.isDialogOpened())
			{
				dialog.SetupDialog("Song Title!", "Please enter a song title.", "Okay!", null, null, null, -1, -1f);
			}

			return;
		}

		string m_songName1 = m_DescriptorList1.m_Selected;
		string m_songName2 = m_DescriptorList2.m_Selected;
		
		StarPlayerInfo.SongInfo songInfo = StarPlayerInfo.Instance.GetCurrentSong();
		songInfo.SetSongInfo(songName, m_songName1, m_songName2);
		songInfo.SongName = songName;
		songInfo.SongDescription1 = m_songName1;
		songInfo.SongDescription2 = m_songName2;
		CloseWindow();

		// With an active project, stage 0 is marked succeeded, the project is set as next, and the
		// first scene of its working stage is loaded.
		if (gtVariableTable.GetValue(gtHelpers.Hash("has_project")) != 0) {
			pellaNo.GameSystems.ProjectInstance project = pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.CurrActiveProject;
			pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.SucceedProjectStage( project, 0 );
			pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.SetNextProjectID( project.projectDef.nameHash );

			pellaNo.Manager.gtGameManager.StartSceneTransition( project.projectDef.workingStage.scenes[0].name );
		}
	}
	
	public void CancelButton()
	{
		CloseWindow();
	}
	
	public void RandomButton()
	{
		// Each descriptor list draws from its own numeric range.
		m_DescriptorList1.RandomEntry(100, 200);
		m_DescriptorList2.RandomEntry(200, 300);
	}

	public void RandomSong()
	{
		int firstSize = gtVariableTable.ListManager.GetList(gtHelpers.Hash("random_song_titles:first")).numItems;
		int secondSize = gtVariableTable.ListManager.GetList(gtHelpers.Hash("random_song_titles:second")).numItems;

		int firstResult = -1;
		int secondResult = -1;
		// Rerolls until both parts differ from the previous pick. The initial -1 values never
		// match, so the first call accepts its first roll.
		do
		{
			firstResult = Random.Range( 0, firstSize );
			secondResult = Random.Range( 0, secondSize );
		}
		while( firstResult == lastRandomFirst || secondResult == lastRandomSecond );
		lastRandomFirst = firstResult;
		lastRandomSecond = secondResult;

		// Sets the text colour to black, then writes the title through the InputField.
		m_SongNameField.GetComponent<UnityEngine.UI.Text>().color = Color.black;
		m_SongNameField.GetComponent<UnityEngine.UI.InputField>().text = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("random_song_titles:first"), firstResult) + " " + gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("random_song_titles:second"), secondResult);
	}
	
	public void NO()
	{
		//do nutting
	}
}
