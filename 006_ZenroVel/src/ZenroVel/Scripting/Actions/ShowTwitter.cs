/*
 * Turns a scripted tweet into a blocking game notification and pays out its effects once the
 * player closes it. Execute calls BuildTweetData, which resolves the NPC, portrait, text and
 * project ID, remapping them for procedural scripts. It then queues a TweetNotification carrying
 * the resulting TweetData. When that notification runs, it raises a TwitterUpdate event with the
 * tweet and listens for TwitterClosed; a close whose label matches grants fame, acknowledges the
 * project's trending completion and lets the notification finish. TweetData fixes every value at
 * construction, replacing the fame reward with the project's awarded fame whenever the project ID
 * resolves to a project.
 */
using ZenroVel.Scripting.Types;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using System;
using UnityEngine;

namespace ZenroVel.Scripting.Actions
{
    [ScriptActionAttribute]
    [ScriptCategoriesAttribute(GameScript.Categories.Quest)]
    public class ShowTwitter : GameScript.ScriptAction 
    {
        /// <summary>
        /// Holds one tweet and reports done only after a TwitterClosed event with that tweet's
        /// label has been handled; m_tweetClosed is the only state IsDone reads, and only
        /// OnTweetClosed sets it.
        /// </summary>
        class TweetNotification : GameNotificationManager.BlockingScriptNotification
        {
            protected TweetData m_tweet;
            protected bool m_tweetClosed;

            public TweetNotification(TweetData tweet, ScriptManager.ScriptInstance instance) : base(instance)
            {
                m_tweet = tweet;
            }

            #region GameNotificationManager.GameNotification

            /// <summary>
            /// Closes the travel window, then registers the close listener before raising the
            /// update, so the listener is already in place when the tweet goes out with the
            /// TwitterUpdate event.
            /// </summary>
            public override void Execute()
            {
                StarTravelWindow.StaticClose();
                gtGameManager.instance.EventHandler.AddCallback(ETwitterUpdate_Type.TwitterClosed, OnTweetClosed);
                gtGameManager.instance.EventHandler.Raise(new gtEvent(ETwitterUpdate_Type.TwitterUpdate, m_tweet));
            }

            public override bool IsDone()
            {
                return m_tweetClosed;
            }

            protected void OnTweetClosed(gtEvent pEvent)
            {
                // Unfortunately, we must validate the tweet closed against the quest, in case an older quest was also waiting for notification
                string label = pEvent.UserData as string;
                // UserData that is not a string becomes null through the as cast, which matches
                // only a tweet whose Label is also null.
                if (m_tweet.Label == label)
                {
                    m_tweetClosed = true;
                    // Removes only this notification's TwitterClosed callback, so any other
                    // waiting tweet notification keeps hearing close events.
                    gtGameManager.instance.EventHandler.RemoveCallbacks(ETwitterUpdate_Type.TwitterClosed, OnTweetClosed);
                    // Treats any fame within ±0.00001 of zero as no reward: 0.000001 is skipped,
                    // while 0.5 or -2 is passed to AddFame as is.
                    if ((m_tweet.FameReward > 1e-05) || (m_tweet.FameReward < -1e-05))
                    {
                        float reward = m_tweet.FameReward;
                        StarPlayerInfo.Instance.AddFame(reward);
                    }
                    // Acknowledgement needs both a live project manager and a nonzero project ID;
                    // tweets built with project ID 0 skip it.
                    if(gtSingleton<TelrotecProjectManager>.Instance != null && m_tweet.ProjectId != 0)
                    {
                        gtSingleton<TelrotecProjectManager>.Instance.TrendingCompleteAcknowledged(m_tweet.ProjectId);
                    }
                    // Runs last, after the fame and acknowledgement steps, handing control to the
                    // base notification's Execute for this matching close only.
                    base.Execute();
                }
            }

            #endregion
        }

        /// <summary>
        /// Immutable snapshot of a resolved tweet; every field is readonly and set once in the
        /// constructor.
        /// </summary>
        public class TweetData
        {
            public readonly string Message;
            public readonly string HashTags;
            public readonly Sprite Portrait;
            public readonly string Name;
            public readonly string TwitterHandle;
            public readonly int ProjectId;
            public readonly float FameReward;
            public readonly string Label;
            public readonly string ScriptName;

