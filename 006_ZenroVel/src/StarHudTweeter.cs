/*
 * Shows queued social posts one at a time in a sliding HUD panel and applies their effects when
 * the panel is closed. A post is a TweeterInfo built from a list-file name and a row index. Its
 * constructor picks the row (given after ':' or chosen at random), fills the body and hashtags
 * from a variant chosen by performance and fame, and stamps the creation time. QueueTweeter hands
 * new posts to StarPlayerInfo's list. Update shows the first post whose delay has elapsed, but
 * only while none is active and no phone call is in progress. Closing applies fame, sets
 * variables, fires quest events and grants rewards, then slides the panel away; when the tween
 * completes, the post is removed from the player's list by its stored index.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections.Generic;
using System.Globalization;

using pellaNo;
using pellaNo.UI;
using pellaNo.Manager;
using Manager = pellaNo.Manager;

public class StarHudTweeter : MonoBehaviour {

	[Serializable]
	public class TweeterInfo {
        /// <summary>
        /// Set to gtTimer.CurrentRealTime at creation. Update shows the post once the elapsed time
        /// reaches duration.
        /// </summary>
        public UInt64 startTime;
		/// <summary>
		/// The delay before showing, in gtTimer units. QueueTweeter passes 0, so its posts are
		/// eligible on the next Update.
		/// </summary>
		public uint duration;
		public float fame;
        public int tweetListIndex;
		public string tweetListFile = "";
		public string body = "";
        public string hashtags { get; set; }
        public string additionalEvents = "";

        public TweeterInfo(uint p_Duration, float p_Fame, string p_TweetList, float p_Performance = -1) {
			// "intro:3" gives file "intro" and index 3. "intro" alone takes a random index from
			// the file's ":name" list. An empty string leaves split empty and split[0] throws, and
			// a non-numeric index makes Int32.Parse throw.
			string[] split = p_TweetList.Split(new char[] {':'}, StringSplitOptions.RemoveEmptyEntries);
			tweetListFile = split[0];
			fame = p_Fame;
			
			if(split.Length > 1) {
				tweetListIndex = Int32.Parse(split[1]);
			}
			else {
                // The integer Random.Range excludes its upper bound, so the index stays within the
                // ":name" list.
                tweetListIndex = UnityEngine.Random.Range(0, gtVariableTable.ListManager.GetListSize(tweetListFile + ":name"));
			}

            // Picks the text variant. The default performance of -1 uses the plain lists and
            // exactly 1 uses the 5star lists. Otherwise fame decides: for example, performance 0.5
            // with fame -2 reads ":body_loss", and fame 3 reads ":body_gain".
            if (p_Performance == -1)
            {
                body = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":body"), tweetListIndex));
                hashtags = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":hashtags"), tweetListIndex));
			}
			else if (p_Performance == 1) {
                body = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":body_5star"), tweetListIndex));
                hashtags = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":hashtags_5star"), tweetListIndex));
            }
			else if (fame <= 0) {
                body = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":body_loss"), tweetListIndex));
                hashtags = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":hashtags_loss"), tweetListIndex));
            }
			else if (fame > 0) {
                body = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":body_gain"), tweetListIndex));
                hashtags = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":hashtags_gain"), tweetListIndex));
			}

			duration = p_Duration;
            startTime = gtTimer.CurrentRealTime;
		}

        /// <summary>
        /// Restores a saved post as it was stored, without choosing a new row or text.
        /// </summary>
        public TweeterInfo(PlayerSave.TweetInfo ti) {
            startTime = ti.startTime;
            duration = ti.duration;
            fame = ti.fame;
            tweetListIndex = ti.tweetListIndex;
            tweetListFile = ti.tweetListFile;
            body = ti.body;
            hashtags = ti.hashtags;
            additionalEvents = ti.additionalEvents;
		}

		/// <summary>
		/// Fires quest events from two strings of the form "name:param:param;name2:param". Each
		/// segment becomes one QuestEventData, with the first token as its type and the rest as
		/// params in order. The ":events" row goes first, then additionalEvents; empty segments are
		/// skipped, and the default "" adds no events.
		/// </summary>
		public void TweetActivateEvents() {
            string eventString = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":events"), tweetListIndex));
			
			//first separate by semi-colons ';'
			string[] eventSplit = eventString.Split (new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < eventSplit.Length; i++) {

				//then split each one by colons ':'
				string[] colonSplit = eventSplit[i].Split (new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries );
				
				QuestEventData data = new QuestEventData();
				
				//event name will be first
				data.eventType = colonSplit[0];
				
				List<string> eventParams = new List<string>();
				//any remaining params
				for(int eventParam = 1; eventParam < colonSplit.Length; eventParam++) {
					eventParams.Add(colonSplit[eventParam]);
				}
				data.eventParams = eventParams;
				
				
				//Finally set off the event
				StarQuestEventHandler.QuestEvent(data);

			}

            eventSplit = additionalEvents.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < eventSplit.Length; i++)
            {
                //then split each one by colons ':'
                string[] colonSplit = eventSplit[i].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                QuestEventData data = new QuestEventData();

                //event name will be first
                data.eventType = colonSplit[0];

                List<string> eventParams = new List<string>();
                //any remaining params
                for (int eventParam = 1; eventParam < colonSplit.Length; eventParam++)
                {
                    eventParams.Add(colonSplit[eventParam]);
                }
                data.eventParams = eventParams;


                //Finally set off the event
                StarQuestEventHandler.QuestEvent(data);
            }
		}
		
		/// <summary>
		/// Each "name=value" segment sets the named variable to the integer value. "NO_VARS" is
		/// skipped, and a segment without '=' or with a non-integer value throws.
		/// </summary>
		public void TweetSetVars() {
			//set variables from each tweet response
            string varString = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":vars"), tweetListIndex));
			
			//first separate by semi-colons ';'
			string[] varSplit = varString.Split (new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < varSplit.Length; i++) {
				if (varSplit[i].Equals("NO_VARS"))
					continue;

				//then split each one by equals signs '='
				string[] equalsSplit = varSplit[i].Split (new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries );
				
				//set the actual variable
				string variableName = equalsSplit[0];
				string variableValue = equalsSplit[1];
				gtVariableTable.SetValue(variableName, Int32.Parse(variableValue));
			}
		}
		
		/// <summary>
		/// Each "type=amount" segment generates that reward at position and, when analytics exists,
		/// logs a tweet-sourced event tagged "file:index". "NO_REWARD" is skipped. Unlike the other
		/// rows, this string is used as stored, without FillInString.
		/// </summary>
		public void TweetGiveRewards(Vector3 position) {
            string rewardString = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":rewards"), tweetListIndex);
			
			//first separate by semi-colons ';'
			string[] rewardSplit = rewardString.Split (new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < rewardSplit.Length; i++) {
				if (rewardSplit[i].Equals("NO_REWARD"))
					continue;
				
				//then split each one by equals signs '='
				string[] equalsSplit = rewardSplit[i].Split (new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
				Manager.gtRewardManager.Instance.GenerateReward(position, equalsSplit[0], Int32.Parse(equalsSplit[1]));
				if (StarAnalytics.exists ()) {
					StarAnalyticsEvents.SourceEvent(equalsSplit[0], "tweet", tweetListFile + ":" + tweetListIndex, Int32.Parse(equalsSplit[1]));
				}
			}
		}

        /// <summary>
        /// Copies every field into the save form, the inverse of the PlayerSave.TweetInfo
        /// constructor.
        /// </summary>
        public PlayerSave.TweetInfo ToProtoForm() {
            PlayerSave.TweetInfo newTweet = new PlayerSave.TweetInfo ();
            newTweet.startTime = startTime;
            newTweet.duration = duration;
            newTweet.fame = fame;
            newTweet.tweetListIndex = tweetListIndex;
            newTweet.tweetListFile = tweetListFile;
            newTweet.body = body;
            newTweet.hashtags = hashtags;
            newTweet.additionalEvents = additionalEvents;
            return newTweet;
        }
	}
	
	public GameObject tweeter;
    public GameObject container;

	public Image displayPicture;
	public Text characterName;
	public Text handle;
	public Text bodyText;
    public Text hashTags;
    public Text fans;
	
	/// <summary>
	/// Cleared at the start of OnCloseButtonClicked, so fame and rewards are applied once per shown
	/// post.
	/// </summary>
	public bool m_IsTweetOpen = false;

	/// <summary>
	/// The position in StarPlayerInfo.m_Tweeters of the shown post, used to remove it after the
	/// hide tween. It assumes the list keeps its order while the panel is open.
	/// </summary>
	private int m_TweetIndex;
	
	// Member Variables

	private TweeterInfo activeTweet = null;

	
	/// <summary>
	/// Filled in Start from the object named "BottomHudObject", if it exists.
	/// </summary>
	private StarBottomRightHud m_BottomHud = null;
	
	/// <summary>
	/// The first instance becomes the static Instance. Any later one on a different GameObject
	/// destroys its own GameObject immediately.
	/// </summary>
	public void Awake() {		
		if (s_HTinstance != null) {
			if (s_HTinstance.gameObject != gameObject) {
				DestroyImmediate(gameObject);
			}
		} else {
			s_HTinstance = this;
		}
	}
	
	private void ShowTweeter(TweeterInfo tweet) {
		activeTweet = tweet;

        String gfxDirectory = gtHelpers.GetIs2xDevice() ? "_2x/" : "/";
        // On 2x devices the portrait is loaded from ".../sprites_2x/<image_name>", otherwise from
        // ".../sprites/<image_name>".
        displayPicture.sprite = (Sprite) Resources.Load("Images/TweeterPortraitsInBuild/sprites" + gfxDirectory + gtVariableTable.ListManager.GetItemAtIndex(activeTweet.tweetListFile + ":image_name", activeTweet.tweetListIndex), typeof(Sprite));
        characterName.text = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(activeTweet.tweetListFile + ":name", activeTweet.tweetListIndex));
        handle.text = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(activeTweet.tweetListFile + ":handle", activeTweet.tweetListIndex));
		bodyText.text = activeTweet.body;
        hashTags.text = activeTweet.hashtags;

        // A preview of the fan change: the fan count after adding this post's fame, minus current
        // fans. With 100 fans and a result of 112, it shows "+12 fans" in green. A negative change
        // shows in red, and zero leaves the label empty.
        int curFansFromFame = StarUtilities.GetNumFans(StarPlayerInfo.Instance.m_CurFame + activeTweet.fame) - StarPlayerInfo.Instance.m_CurFans;
        if(curFansFromFame == 0) {
            fans.text = "";
        }
        else if(curFansFromFame < 0) {
            fans.text = (curFansFromFame) + " fans";
            fans.color = new Color(180.0f / 255, 0, 0);
        }
        else {
            fans.text = "+" + curFansFromFame + " fans";
            fans.color = new Color(0, 180.0f / 255, 0);
        }

		// Sizes the panel to the body's preferred height plus 200, so long bodies fit, before
		// sliding the container up to y -55.
		tweeter.GetComponent<RectTransform>().sizeDelta = new Vector2(tweeter.GetComponent<RectTransform>().sizeDelta.x, bodyText.preferredHeight + 200);
		container.GetComponent<gtImage>().AddTween(500, gtTweener.EProgressStyle.EaseOut, true, true).TweenYRect(-55);

		m_IsTweetOpen = true;
	}

	/// <summary>
	/// Runs when the hide tween finishes. activeTweet stays set until this point, so Update shows
	/// no other post during the slide-out. Unloading unused assets releases the portrait sprite.
	/// </summary>
	public void CloseTweeterFinished(gtEvent e) {
		Resources.UnloadUnusedAssets();
		activeTweet = null;
		StarPlayerInfo.Instance.RemoveTweet(m_TweetIndex);
	}
	
	public void HideTweeter() {
		container.GetComponent<gtImage>().AddTween(500, gtTweener.EProgressStyle.EaseOut, true, true).
			TweenYRect(-500).WithCallback(CloseTweeterFinished);
	}
	
	/// <summary>
	/// Creates the post with no delay and the default performance, so the plain text variant is
	/// used.
	/// </summary>
	public void QueueTweeter(string tweetlist, float newFans) {
		TweeterInfo tweet = new TweeterInfo(0, newFans, tweetlist);
		StarPlayerInfo.Instance.QueueTweeter(tweet);
	}
	
	/// <summary>
	/// Order matters: fame is applied first, then variables, events and rewards. Rewards spawn at
	/// this component's position, and only then does the panel start hiding.
	/// </summary>
	public void OnCloseButtonClicked() {
		if (!m_IsTweetOpen)
			return;
		StarPlayerInfo.Instance.AddFame(StarUtilities.FameAddAmount(StarPlayerInfo.Instance.m_CurFame, activeTweet.fame));
		m_IsTweetOpen = false;

		activeTweet.TweetSetVars();
		activeTweet.TweetActivateEvents();
		activeTweet.TweetGiveRewards(transform.position);

		HideTweeter();

	}
	
	// Use this for initialization
	void Start () {
		GameObject bottomHudObject = GameObject.Find("BottomHudObject");
		if(bottomHudObject && m_BottomHud == null)
		{
			m_BottomHud = bottomHudObject.GetComponent<StarBottomRightHud>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Checks the queue every frame. After ShowTweeter sets activeTweet, the remaining posts
		// fail the test, so only the first ready post is shown.
		for (int i=0; i < StarPlayerInfo.Instance.m_Tweeters.Count; ++i)
		{
			if(activeTweet == null && !StarPhoneChatWindow.Instance.m_InPhoneCall && (gtTimer.CurrentRealTime - StarPlayerInfo.Instance.m_Tweeters[i].startTime >= StarPlayerInfo.Instance.m_Tweeters[i].duration)) {
				List<TweeterInfo> tweeters = new List<TweeterInfo>(StarPlayerInfo.Instance.m_Tweeters);
				ShowTweeter(tweeters[i]);
				m_TweetIndex = i;
			}
		}
	}

   /// <summary>
   /// Like Update, but ignores each post's delay, showing the first queued post immediately.
   /// </summary>
   public void DebugGetLatestTweet()
   {
      for (int i=0; i < StarPlayerInfo.Instance.m_Tweeters.Count; ++i)
	  {
         if(activeTweet == null && !StarPhoneChatWindow.Instance.m_InPhoneCall) {
               List<TweeterInfo> tweeters = new List<TweeterInfo>(StarPlayerInfo.Instance.m_Tweeters);
               ShowTweeter(tweeters[i]);
               m_TweetIndex = i;
		 }
     }
   }

	/// <summary>
	/// Quest-event entry point. With two or more params, '#' in the list name becomes ':' (so
	/// "file#3" selects row 3), and the fame is parsed with invariant culture, so "1.5" reads the
	/// same in every locale. With one param, the name is used unchanged and fame is 0. With no
	/// params, the index throws.
	/// </summary>
	public static void showTweeter(QuestEventData eventData)
	{
		if(eventData.eventParams.Count > 1)
		{
			Instance.QueueTweeter(eventData.eventParams[0].Replace("#",":"),float.Parse(eventData.eventParams[1], CultureInfo.InvariantCulture));
		}
		else
		{
			Instance.QueueTweeter(eventData.eventParams[0],0);
		}
	}
	
	/// <summary>
	/// Set by Awake; Instance returns null until then.
	/// </summary>
	protected static StarHudTweeter s_HTinstance = null;
	public static StarHudTweeter Instance {
		get {
			if(s_HTinstance == null) {
			}
			
			return s_HTinstance;
		}
	}
}
