/*
 * Script action that walks the player through recording a rap as a song, but only for a project
 * with no active instance. Execute stores the possibly remapped project ID in pID, which the
 * dialog and mixtape callbacks read later. With a stored rap, a dialog offers Record, which calls
 * StartRecording, or Edit, which opens the Mixtape scene; with none, it asks the player to write
 * one first. When the mixtape closes, OnMixtapeClosed either shows the dialogs again or starts
 * recording.
 */
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using System;

namespace ZenroVel.Scripting.Actions
{
    [ScriptCategoriesAttribute(GameScript.Categories.Project)]
    [ScriptActionAttribute]
    public class StartSongRecording : GameScript.ScriptAction
    {
        public int ProjectID = 0;
        public int pID{ get; set;}
        public override string GetSummary()
        {
            return String.Format("Project: {0}", ProjectID.ToString());
        }

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StarSongRecording;
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            pID = ProjectID;
            if (instance != null && instance.script.IsForProcedural)
            {
                pID = ProceduralsManager.GetProjectID(instance.script.questPackages[0].name, pID);
            }

            // If the project is already active, no dialog is shown and the action just returns
            // false.
            if (gtSingleton<TelrotecProjectManager>.Instance.GetActiveProject(pID) == null)
                ShowDialogs();

            return false;
        }

        private void ShowDialogs()
        {
            //Prompt a dialog asking if you are ready to record.
            PlayerSave.RapData rap = StarPlayerInfo.Instance.GetMostRecentStoredRap();
            if (rap != null)
            {
                StarDialogManager.ButtonClicked edit = (object od) =>
                {
                    OpenMixtape(rap);
                };
                StarDialogManager.ButtonClicked record = (object od) => { StartRecording(pID); };

                // The back key is routed to the Edit path, opening the mixtape with the same rap.
                BackKeyManager.Instance.EditDialogCallBack(() => { edit(null); });
                gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton("Record your rap",
                    "Are you ready to record " + rap.title + "?", "Record", "Edit", record, edit, null, null);
            }
            else
            {
                StarDialogManager.ButtonClicked okay = (object od) => { OpenMixtape(); };
                gtStaticComponent<StarDialogManager>.Instance.SetupDialog("Record your rap",
                    "Write a rap before recording.", "Okay", okay, null, null);
            }
        }

        /// <summary>
        /// Subscribes OnMixtapeClosed to the static StarMixtapeMenu event and sets the rap before
        /// loading the Mixtape scene additively; called with no argument, it sets CurrentRap to
        /// null.
        /// </summary>
        private void OpenMixtape(PlayerSave.RapData rap = null)
        {
            StarMixtapeMenu.OnMixtapeClosed += OnMixtapeClosed;
            StarMixtapeMenu.CurrentRap = rap;
            UnityEngine.Application.LoadLevelAdditive("Mixtape");
        }

        /// <summary>
        /// The parameter shadows the ProjectID field; callers pass pID, the remapped ID. The rap is
        /// read before RemoveStoredRap, so the song keeps it after it leaves the stored list.
        /// </summary>
        private void StartRecording(int ProjectID)
        {
            StarPlayerInfo.Instance.AddNewSong();
            StarPlayerInfo.SongInfo song = StarPlayerInfo.Instance.GetCurrentSong();

            song.Rap = StarPlayerInfo.Instance.GetMostRecentStoredRap();

            StarPlayerInfo.Instance.RemoveStoredRap(song.Rap);
            song.SetSongInfo(song.Rap.title, "Blah blah blah", "baby reggea");
            song.startingProjectID = ProjectID;

            gtSingleton<TelrotecProjectManager>.Instance.StartProject(ProjectID);

            StarPlayerInfo.SongRecordingStart(ProjectID);
            StarPlayerInfo.songLoopStart();

            gtGameManager.instance.EventHandler.Raise(new gtEvent(ESong_Loop.SongLoopStarted, song.SongName));
            // Only the first song ever recorded sets m_FirstRap and the first_song_title variable;
            // later songs leave them as they are.
            if (String.IsNullOrEmpty(StarPlayerInfo.Instance.m_FirstRap))
            {
                StarPlayerInfo.Instance.m_FirstRap = song.SongName;
                gtVariableTable.SetString("first_song_title", StarPlayerInfo.Instance.m_FirstRap);
            }

            song.UploadRap();
        }

        void OnMixtapeClosed()
        {
            if (StarPlayerInfo.Instance.GetMostRecentStoredRap() == null)
            {
                ShowDialogs();
            }
            else
            {
                StartRecording(pID);
            }
        }
    }
}