            public TweetData(string msg, string hashTags, Sprite portrait, string twitterHandle, string name, int projectId, string label, string scriptName, float fame = 0.0f)
            {
                Message = msg;
                HashTags = hashTags;
                Portrait = portrait;
                TwitterHandle = twitterHandle;
                Name = name;
                ProjectId = projectId;
                FameReward = fame;
                Label = label;
                ScriptName = scriptName;
                // The project is looked up even for ID 0, but only a nonzero ID with a found
                // project overrides the fame: fame 5 with project ID 0 keeps 5, while a project ID
                // 12 that resolves replaces 5 with the project's GetAwardedFame().
                TelrotecProject project = gtSingleton<TelrotecProjectManager>.Instance.GetProject(projectId);
                if (projectId != 0 && project != null)
                {
                    FameReward = project.GetAwardedFame();
                }
            }
        }

        /// <summary>
        /// Resources path prefix and file name, joined to load the fallback portrait when the NPC
        /// or its portrait can't be found.
        /// </summary>
        private const string PortraitsPath = "TwitterPortraits/";
        private const string defaultPortrait = "twitter_default";

        /// <summary>
        /// NPC key used to look up portrait, handle and display name; for procedural scripts it is
        /// populated before the lookup.
        /// </summary>
        public string CharacterId = null;
        public string Message = null;
        public string HashTags = null;
        public string OverrideName = null;
        public string OverrideTwitterHandle = null;
        public string Label = null;
        public int ProjectId = 0;
        /// <summary>
        /// Fame passed to every TweetData, but TweetData replaces it with the project's awarded
        /// fame when the project ID resolves to a project.
        /// </summary>
        public float NonProjectFameReward = 0.0f;
        /// <summary>
        /// These three flags and NotificationType are copied onto each queued TweetNotification.
        /// </summary>
        public bool AllowInterior = true;
        public bool AllowExterior = true;
        public bool AllowCrib = true;
        public GameNotificationType NotificationType;

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.ShowTwitter;
        }

        /// <summary>
        /// Uses the override format only when both override name and handle are non-empty; that
        /// format leaves out CharacterId.
        /// </summary>
        public override string GetSummary()
        {
            if (!string.IsNullOrEmpty(OverrideName) && !string.IsNullOrEmpty(OverrideTwitterHandle))
            {
                return String.Format("Name: {0}, TwHandle: {1}, Message: {2}, HashTags: {3}, ",
                                  OverrideName, OverrideTwitterHandle, Message, HashTags);
            }
            return String.Format("CharId: {0}, Message: {1}, HashTags: {2}, Name: {3}, TwHandle: {4}",
                                  CharacterId, Message, HashTags, OverrideName, OverrideTwitterHandle);
        }

        /// <summary>
        /// Returns false when BuildTweetData yields null, and nothing is queued then. Otherwise a
        /// notification is always queued, and the return is true only when the tweet has a nonzero,
        /// possibly remapped, project ID.
        /// </summary>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            TweetData tweet = BuildTweetData(instance.scriptName, instance);
            if (tweet == null)
            {
                return false;
            }

