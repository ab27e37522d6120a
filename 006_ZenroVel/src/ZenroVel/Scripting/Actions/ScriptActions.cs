/*
 * Defines the script actions that the scripting system can place in a script, each a subclass of
 * GameScript.ScriptAction marked with the ScriptAction attribute and a ScriptCategories category.
 * Every class reports its ActionType and a short summary, and most also build a verbose parameter
 * string by joining FormatParameter pieces with "-". The classes that override Execute act on
 * shared game singletons: player info, the variable table, the game manager's event handler, the
 * music manager, the NPC spawner and analytics. Several classes override no Execute and only carry
 * fields, a type and text. Some effects finish after Execute returns: a REST reply, a fade
 * completion callback and frame-delayed coroutines.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using ZenroVel.Scripting;
using AppProtos;
using ZenroVel.Scripting.Actions;
using static GameScript;

namespace ZenroVel.Scripting.Actions
{
        /// <summary>
        /// Closes the current song loop: saves the song name, writes the title and a signee value
        /// into the variable table, and finishes the loop. It then asks the server for the song's
        /// album and raises SongLoopEnded once a matching album comes back.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Project)]
        [ScriptAction]
        public class EndSongLoop:GameScript.ScriptAction
        {
            /// <summary>
            /// Value stored under the hashed key "signee:" plus the current song's album ID; it is
            /// also the whole summary text, so the default gives "1".
            /// </summary>
            public int CheckSignee = 1;

            public override string GetSummary ()
            {
                return CheckSignee.ToString();
            }

            public override ScriptManager.ActionType GetActionType ()
            {
                return ScriptManager.ActionType.EndSongLoop;
            }

            public override bool Execute (ScriptManager.ScriptInstance instance)
            {
                // Both the player info singleton and an initialised variable table are required;
                // if either is missing, nothing is written or sent and Execute still returns
                // false.
                if (StarPlayerInfo.Instance != null && pellaNo.gtVariableTable.IsInititialized ()) {
                        StarPlayerInfo.SongInfo currSong = StarPlayerInfo.Instance.GetCurrentSong ();

                        StarPlayerInfo.Instance.m_LastRap = currSong.SongName;
                        // Variable table keys are hashes of strings, so any reader must hash the
                        // same literal "last_song_title" to find this value.
                        pellaNo.gtVariableTable.SetString (gtHelpers.Hash ("last_song_title"), StarPlayerInfo.Instance.m_LastRap);

                        // For a song whose AlbumID is "A7", this sets the value at the hash of
                        // "signee:A7" to CheckSignee.
                        pellaNo.gtVariableTable.SetValue (gtHelpers.Hash ("signee:" + currSong.AlbumID), CheckSignee);

                        // The loop is finished before the album request goes out, so this step
                        // runs whether or not the request later succeeds or finds the album.
                        StarPlayerInfo.songLoopFinish ();

                        List<string> albumids = new List<string> ();
                        albumids.Add(currSong.AlbumID);
                        // The request is asynchronous and the lambda captures currSong, so the
                        // callback works with the song that was current when Execute ran. The
                        // error callback is empty, so a failed request raises no event.
                        RestFindAlbums.Send(albumids, response => OnFindUserAlbums(response, currSong), error => { });
                }
                return false;
            }

            /// <summary>
            /// Runs when the album lookup replies; it takes the first album whose id equals the
            /// song's AlbumID. A null response, a null album list or no match raises nothing.
            /// </summary>
            private void OnFindUserAlbums(FindAlbumsResponse response, StarPlayerInfo.SongInfo song)
            {
                if(response != null && response.albums != null)
                {
                    Album album = response.albums.FirstOrDefault(a=>a.id == song.AlbumID);
                    if(album != null)
                    {
		                // The event data carries the song, a flag that is true when
		                // finalBracketRank is not -1 (rank 3 gives true, -1 gives false), the
		                // leaderboard end time and the final vote counter.
		                pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.ESong_Loop.SongLoopEnded, new RoyaltyCheckEventData(song,album.finalBracketRank != -1,album.leaderBoardEndTime,album.finalVoteCounter)));
                    }
                }
            }
        }

        /// <summary>
        /// Fades a full-screen overlay to or from black by raising FadeOverHud with a target alpha
        /// and a duration. When the fade ends, it queues an OnScreenFadeComplete trigger for this
        /// script using TriggerId.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Utility)]
        [ScriptAction]
        public class FadeScreen:GameScript.ScriptAction
        {
                public enum FadeType
                {
                        FadeScreenToBlack,
                        FadeScreenFromBlack
                } ;

                public FadeType fadeType = FadeType.FadeScreenToBlack;
                /// <summary>
                /// Identifier sent with the completion trigger, so a script can wait on this
                /// specific fade; it defaults to empty.
                /// </summary>
                public string TriggerId = string.Empty;
                /// <summary>
                /// Duration in milliseconds; the default of 1000 becomes a one-second fade.
                /// </summary>
                public float TimeInMilliseconds = 1000.0f;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.FadeScreen;
                }

                /// <summary>
                /// Gives no summary text; the fade settings only appear through the verbose string.
                /// </summary>
                public override string GetSummary ()
                {
                        return string.Empty;
                }
                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        // Produces "Type" and "Time" entries joined by "-", with the time still in
                        // milliseconds.
                        s = s + ScriptAction.FormatParameter ("Type", fadeType, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Time", TimeInMilliseconds, UseMarkup);

                        return s;
                }

                public override bool Execute (ScriptManager.ScriptInstance instance)
                {
                        StarImageFade.FadeEventData eventData = new StarImageFade.FadeEventData ();

                        // Alpha 1 makes the overlay fully opaque (screen black) and alpha 0 makes
                        // it clear. Any other enum value would leave targetAlpha at its default.
                        switch (fadeType) {
                        case FadeType.FadeScreenToBlack:
                                eventData.targetAlpha = 1.0f;
                                break;
                        case FadeType.FadeScreenFromBlack:
                                eventData.targetAlpha = 0.0f;
                                break;
                        }

                        // Converts milliseconds to the seconds the fade expects: 1000 gives 1.0
                        // and 250 gives 0.25.
                        eventData.transitionTime = TimeInMilliseconds / 1000.0f;
                        // This callback runs when the fade finishes, after Execute has returned,
                        // and it captures instance and eventData from this call.
                        eventData.completionAction = new Action (() =>
                {
                        // The Unity object check skips the trigger if the script manager is
                        // missing or destroyed by the time the fade ends.
                        if (ScriptManager.Instance) {
                                ScriptManager.Instance.QueueScriptTrigger (ScriptManager.TriggerType.OnScreenFadeComplete, TriggerId, instance.scriptName);
                        }

                        // Added in so we fade back from black.
                        if(eventData.targetAlpha == 0.0f)
                        {
                            // Only a fade back to clear deactivates the overlay; a fade to black
                            // leaves it active so the screen stays black.
                            pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EScreenFade_Type.DeactiveFadeOverHud, null));
                        }
                });

                        // The event is raised only after completionAction is set, so the handler
                        // receives complete data.
                        pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EScreenFade_Type.FadeOverHud,eventData));

                        // Execute returns right after starting the fade; the queued trigger is the
                        // only signal that the fade has finished.
                        return false;
                }
        }

        /// <summary>
        /// Holds the name of another script; the summary reads "Script: " followed by that name.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Utility)]
        [ScriptAction]
        public class FireScript : GameScript.ScriptAction
        {
                public string ScriptName;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.FireScript;
                }

                public override string GetSummary ()
                {
                        return string.Format ("Script: {0}", ScriptName);
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        s += ScriptAction.FormatParameter ("Script Name", ScriptName, UseMarkup);

                        return s;
                }
        }

        /// <summary>
        /// Shows dialogue text in a floating box placed at a viewport position or next to a named
        /// game object. It returns whatever ScriptDialogueManager.CreateDialogue returns, the only
        /// Execute in this file whose result is not a fixed false.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Dialogue)]
        [ScriptAction]
        public class FloatingDialogue:DialogueBase
        {
                public enum SpawnType
                {
                        Viewport,
                        GameObject
                } ;

                public dialogBoxSkinType skinType;
                /// <summary>
                /// Chooses between placing the box by viewport position or by game object; it
                /// defaults to Viewport.
                /// </summary>
                public SpawnType spawnType = SpawnType.Viewport;
                public Vector2 Position = new Vector2 (0f, 0f);
                public Vector2 Offset = new Vector2 (0f, 0f);
                public string GameObjectName;
                /// <summary>
                /// Pivot of the dialogue box, passed through unchanged in the position info.
                /// </summary>
                public DialogPivot PivotType;
                public string CharacterName;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.FloatingDialog;
                }

                public override string GetSummary ()
                {
                        // Example output: "Pos: (0.5, 0.2), Text: Hello". Text comes from
                        // DialogueBase.
                        return string.Format ("Pos: {0}, Text: {1}", Position.ToString (), Text);
                }

                public override bool Execute (ScriptManager.ScriptInstance instance)
                {
                        // Copies every placement field into one info object, so CreateDialogue
                        // receives the whole layout in a single argument alongside the skin.
                        ScriptDialogueManager.FloatingPositionInfo info = new ScriptDialogueManager.FloatingPositionInfo ();
                        info.characterName = CharacterName;
                        info.gameObjectName = GameObjectName;
                        info.position = Position;
                        info.offset = Offset;
                        info.spawnType = spawnType;
                        info.pivotType = PivotType;
                        // The shown text comes from GetTextForDialog(instance) rather than the raw
                        // Text field, so the displayed words may depend on the running instance.
                        return ScriptDialogueManager.CreateDialogue (instance, GetTextForDialog (instance), skinType, info);
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        // The verbose string lists seven fields joined by "-"; skinType is not
                        // among them.
                        s = s + ScriptAction.FormatParameter ("Spawn Type", spawnType, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Position", Position, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Offset", Offset, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Game Object Name", GameObjectName, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Text", Text, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Pivot Type", PivotType, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Character Name", CharacterName, UseMarkup);

                        return s;
                }
        }

        /// <summary>
        /// Sends one generic analytics event built from a name, three strings, an integer and three
        /// flags. The flags ask for player state, version and A/B group data to be added.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Analytics)]
        [ScriptAction]
        public class GenericAnalyticsTrigger:GameScript.ScriptAction
        {
            public string  analyticsName;
            public string str1;
            public string str2;
            public string str3;
            public int value = 0;
            public bool addPlayerStateGroup = false;
            public bool addVersionGroup = false;
            public bool addABGroup = false;

#region properties

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.AnalyticsGenericCall;
                }

                public override string GetSummary ()
                {
                        // Concatenates both format strings into one line, with every value shown,
                        // for example "value=0" and "addABgroup=False".
                        return string.Format ("GenericAnalyticsCall: name={0}, str1={1}, str2={2}, str3={3}, value={4}. " +
                        "addPlayerStateGroup={5}, addVersionGroup={6}, addABgroup={7}",
                                analyticsName, str1, str2, str3,
                                value.ToString(), addPlayerStateGroup.ToString(), addVersionGroup.ToString(), addABGroup.ToString()
                        );
                }

#endregion

                public override bool Execute (ScriptManager.ScriptInstance instance)
                {
                        // When the analytics system does not exist, the event is skipped without
                        // error and Execute still returns false.
                        if (StarAnalytics.exists ()) {
                                StarAnalyticsEvents.GenericAnalyticsEvent (analyticsName, str1, str2, str3, value,
                        		       addPlayerStateGroup, addVersionGroup, addABGroup);
                        }
                        return false;
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        // Each of the eight entries is followed by "-", so the result also ends
                        // with "-".
                        s = s + ScriptAction.FormatParameter ("Analytics Name", analyticsName, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("str1", str1, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("str2", str2, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("str3", str3, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("value", value.ToString(), UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Adding Player State Group", addPlayerStateGroup.ToString(), UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Adding Version Group", addVersionGroup.ToString(), UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Adding AB Group", addABGroup.ToString(), UseMarkup) + "-";

                        return s;
                }
        }

        /// <summary>
        /// Gives the player one clothing item: GuyCustomization when m_isBoy is true,
        /// GirlCustomization otherwise.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Utility)]
        [ScriptAction]
        public class GiftPlayerCustomization:GameScript.ScriptAction
        {
                /// <summary>
                /// Both names default to empty, so an unset field passes an empty string to
                /// GiftClothing.
                /// </summary>
                public string GirlCustomization  = string.Empty;
                public string GuyCustomization = string.Empty;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.GiftCustomization;
                }

                public override string GetSummary ()
                {
                        return string.Empty;
                }

                public override bool Execute (ScriptManager.ScriptInstance instance)
                {
            // The branch reads m_isBoy at execution time, so the same action gives different items
            // depending on the player's setting then.
            if(StarPlayerInfo.Instance.m_isBoy){
                                StarPlayerInfo.GiftClothing (GuyCustomization);
                        }else{
                            StarPlayerInfo.GiftClothing(GirlCustomization);
                        }
                        return false;
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        s = s + ScriptAction.FormatParameter ("Girl", GirlCustomization, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Guy", GuyCustomization, UseMarkup);

                        return s;
                }

        }

        /// <summary>
        /// Gives the player one kind of reward. The amount is either looked up by amountType in the
        /// RewardAmountsManager on the game manager object, or taken from overrideAmount when
        /// manualOverride is set.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Quest)]
        [ScriptAction]
        public class GiveReward:GameScript.ScriptAction
        {
                public RewardAmountsManager.RewardTypes RewardType;
                /// <summary>
                /// Key passed to GetRewardForAmountType; it selects which set of amounts applies.
                /// </summary>
                public string amountType;
                public bool manualOverride = false;
                /// <summary>
                /// A float; every reward type except fame truncates it toward zero with an int
                /// cast, so 12.9 becomes 12 and -0.5 becomes 0.
                /// </summary>
                public float overrideAmount = 0;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.GiveReward;
                }

                public override string GetSummary ()
                {
                        // The summary always shows overrideAmount, even when manualOverride is
                        // false and the looked-up amount is used instead.
                        return string.Format ("Type: {0}, Amount: {1}", RewardType, overrideAmount);
                }

                public override bool Execute (ScriptManager.ScriptInstance instance)
                {
                        // Without a game manager instance, no lookup happens and no reward is
                        // given.
                        if (pellaNo.Manager.gtGameManager.instance != null) {
				                RewardAmountsManager rewardAmountsManager = pellaNo.Manager.gtGameManager.instance.GetComponent<RewardAmountsManager>();
                                // The lookup runs even under manual override; AddReward reads
                                // rewardAmounts only when manualOverride is false.
                                RewardAmountsManager.RewardAmounts rewardAmounts = rewardAmountsManager.GetRewardForAmountType(amountType);
                                AddReward(rewardAmounts);
                        }
                        return false;
                }

                private void AddReward(RewardAmountsManager.RewardAmounts rewardAmounts)
                {
                        // Cash, crowns and energy go through Reward with the keys "cash", "prem"
                        // and "energy"; xp and fame use their own methods.
                        switch ( RewardType )
                        {
                                case RewardAmountsManager.RewardTypes.cash:
                                        StarPlayerInfo.Instance.Reward("cash", manualOverride ? (int)overrideAmount : rewardAmounts.cash);
                                        break;
                                case RewardAmountsManager.RewardTypes.xp:
                                        StarPlayerInfo.Instance.AddXP( manualOverride ? (int)overrideAmount : rewardAmounts.xp );
                                        break;
                                case RewardAmountsManager.RewardTypes.crowns:
                                        StarPlayerInfo.Instance.Reward( "prem", manualOverride ? (int)overrideAmount : rewardAmounts.crowns );
                                        break;
                                case RewardAmountsManager.RewardTypes.fame:
                                        // Fame is the only float reward, so an override of 2.5 is
                                        // passed as 2.5 without truncation.
                                        StarPlayerInfo.Instance.AddFame( manualOverride ? overrideAmount : rewardAmounts.fame );
                                        break;
                                case RewardAmountsManager.RewardTypes.energy:
                                        StarPlayerInfo.Instance.Reward( "energy", manualOverride ? (int)overrideAmount : rewardAmounts.energy );
                                        break;
                                case RewardAmountsManager.RewardTypes.project:
                                        // Project energy is given as player energy
                                        StarPlayerInfo.Instance.Reward( "energy", manualOverride ? (int)overrideAmount : rewardAmounts.energy );
                                        break;
                                default:
                                        // Any RewardTypes value not listed above throws
                                        // ArgumentOutOfRangeException out of Execute.
                                        throw new ArgumentOutOfRangeException ();
                        }
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        s = s + ScriptAction.FormatParameter ("Reward Type", RewardType, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Amount Type", amountType, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Manual Override", manualOverride, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Override Amount", overrideAmount, UseMarkup);

                        return s;
                }
        }

        /// <summary>
        /// Holds a label name; the summary reads "Label: " followed by the label.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Utility)]
        [ScriptAction]
        public class Goto:GameScript.ScriptAction
        {
                public string Label;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.Goto;
                }

                public override string GetSummary ()
                {
                        return string.Format ("Label: {0}", Label);
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        s += ScriptAction.FormatParameter ("Label", Label, UseMarkup);

                        return s;
                }
        }

        /// <summary>
        /// Spawns an NPC on a tile through the scene's TestAISpawner with the chosen customization
        /// and registers it in the instance's entity list by name. Its facing is applied one frame
        /// later and its visibility six frames later.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Characters)]
        [ScriptAction]
        public class LoadCharacter:GameScript.ScriptAction
        {
                /// <summary>
                /// Each member takes the value of the matching CharacterOrientation, so the cast in
                /// the one-frame callback maps one-to-one.
                /// </summary>
                public enum facing
                {
                        UpLeft = CharacterOrientation.UpLeft,
                        UpRight = CharacterOrientation.UpRight,
                        DownLeft = CharacterOrientation.DownLeft,
                        DownRight = CharacterOrientation.DownRight
                } ;

                public string CharacterId;
                public int TileX;
                public int TileY;
                public string CustomizationId;
                public bool Visible;
                public facing Facing = facing.DownRight;
                public bool EnableBackSpine = true;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.LoadCharacter;
                }

                public override string GetSummary ()
                {
                        return string.Format ("Character: {0}, Position: {1}, {2}, Visible: {3}", CharacterId, TileX, TileY, Visible);
                }

                /// <summary>
                /// The verbose string leaves out CustomizationId, Facing and EnableBackSpine.
                /// </summary>
                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;
                        s = s + ScriptAction.FormatParameter ("Character ID", CharacterId, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Tile X", TileX, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Tile Y", TileY, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Visible", Visible, UseMarkup);
                        return s;
                }

                public override bool Execute (ScriptManager.ScriptInstance instance)
                {
                        // Uses the first TestAISpawner found in the scene; without one, nothing
                        // spawns and Execute returns false.
                        TestAISpawner mySpawner = (TestAISpawner)FindObjectOfType (typeof(TestAISpawner));
                        if (mySpawner) {
                                GameObject newGameObj;

                                // If the package has procedurals, we need to populate the character string
                                string charID = CharacterId;
                                // For procedural scripts, the character ID is rewritten through
                                // StringPopulate with the first quest package's name, so
                                // questPackages must have at least one entry.
                                if(instance!=null && instance.script.IsForProcedural)
                                {
                                    charID = ProceduralsManager.StringPopulate(instance.script.questPackages[0].name, charID);
                                }

                                StarNPCPrefabManager prefabManager = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>();
                                NPCData myNPC = prefabManager.GetNPC(charID);
                                // An empty or null CustomizationId keeps the NPC's default
                                // customization.
                                bool bSpawnCustomAttire = !string.IsNullOrEmpty(CustomizationId);
                                if (myNPC != null)
                                {
                                    CustomizationData customizationData = myNPC.DefaultCustomization;
                                    if (bSpawnCustomAttire)
                                    {
                                        CustomizationData tempCustomData = myNPC.GetCustomizationByName(CustomizationId);
                                        // An unknown customization name also falls back to the
                                        // default, without any log message.
                                        if (tempCustomData != null)
                                        {
                                            customizationData = tempCustomData;
                                        }
                                    }
                                    newGameObj = mySpawner.SpawnAt(TileX, TileY, myNPC.GetCharacterPrefab(), customizationData, charID, EnableBackSpine);
                                }
                                else
                                {
                                    // An ID missing from the NPC list is logged as a script error
                                    // and the action stops before spawning.
                                    ScriptManager.Instance.LogScriptError(charID + " does not exist in the NPC list", instance);
                                    return false;
                                }

                                // The object is named after the resolved ID, which is also the key
                                // it is registered under in entityList.
                                newGameObj.name = charID;

                                // The field is copied into a local so the delayed lambda uses the
                                // value Visible had when Execute ran.
                                bool visible = Visible;

                                // The orientation controller is looked up only after six frames;
                                // if none is found then, visibility stays as spawned.
                                ScriptManager.Instance.StartCoroutine(ScriptManager.WaitForFrames(6, () =>
                                        {
                                                var orientationController = newGameObj.GetComponentInChildren<IsoCharacterOrientationController>();

                                                if (orientationController != null) {
                                                        orientationController.Visible = visible;
                                                }
                                        }));

                                instance.entityList.Add (newGameObj.name, newGameObj);
                                // Facing is applied after one frame, before the visibility change.
                                ScriptManager.Instance.StartCoroutine (ScriptManager.WaitOneFrame (() =>
                                        {
                                                CharacterOrientation co = (CharacterOrientation)Facing;
                                                var orientationController = newGameObj.GetComponentInChildren<IsoCharacterOrientationController>();
                                                if (orientationController != null)
                                                        orientationController.Reorient (co);
                                        }));
                        }

                        return false;
                }

        }

        /// <summary>
        /// Reloads the location recorded by StarGameManager as the previous one, using the
        /// transition loader. If the game manager is missing, it does nothing.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Utility)]
        [ScriptAction]
        public class LoadPreviousLocation:GameScript.ScriptAction
        {
                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.LoadPreviousLocation;
                }

                public override string GetSummary ()
                {
                        return string.Empty;
                }

                public override bool Execute (ScriptManager.ScriptInstance instance)
                {
                        if (StarGameManager.Instance != null) {
                                TransitionSceneLoader.LoadScene (StarGameManager.Instance.GetPreviousLocation ());
                        }
                        return false;
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        return string.Empty;
                }
        }

        /// <summary>
        /// Raises the ScriptLoad event, starts loading the named scene through the transition
        /// loader, and queues an OnSceneExit trigger. The trigger is skipped when the target is
        /// "mixtape".
        /// </summary>
        [ScriptCategories(GameScript.Categories.Utility)]
        [ScriptAction]
        public class LoadScene:GameScript.ScriptAction
        {
                public string Scene;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.LoadScene;
                }

                public override string GetSummary ()
                {
                        return string.Format ("Scene: {0}", Scene);
                }

                public override bool Execute (ScriptManager.ScriptInstance instance)
                {
			pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent(pellaNo.ELoadSceneAction.ScriptLoad);
                        TransitionSceneLoader.LoadScene (Scene);

                        // Lowercasing makes the check case-insensitive, so "Mixtape" and "MIXTAPE"
                        // also skip the exit trigger.
                        string scene = Scene.ToLower ();

                        if (scene != "mixtape") {
                                // The trigger ID is the value of Application.loadedLevelName at
                                // this point, and the script name is left empty.
                                ScriptManager.Instance.QueueScriptTrigger (ScriptManager.TriggerType.OnSceneExit, Application.loadedLevelName, string.Empty);
                        }

                        return false;
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        s += ScriptAction.FormatParameter ("Scene", Scene, UseMarkup);

                        return s;
                }
        }

        /// <summary>
        /// Carries only a lock flag; the summary reads "Lock: True" or "Lock: False".
        /// </summary>
        [ScriptCategories(GameScript.Categories.Camera)]
        [ScriptAction]
        public class LockCamera:GameScript.ScriptAction
        {
                public bool Lock;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.LockCamera;
                }

                public override string GetSummary ()
                {
                        return string.Format ("Lock: {0}", Lock);
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        s += ScriptAction.FormatParameter ("Lock", Lock, UseMarkup);

                        return s;
                }
        }

        /// <summary>
        /// Locking turns off the player avatar's first tap gesture and camera input, raises
        /// LockStateChange and may hide the lower HUD and objectives. Unlocking turns input back on
        /// and shows the lower HUD. Objectives are shown on unlock only when the player is outside
        /// a chat room.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Characters)]
        [ScriptAction]
        public class LockPlayer:GameScript.ScriptAction
        {
                public bool Lock;
                /// <summary>
                /// Only matters when locking; unlocking shows the lower HUD whatever this is set
                /// to.
                /// </summary>
                public bool HideLowerHud = true;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.LockPlayer;
                }

                public override string GetSummary ()
                {
                        return string.Format ("Lock: {0}", Lock);
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        s += ScriptAction.FormatParameter ("Lock", Lock, UseMarkup);

                        return s;
                }

                public override bool Execute (ScriptManager.ScriptInstance instance)
                {
                        bool unlock = !Lock;
                        // The avatar is looked up under the name "player_avatar" for this script;
                        // if it is not found, the gesture step is skipped.
                        GameObject player = ScriptManager.Instance.GetCharacterForScript (instance, "player_avatar");
                        if (player != null) {
                                // The search includes inactive children, and only the first
                                // gesture found is toggled.
                                var ga = player.GetComponentsInChildren<StarSimpleTapGesture> (true);
                                if (ga.Length > 0) {
                                        ga [0].enabled = unlock;
                                }
                        }

                        // Camera.main must exist here, or this line fails.
                        GameObject cameraObject = Camera.main.gameObject;
                        PriveniaCameraController ncc = cameraObject.GetComponent<PriveniaCameraController> ();
                        // PriveniaCameraController takes priority; the first StarIsoPanner is
                        // toggled only when that controller is absent.
                        if (ncc != null) {
                                ncc.InputEnabled = unlock;
                        } else {
                                var cc = cameraObject.GetComponents<StarIsoPanner> ();
                                if (cc.Length > 0) {
                                        cc [0].enabled = unlock;
                                }
                        }

                        // The event payload is the Lock flag itself, so true means locked.
                        pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EPlayer_Type.LockStateChange, Lock));


                        // Objectives are shown on unlock only when the player is not connected to
                        // a chat room.
                        if(!Lock && !StarChatManager.Instance.isConnectedToChatRoom)
                        {
                            pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent(pellaNo.EDisplayHud_Type.ShowObjectives);
                        }

                        // Lock with HideLowerHud hides the lower HUD and objectives, unlock shows
                        // the lower HUD, and lock without HideLowerHud leaves the HUD as it is.
                        if(HideLowerHud && !unlock)
                        {
                            pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.HideLowerHud, null));
                            pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent(pellaNo.EDisplayHud_Type.HideObjectives);
                        }
                        else if(unlock)
                        {
                             pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDisplayHud_Type.ShowLowerHud, null));
                        }

                        return false;
                }
        }

        /// <summary>
        /// Carries only a lock flag, listed as "Lock" in both the summary and the verbose string.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Characters)]
        [ScriptAction]
        public class LockPlayerMovement:GameScript.ScriptAction
        {
                public bool Lock;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.LockPlayerMovement;
                }

                public override string GetSummary ()
                {
                        return string.Format ("Lock: {0}", Lock);
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;
                        s += ScriptAction.FormatParameter ("Lock", Lock, UseMarkup);
                        return s;
                }
        }

        /// <summary>
        /// Reports a completed tutorial step by name and ID, but only when the analytics system
        /// exists.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Analytics)]
        [ScriptAction]
        public class LogNUEProgress_Analytics:GameScript.ScriptAction
        {
	        public string tutorial_step_name;
	        public int tutorial_step_id = 0;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.AnalyticsLogNUEProgress;
                }

                public override string GetSummary ()
                {
                        // Example output: "NUE Step [3], Name = intro", with the ID first.
                        return string.Format ("NUE Step [{0}], Name = {1}", tutorial_step_id.ToString (), tutorial_step_name);
                }

                public override bool Execute (ScriptManager.ScriptInstance instance)
                {
                        if (StarAnalytics.exists ()) {
		                       StarAnalyticsEvents.TutorialStepCompleteEvent (tutorial_step_name, tutorial_step_id);
                        }
                        return false;
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        s = s + ScriptAction.FormatParameter ("Tutorial Step Name", tutorial_step_name, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Tutorial Step ID", tutorial_step_id.ToString(), UseMarkup);
                        return s;
                }
        }

        /// <summary>
        /// Holds a camera target, a duration in milliseconds, a trigger option and a blocking flag.
        /// The verbose string leaves out BlockFollowingActions.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Camera)]
        [ScriptAction]
        public class MoveCamera:GameScript.ScriptAction
        {
                public Vector2 TargetPosition;
                public float TimeInMilliseconds;
                public bool SendTrigger;
                public string TriggerId;
                public bool BlockFollowingActions;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.MoveCamera;
                }

                public override string GetSummary ()
                {
                        return string.Format ("Target: {0}, Time: {1}", TargetPosition, TimeInMilliseconds);
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        s = s + ScriptAction.FormatParameter ("Target Position", TargetPosition, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Time (Milliseconds)", TimeInMilliseconds, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Send Trigger", SendTrigger, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Trigger ID", TriggerId, UseMarkup);

                        return s;
                }
        }

        /// <summary>
        /// Holds a character ID, a target tile and an optional trigger ID. The summary shows only
        /// the character and tile.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Characters)]
        [ScriptAction]
        public class MoveCharacter:GameScript.ScriptAction
        {
                public string CharacterId;
                public int TileX;
                public int TileY;
                public bool SendTrigger;
                public string TriggerId;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.MoveTo;
                }

                public override string GetSummary ()
                {
                        return string.Format ("Character: {0}, Position: {1}, {2}", CharacterId, TileX, TileY);
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        s = s + ScriptAction.FormatParameter ("Character ID", CharacterId, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Tile X", TileX, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Tile Y", TileY, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Send Trigger", SendTrigger, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Trigger ID", TriggerId, UseMarkup);

                        return s;
                }
        }

        /// <summary>
        /// Starts a music track on the StarMusicManager found on the game manager object. When
        /// FadeInTime is above 1, it sets the manager's music volume to 0 before playing.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Sound)]
        [ScriptAction]
        public class MusicStart:GameScript.ScriptAction
        {
                public string MusicTrack = string.Empty;
                /// <summary>
                /// Range only limits the inspector slider to 0 through 1; values set in code are
                /// not clamped by it.
                /// </summary>
                [Range(0.0f, 1.0f)] 
                public float Volume = 1.0f;
                public float FadeInTime;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.MusicStart;
                }

                public override string GetSummary ()
                {
                        return string.Format ("Track: {0}", MusicTrack);
                }
                public override bool Execute (ScriptManager.ScriptInstance instance)
                {
				StarMusicManager mm = pellaNo.Manager.gtGameManager.instance.GetComponent<StarMusicManager>();
                        if (mm) {
                                // FadeInTime only selects the branch; its value is never passed to
                                // the manager. A value of 0 or 1 plays straight away, and 500
                                // takes the path that zeroes the volume first.
                                if (FadeInTime <= 1) {
                                        mm.PlayTrack (MusicTrack, Volume);
                                } else {
                                        mm.musicVolume = 0;
                                        mm.PlayTrack (MusicTrack, Volume);
                                }
                        }
                        return false;
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        s = s + ScriptAction.FormatParameter ("Music Track", MusicTrack, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Volume", Volume, UseMarkup) + "-";
                        s = s + ScriptAction.FormatParameter ("Fade Time", FadeInTime, UseMarkup);

                        return s;
                }
        }

        /// <summary>
        /// Silences music on the StarMusicManager found on the game manager object, either at once
        /// or by fading to volume 0.
        /// </summary>
        [ScriptCategories(GameScript.Categories.Sound)]
        [ScriptAction]
        public class MusicStop:GameScript.ScriptAction
        {
                /// <summary>
                /// Fade duration in milliseconds; values of 1 or less silence the music at once.
                /// </summary>
                public float FadeTime;

                public override ScriptManager.ActionType GetActionType ()
                {
                        return ScriptManager.ActionType.MusicStop;
                }

                public override string GetSummary ()
                {
                        return string.Format ("Fade Time: {0}", FadeTime);
                }
                public override bool Execute (ScriptManager.ScriptInstance instance)
                {
				StarMusicManager mm = pellaNo.Manager.gtGameManager.instance.GetComponent<StarMusicManager>();
                        if (mm) {
                                if (FadeTime <= 1) {
                                        mm.musicVolume = 0.0f;
                                } else {
                                        // Converts milliseconds to seconds for the fade, so 2500
                                        // gives a 2.5-second fade to 0.
                                        mm.FadeToVolume (0.0f, FadeTime / 1000f);
                                }
                        }
                        return false;
                }

                public override string ParametersAsVerboseString (bool UseMarkup = false)
                {
                        string s = string.Empty;

                        s += ScriptAction.FormatParameter ("Fade Time", FadeTime, UseMarkup);

                        return s;
                }
        }
}