            if (tweet.ProjectId != 0)
            {
                TweetNotification notification = new TweetNotification(tweet, instance);
                notification.AllowInterior = this.AllowInterior;
                notification.AllowExterior = this.AllowExterior;
                notification.AllowCrib = this.AllowCrib;
                notification.NotificationType = this.NotificationType;
                GameNotificationManager.Instance.AddGameNotification(notification);
                return true;
            }
            else
            {
                // Non-project tweets are queued without the script instance, and this path returns
                // false.
                TweetNotification notification = new TweetNotification(tweet, null);
                notification.AllowInterior = this.AllowInterior;
                notification.AllowExterior = this.AllowExterior;
                notification.AllowCrib = this.AllowCrib;
                notification.NotificationType = this.NotificationType;
                GameNotificationManager.Instance.AddGameNotification(notification);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Builds the tweet from this action's fields. When the instance's script is procedural, it
        /// applies procedural substitution from the instance's first quest package; with a null
        /// instance no substitution happens. Returns null only when the NPC list is missing or
        /// empty.
        /// </summary>
        public TweetData BuildTweetData(string scriptName, ScriptManager.ScriptInstance instance = null)
        {
            StarNPCPrefabManager npcManager = gtGameManager.instance.GetComponent<StarNPCPrefabManager>();
            // A missing or empty NPC list stops the build and logs an error against the instance.
            if (npcManager.npcAssetList == null || npcManager.npcAssetList.NpcList.Count == 0)
            {
                ScriptManager.Instance.LogScriptError("No valid NPC list found when trying to show tweet", instance);
                return null;
            }

            string charName = CharacterId;
            if (instance != null && instance.script.IsForProcedural)
            {
                charName = ProceduralsManager.StringPopulate(instance.script.questPackages[0].name, charName);
            }
            NPCData data = npcManager.GetNPC(charName);

            string msg = Message;
            if (instance != null && instance.script.IsForProcedural)
            {
                msg = ProceduralsManager.StringPopulate(instance.script.questPackages[0].name, msg);
            }
            // Message and hashtags also go through the variable table after procedural
            // substitution; the handle and name overrides below do not.
            msg = gtVariableTable.FillInString(msg);

            string hash = HashTags;
            if (instance != null && instance.script.IsForProcedural)
            {
                hash = ProceduralsManager.StringPopulate(instance.script.questPackages[0].name, hash);
            }
            hash = gtVariableTable.FillInString(hash);

            string overrideTwitter = OverrideTwitterHandle;
            if (instance != null && instance.script.IsForProcedural)
            {
                overrideTwitter = ProceduralsManager.StringPopulate(instance.script.questPackages[0].name, overrideTwitter);
            }

            string overrideName = OverrideName;
            if (instance != null && instance.script.IsForProcedural)
            {
                overrideName = ProceduralsManager.StringPopulate(instance.script.questPackages[0].name, overrideName);
            }

            int projectId = ProjectId;
            if (instance != null && instance.script.IsForProcedural)
            {
                projectId = ProceduralsManager.GetProjectID(instance.script.questPackages[0].name, projectId);
            }

            TweetData tweet;
            // With no NPC found, the tweet still goes out with the default portrait, and its
            // handle and name come only from the overrides, which may be null or empty. The
            // warning shows the unpopulated CharacterId.
            if (data == null)
            {
                ScriptManager.Instance.LogScriptWarning("No NPC Data for Show Twitter action: " + CharacterId, instance);
                Sprite defaultSprite = Resources.Load<Sprite>(PortraitsPath + defaultPortrait);
                tweet = new TweetData(msg, hash, defaultSprite, overrideTwitter, overrideName, projectId, Label, scriptName, NonProjectFameReward);
            }
            else
            {
                // Portrait fallback order: the NPC's assigned sprite, then loading its
                // TweetPortraitPath, then the default portrait with a warning.
                Sprite portrait = data.TweetPortrait;
                if (portrait == null)
                {
                    portrait = Resources.Load<Sprite>(data.TweetPortraitPath);
                }

                if (portrait == null)
                {
                    ScriptManager.Instance.LogScriptWarning("Npc doesn't have an attachd twitter portriat :" + CharacterId, instance);
                    portrait = Resources.Load<Sprite>(PortraitsPath + defaultPortrait);
                }

                // An empty or null override falls back to the NPC's own handle or display name.
                string twitterHandle = String.IsNullOrEmpty(overrideTwitter) ? data.TwitterHandle : overrideTwitter;
                string dName = String.IsNullOrEmpty(overrideName) ? data.DisplayName : overrideName;
                tweet = new TweetData(msg, hash, portrait, twitterHandle, dName, projectId, Label, scriptName, NonProjectFameReward);
            }
            
            return tweet;
        }

        /// <summary>
        /// Joins the parameters with "-" between entries; NonProjectFameReward, the Allow flags and
        /// NotificationType aren't part of it.
        /// </summary>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string IDString = String.Empty;

            IDString += FormatParameter("Character ID", CharacterId, UseMarkup) + "-";
            IDString += FormatParameter("Message", Message, UseMarkup) + "-";
            IDString += FormatParameter("Hash Tags", HashTags, UseMarkup) + "-";
            IDString += FormatParameter("Override Name", OverrideName, UseMarkup) + "-";
            IDString += FormatParameter("Override Twitter Handle", OverrideTwitterHandle, UseMarkup) + "-";
            IDString += FormatParameter("ProjectId", ProjectId, UseMarkup) + "-";
            IDString += FormatParameter("Label", Label, UseMarkup);

            return IDString;
        }
    }
}
