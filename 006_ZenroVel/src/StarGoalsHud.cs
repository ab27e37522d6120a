/*
 * Drives the top-right goals HUD: one line of text for the focused quest's first incomplete goal,
 * a rush button, a collect button, and a panel of quest cards that slides in and out with tweens.
 * SetHighestPriorityQuest picks the focused quest by falling through a manual selection, working
 * projects nearest to finishing, quests with the least time remaining, priority among quests with
 * no cooldown, and finally the shortest goal timer. Text is built by GetShortText, which first has
 * SetGoalVariables write values into gtVariableTable and then fills a template from the goal's
 * shorthand. Goals, completed quests and the saved selection live on QuestUIManager and are shared
 * with other code. goalsTweening holds off new open or close requests until the container tween's
 * callback runs, and dontChangeText freezes the text while the completion animation plays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.UI;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.GameSystems;

// This is the class that controls the top right hud and all the things that can happen in it
// such as the goal card opening up, the quest focus being updated and so on.

public class StarGoalsHud : MonoBehaviour
{
	/// <summary>
	/// Parent of the instantiated cards. Its anchored y at Start is the closed position, and
	/// opening moves it up by the total card size plus 100.
	/// </summary>
	public GameObject				m_GoalCardContainer;
	/// <summary>
	/// Prefab that is cloned once per quest card. It must carry a StarGoalsCard component, because
	/// OpenQuestPage and TaskSelected read it without a null check.
	/// </summary>
	public GameObject 				m_GoalCard;
	public GameObject 				m_TitleBackground;
	
	public gtImage 					m_GoalIcon;
	public gtImage 					m_GoalGlow;
	
	public ParticleSystem			m_ParticleGlow;
	public GameObject				m_CollectButton;
    public GameObject               rushButton;
    public UnityEngine.UI.Text      rushText;
	public gtUIText 				m_FocusQuest;
	public gtImage 					m_GoalWindow;
	
	/// <summary>
	/// Cards made by OpenQuestPage. UpdateHudBar destroys and clears them when the close tween
	/// ends, and TaskSelected walks them to move the focus highlight.
	/// </summary>
	private List<GameObject>		m_QuestCards = new List<GameObject>();
	
	/// <summary>
	/// The focused quest. Only SetHighestPriorityQuest sets it to a value (Start clears it), and
	/// UpdateGoalBar, Update and FinishComplete do nothing with it while it is null.
	/// </summary>
	private ActiveQuest				m_ActiveQuestData = null;
    /// <summary>
    /// The quest last passed to AddQuest. When quests tie, GetTieBreaker uses it to favour a
    /// different quest over this one.
    /// </summary>
    private ActiveQuest             m_NewlyAddedQuestData = null;

	/// <summary>
	/// Rest positions captured in Start. The close tweens return to these, and the open tweens move
	/// the title and rush button by fixed amounts below them.
	/// </summary>
	float 							hudStartPos;
	float							titleStartPos;
    float                           rushButtonStartPos;
	
	bool m_HudOpen = false;
	bool m_CollectOpen = false;
	bool m_GoalsOpen = false;
	
	/// <summary>
	/// True during the first part of the completion animation, so that UpdateGoalBar leaves the
	/// completed goal's text on screen.
	/// </summary>
	bool dontChangeText = false;
	/// <summary>
	/// Set when the focused quest is collected. After the animation ends, PlayTaskCompleteAnimation
	/// clears it and picks the focus again.
	/// </summary>
	bool collectWasClickedDuringAnimation = false;
	
    /// <summary>
    /// Blocks overlapping open and close tweens. Only UpdateHudBar clears it, when the container
    /// tween finishes.
    /// </summary>
    bool goalsTweening = false;

	protected static StarGoalsHud s_GHInstance = null;
	
	public static StarGoalsHud Instance
	{
		get{
			if( s_GHInstance == null ){
			}
			return s_GHInstance;
		}
	}
	
	/// <summary>
	/// The first instance registers itself. A later instance on another GameObject destroys its own
	/// GameObject straight away.
	/// </summary>
	public void Awake(){
		if( s_GHInstance != null ){
			if( s_GHInstance.gameObject != gameObject ){
				DestroyImmediate(gameObject);
			}
		}else{
			s_GHInstance = this;
			 
		}
	}
	
	// Use this for initialization
	void Start () {
        // Read before any tween runs, so this is the closed position that GoalWindowClose returns
        // to.
        hudStartPos = m_GoalCardContainer.GetComponent<RectTransform>().anchoredPosition.y;
        // Take the anchored position of the title bar and set out its off screen point and the point we want to set it down to when opening the hud
        titleStartPos = m_TitleBackground.GetComponent<RectTransform>().anchoredPosition.y - 30;
        // Shifted by 31 below its layout position, in the same way the title is shifted by 30.
        rushButtonStartPos = rushButton.GetComponent<RectTransform>().anchoredPosition.y - 31;
          

            m_GoalsOpen = false;
            m_CollectButton.SetActive(false);

            // Both are started by hand here rather than left to Unity's order.
            // PlayTaskCompleteAnimation also calls m_FocusQuest.Start when its text is null, and
            // SetShortHandFocus skips writing while it is null.
            m_FocusQuest.Start();
            m_GoalWindow.Start();
            m_ActiveQuestData = null;
            m_NewlyAddedQuestData = null;
            m_HudOpen = false;
            m_CollectOpen = false;


            // Each AddQuest overwrites m_NewlyAddedQuestData, so after the loop it holds the last
            // goal's quest. Its UpdateGoalBar call does nothing yet because no quest has focus.
            for (int i = 0; i < QuestUIManager.Instance.m_goals.Count; i++) {
                AddQuest(QuestUIManager.Instance.m_goals[i].goalData);
            }
            SetHighestPriorityQuest();
            // This funciton here is not really needed but is called every startup of the game just to make sure
            // that quests whos data structures were loaded are still up to date
            QuestDataManager.Instance.CheckCompletedQuests();
        
	}
	
	/// <summary>
	/// Runs every frame. The rush button is shown only when quest_wait_time is set, is not empty
	/// and is not the general_done text; SetGoalVariables writes that value for the focused time
	/// goal.
	/// </summary>
	public void Update() {
		if( QuestUIManager.Instance == null ){
			return;
		}

		if( QuestUIManager.Instance.m_goals.Count == 0 )
		{
			m_FocusQuest.text.text = gtVariableTable.GetString("goals_no_quest");
			rushButton.SetActive(false);
		}
		else
		{
			string timeRemaining = string.Empty;
			if (gtVariableTable.StringExists("quest_wait_time")) {
				timeRemaining = gtVariableTable.GetString("quest_wait_time");
			}
			
			if(timeRemaining != null && timeRemaining != gtVariableTable.GetString("general_done") && timeRemaining != string.Empty) {
				rushButton.SetActive(true);
				rushText.text = "(" + timeRemaining + ")";
			}else{
				rushButton.SetActive(false);				
			}
		}
		
		// m_CollectOpen latches, so the button is enabled and the sound plays once rather than
		// every frame. OnClickCollect resets it.
		if(QuestUIManager.Instance.m_completedQuests.Count > 0 && !m_CollectOpen) {
			m_CollectOpen = true;
			m_CollectButton.SetActive(true);
			StarSFXManager.TriggerSFX(sfxTriggerEvent.OnQuestComplete);
		}

		// Update any time based quests
		if( m_ActiveQuestData != null ){
			for( int i = 0; i < m_ActiveQuestData.activeGoals.Count; i++ ){
				if (m_ActiveQuestData.activeGoals[i].currentStatus == GoalStatus.Incomplete){
					if( m_ActiveQuestData.activeGoals[i].linkedGoal.goalTypeName == "time" ){
						UpdateGoalBar();
					}else{
						break;
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Only records the quest and refreshes the text. It does not change which quest has focus.
	/// </summary>
	public void AddQuest( ActiveQuest quest ){
        // Store the quest in this variable
        m_NewlyAddedQuestData = quest;
        UpdateGoalBar();
        

    }

    /// <summary>
    /// Builds the focused quest's card first with focus, then one unfocused card for each other
    /// goal, skipping the focused quest by idHash. offset is passed by ref through every CreateCard
    /// call, which lets each card be placed after the previous one. Returns the summed card sizes
    /// for the open tween. m_ActiveQuestData must be set.
    /// </summary>
    public float OpenQuestPage(){
        float sizeInUnits = 0;
        
        Vector2 offset = Vector2.zero;
        
        // Create the header
        GameObject header = Instantiate(m_GoalCard);
        header.transform.SetParent(m_GoalCardContainer.transform);
        header.transform.localScale = Vector3.one;
        
        StarGoalsCard current = header.GetComponent<StarGoalsCard>();
        current.CreateCard(m_ActiveQuestData, ref offset);

        current.SetCardFocus(true);  //Focus the new quest card
        m_QuestCards.Add(header);
        
        sizeInUnits += current.GetSize();

		for( int i = 0; i < QuestUIManager.Instance.m_goals.Count; i++){
			
			// already created this one
			if(QuestUIManager.Instance.m_goals[i].goalData.idHash ==  m_ActiveQuestData.idHash){
				continue;
			}
			
            header = Instantiate(m_GoalCard);
            header.transform.SetParent(m_GoalCardContainer.transform);
            header.transform.localScale = Vector3.one;
            current = header.GetComponent<StarGoalsCard>();
            current.CreateCard(QuestUIManager.Instance.m_goals[i].goalData, ref offset);

            current.SetCardFocus(false);
            m_QuestCards.Add(header);
            sizeInUnits += current.GetSize();
        }
        return sizeInUnits;
    }
	
	/// <summary>
	/// Target y is the current y plus the card sizes plus 100. Example: container at -40 with cards
	/// of 120 and 80 gives 260. The callback gets false, so UpdateHudBar marks the window open and
	/// keeps the cards.
	/// </summary>
	public void GoalWindowOpen(){
        if (QuestUIManager.Instance.m_goals.Count == 0) {
            return;
        }
		if(goalsTweening) {
			return;
		}
		
		goalsTweening = true;
		
		// The Animator is turned off before tweening; PlayTaskCompleteAnimation turns it back on
		// when it needs it.
		Animator animator = gameObject.GetComponent<Animator>();
		animator.enabled = false;
        float addPosition = OpenQuestPage();
        float currentCardPosition = m_GoalCardContainer.GetComponent<RectTransform>().anchoredPosition.y + addPosition + 100;

        gtTweener.AddTween( m_GoalCardContainer.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseInOut, true , false).TweenY( currentCardPosition).WithCallback( UpdateHudBar, false);
		gtTweener.AddTween(	m_TitleBackground.GetComponent<gtUIText>(), 500, gtTweener.EProgressStyle.EaseInOut, true , false).TweenY( titleStartPos - 50);
		gtTweener.AddTween(	rushButton.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseInOut, true , false).TweenY( rushButtonStartPos - 100);
	}
	
	/// <summary>
	/// Does not check m_GoalsOpen, so TaskSelected can call it directly. The callback gets true, so
	/// the cards are destroyed once the panel is back at its rest position.
	/// </summary>
	public void GoalWindowClose(){
		if(goalsTweening) {
			return;
		}
		
		goalsTweening = true;
		
		gtTweener.AddTween( m_GoalCardContainer.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseInOut, true , false).TweenY( hudStartPos).WithCallback( UpdateHudBar, true);
		gtTweener.AddTween(	m_TitleBackground.GetComponent<gtUIText>(), 500, gtTweener.EProgressStyle.EaseInOut, true , false).TweenY( titleStartPos);
		gtTweener.AddTween(	rushButton.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseInOut, true , false).TweenY( rushButtonStartPos);
	}
	
	public bool IsGoalsOpen(){
		return m_GoalsOpen;
	}
	
	/// <summary>
	/// The grandparent must carry a StarBottomRightHud. m_GoalsOpen changes only when a tween ends,
	/// so a toggle made during a tween is dropped by the goalsTweening guard.
	/// </summary>
	public void ToggleGoalsWindow() {
        transform.parent.parent.GetComponent<StarBottomRightHud>().OnContactsButtonClicked(0);

        if (m_GoalsOpen) {
			GoalWindowClose();  
		} else {
			GoalWindowOpen();
		}
	}
	
	/// <summary>
	/// The user data is true for the close tween and false for the open tween. m_GoalsOpen and
	/// m_HudOpen both end up true after opening, and the cards are destroyed only after closing.
	/// </summary>
	private void UpdateHudBar( gtEvent e ){
		goalsTweening = false;
		m_GoalsOpen = !(bool)e.UserData;
		
		bool opening = (bool)e.UserData;
		m_HudOpen = !opening;

		if (opening)
		{
			for (int i = 0; i < m_QuestCards.Count; i++)
			{
				Destroy(m_QuestCards[i]);
			}
			m_QuestCards.Clear();
		}
	}
	
	/// <summary>
	/// Saving the choice makes GetHighestPriorityQuest return it ahead of every automatic rule.
	/// Card focus is then matched against the new focus by idHash, and the window closes.
	/// </summary>
	public void TaskSelected( ActiveQuest p_ActiveQuest ){
		SaveQuestSelection(p_ActiveQuest);
		SetHighestPriorityQuest();
        
        for (int i = 0; i < m_QuestCards.Count; i++){
			if ( m_QuestCards[i].GetComponent<StarGoalsCard>().GetId() == m_ActiveQuestData.idHash){
				m_QuestCards[i].GetComponent<StarGoalsCard>().SetCardFocus(true);
				UpdateGoalBar();
			}else{
				m_QuestCards[i].GetComponent<StarGoalsCard>().SetCardFocus(false);
			}
		}
		GoalWindowClose();
		
	}
	
	/// <summary>
	/// StopAllCoroutines ends any completion sequence still running, so only one plays at a time.
	/// </summary>
	public void TaskComplete( ActiveQuest p_Quest, ActiveGoal p_CompletedQuest ){
		StopAllCoroutines();
		StartCoroutine( PlayTaskCompleteAnimation( p_Quest, p_CompletedQuest));
	}

	/// <summary>
	/// Clip lengths are looked up by name in the controller, falling back to 1.91 and 0 when a clip
	/// is missing. The text stays frozen through part one. FinishComplete then refreshes it, and
	/// once part two ends the Animator is turned off again.
	/// </summary>
	public IEnumerator PlayTaskCompleteAnimation(  ActiveQuest p_Quest, ActiveGoal p_CompletedQuest)
	{
		if(m_FocusQuest.text == null) { 
			m_FocusQuest.Start();
		}
		m_FocusQuest.text.text = GetShortText( p_Quest, p_CompletedQuest);

		Animator animator = gameObject.GetComponent<Animator>();
		dontChangeText = true;
		animator.enabled = true;
		animator.Play("GoalAnimationPartOne");
		
		float completeAnimDuration = 1.91f;
		
		float quickTravelDuration = 0f;
		RuntimeAnimatorController ac = animator.runtimeAnimatorController;
		for(int i = 0; i < ac.animationClips.Length; i++){
			
			if(ac.animationClips[i].name == "GoalAnimationPartOne") {
				completeAnimDuration = ac.animationClips[i].length;
			}
			
			if(ac.animationClips[i].name == "GoalAnimationPartTwo") {
				quickTravelDuration = ac.animationClips[i].length;
			}
			
		}
		
		yield return new WaitForSeconds(completeAnimDuration);
		
		dontChangeText = false;
		FinishComplete( p_Quest);
		
		yield return new WaitForSeconds(quickTravelDuration);
		
		animator.enabled = false;
		
		// If the focused quest was collected while this was playing, the focus is picked again now
		// that the animation no longer holds the text.
		if(collectWasClickedDuringAnimation ) {
			collectWasClickedDuringAnimation = false;
			SetHighestPriorityQuest();
			UpdateGoalBar();
		}
		
	}

	public void OnDestroy()
	{
		StopAllCoroutines();
	}
	
	/// <summary>
	/// Clears the saved selection only when it is this quest, so the next pick falls through to the
	/// automatic rules.
	/// </summary>
	public void FinishComplete( ActiveQuest p_Quest ){
		if( p_Quest == GetSavedQuestSelection() && p_Quest != null){
			ClearQuestSelection();
		}
		
		if(m_ActiveQuestData != null) {
			UpdateGoalBar();
		}
	}
	
	public void UpdateGoalBar(){
		if( dontChangeText ){
			return;
		}
				
		// Only Change text at this point we should change goals
		if(m_ActiveQuestData != null){
			SetShortHandFocus();			
		}
		
	}
	
	/// <summary>
	/// Shows the shorthand of the first incomplete goal of the focused quest. If there is no such
	/// goal, or no focused quest, it shows the goals_done_quest text instead.
	/// </summary>
	public void SetShortHandFocus(){
		
		// Sometimes our Update is called before our Start method, something is not behaving
		// the way we want in the build events seem to happen in another order, this fixes it
		if( m_FocusQuest.text == null ){
			return;
		}

		if(m_ActiveQuestData != null) {
			for( int i = 0; i < m_ActiveQuestData.activeGoals.Count; i++){
				if (m_ActiveQuestData.activeGoals[i].currentStatus == GoalStatus.Incomplete)
				{
					// Basically exit out at the task we are looking for
					m_FocusQuest.text.text = GetShortText( m_ActiveQuestData, m_ActiveQuestData.activeGoals[i]);
					return;
				}
			}
		}
		m_FocusQuest.text.text = gtVariableTable.GetString("goals_done_quest");
	}
	
	public void SetGoalVariables(ActiveQuest p_Quest, ActiveGoal p_Goal)
	{
		// Shorthand entries are separated by ';'. An entry that contains '=' is a key=value
		// assignment, and its value is filled in from the table before it is stored. Only the text
		// between the first and second '=' is used as the value.
		string[] goalShortHandSplit = p_Goal.linkedGoal.goalShortHand.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
		
		for( int i = 0; i < goalShortHandSplit.Length; i++){
			if( goalShortHandSplit[i].Contains("=") ){
				gtVariableTable.SetString( goalShortHandSplit[i].Split('=')[0], gtVariableTable.FillInString( goalShortHandSplit[i].Split('=')[1]));
			}
		}
		// Both location and project goals build a "%scene_path%" key from a scene name with "tut_"
		// removed, and fill quest_location_path from it; for every other goal type it stays empty.
		gtVariableTable.SetString( gtHelpers.Hash("quest_name"), p_Quest.linkedQuest.localizedName);
		gtVariableTable.SetString( gtHelpers.Hash("goal_name"), p_Goal.linkedGoal.localizedName);
		gtVariableTable.SetString( "quest_location_path", string.Empty);
		if( p_Goal.linkedGoal.goalTypeName == "location" ){
			string s = gtGameManager.GetLocationDataFromSceneName(p_Goal.linkedGoal.goalHashValue1).GetUnitySceneName();
			s = s.Replace("tut_", string.Empty );
			string s_path = "%" + s + "_path%";
			gtVariableTable.SetString("quest_location_path", gtVariableTable.FillInString(s_path));
			gtVariableTable.SetString(gtHelpers.Hash("quest_location"), gtGameManager.GetLocationDataFromSceneName(p_Goal.linkedGoal.goalHashValue1).LocationName);
		}
		
		if( p_Goal.linkedGoal.goalTypeName == "project" ){
			SProjectDef proj = ProjectManager.Instance.GetProjectDefByName( gtHelpers.Hash(p_Goal.linkedGoal.goalHashValue1) );
			
			// If the project is unknown, the method returns here, so quest_wait_time is not
			// updated on this call.
			if(proj == null){
				return;
			}

			
			string s = proj.workingStage.scenes[0].name;
			s = s.Replace("tut_", string.Empty );
			string s_path = "%" + s + "_path%";
			gtVariableTable.SetString("quest_location_path", gtVariableTable.FillInString(s_path));
			gtVariableTable.SetString( gtHelpers.Hash("quest_project"), proj.nameDesc);
			gtVariableTable.SetString( gtHelpers.Hash("quest_location"), gtGameManager.GetLocationDataFromSceneName(proj.workingStage.scenes[0].name).LocationName);
		}
		
		// The wait time and the rush button are touched only when p_Goal is the focused quest's
		// first incomplete goal. Calls for any other goal leave them alone.
		if(m_ActiveQuestData != null) {

			ActiveGoal currentGoal = null;
			for( int i = 0; i < m_ActiveQuestData.activeGoals.Count; i++){
				if (m_ActiveQuestData.activeGoals[i].currentStatus == GoalStatus.Incomplete)
				{
					currentGoal = m_ActiveQuestData.activeGoals[i];
					break;
				}
			}


			if(p_Goal == currentGoal){
				if( p_Goal.linkedGoal.goalTypeName == "time" ){
					uint timeRemaining = QuestDataManager.Instance.GetGoalTimeRemaining(p_Goal, p_Quest.startTime );
					// A goal with no time left, or one already complete, gets the general_done
					// text, and Update then hides the rush button.
					if( timeRemaining == 0 || p_Goal.currentStatus == GoalStatus.Complete){
						gtVariableTable.SetString( gtHelpers.Hash("quest_wait_time"), gtVariableTable.GetString("general_done") );
					}else{
						gtVariableTable.SetString( gtHelpers.Hash("quest_wait_time"), StarUtilities.GetTime( timeRemaining));
					}
				}else {
					gtVariableTable.SetString(gtHelpers.Hash("quest_wait_time"), string.Empty);
					rushButton.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// The template is the last entry without '=', filled in after SetGoalVariables has set its
	/// values. Example: "a=1;First;Second" gives the filled-in "Second". With no such entry, the
	/// filled-in goalName is used.
	/// </summary>
	public string GetShortText( ActiveQuest p_Quest, ActiveGoal p_Goal ){
		SetGoalVariables( p_Quest, p_Goal );
		string[] goalShortHandSplit = p_Goal.linkedGoal.goalShortHand.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
		
		string result = string.Empty;
		
		for( int i = 0; i < goalShortHandSplit.Length; i++){
			if( !goalShortHandSplit[i].Contains("=") ){
				result = goalShortHandSplit[i];
			}
		}
		
		if(result == string.Empty){
			return gtVariableTable.FillInString(p_Goal.linkedGoal.goalName);
		}
		result = gtVariableTable.FillInString(result);
		return result;
	}
	
	
	
	/// <summary>
	/// Collects the given quest, drops it from the completed and goal lists by idHash, then picks
	/// the focus again. Unlike OnClickCollect, it leaves the collect button and m_CollectOpen as
	/// they are.
	/// </summary>
	public void OnEmptyCollect( ActiveQuest awardQ ){
		
		if( awardQ != null && gtSingleton<QuestDataManager>.Exists()){
			QuestDataManager.Instance.CollectQuest(awardQ.idHash);
		}
		
		for(int i = 0; i < QuestUIManager.Instance.m_completedQuests.Count; i++){
			if(awardQ.idHash == QuestUIManager.Instance.m_completedQuests[i].idHash){
				QuestUIManager.Instance.m_completedQuests.RemoveAt(i);
			}
		}
		
		for(int i = 0; i < QuestUIManager.Instance.m_goals.Count; i++){
			if(awardQ.idHash == QuestUIManager.Instance.m_goals[i].goalData.idHash){
				// remove the reward from the list of quests we have no longer completed
				
				QuestUIManager.Instance.m_goals.RemoveAt(i);
			}
		}
		SetHighestPriorityQuest();
		UpdateGoalBar();

		// Refresh the chats to ensure that the quest doesn't hang around after we collected it.
		StarChatUIManager.Instance.RefreshChatWindows();
	}
	
	/// <summary>
	/// Needs a focused quest, because it reads m_ActiveQuestData.idHash.
	/// </summary>
	public void OnClickSkipButton(){
		StarTimeSkip.Instance.SetupDialog(m_ActiveQuestData.idHash);
	}
	
	/// <summary>
	/// Takes the next completed quest from QuestUIManager. Hiding the button and clearing
	/// m_CollectOpen lets Update show the button again next frame if more completed quests remain.
	/// </summary>
	public void OnClickCollect() {
		
		ActiveQuest awardQ = QuestUIManager.Instance.GetNextCompletedQuest();
		if( awardQ == null ){
			return;
		}

        if (awardQ != null && gtSingleton<QuestDataManager>.Exists())
        {
            QuestDataManager.Instance.CollectQuest(awardQ.idHash);
        }

        m_CollectOpen = false;
		
		if (m_CollectButton != null)
		{
			m_CollectButton.SetActive(false);
		}

        if (awardQ != null)
        {
            for (int i = 0; i < QuestUIManager.Instance.m_completedQuests.Count; i++)
            {
                if (awardQ.idHash == QuestUIManager.Instance.m_completedQuests[i].idHash)
                {
                    QuestUIManager.Instance.m_completedQuests.RemoveAt(i);
                }
            }

            for (int i = 0; i < QuestUIManager.Instance.m_goals.Count; i++)
            {
                if (awardQ.idHash == QuestUIManager.Instance.m_goals[i].goalData.idHash)
                {
                    // remove the reward from the list of quests we have no longer completed
                    QuestUIManager.Instance.m_goals.RemoveAt(i);
                }
            }
        }


		// Only when the collected quest had focus: the focus is picked now, and the flag makes the
		// animation pick it again when it ends.
		if( m_ActiveQuestData != null && awardQ != null){
    		if( m_ActiveQuestData.idHash == awardQ.idHash){
    			collectWasClickedDuringAnimation = true;
    			
    			SetHighestPriorityQuest();
    			UpdateGoalBar();
    		}
		}

		// Refresh the chats to ensure that the quest doesn't hang around after we collected it.
		StarChatUIManager.Instance.RefreshChatWindows();
	}

    /// <summary>
    /// The saved selection lives on QuestUIManager. While that is missing, saving and clearing do
    /// nothing and GetSavedQuestSelection returns null.
    /// </summary>
    public void SaveQuestSelection(ActiveQuest quest) {
        if (QuestUIManager.Instance != null) {
            QuestUIManager.Instance.m_savedQuest = quest;
        }
    }

    public void ClearQuestSelection() {
        if (QuestUIManager.Instance != null) {
            QuestUIManager.Instance.m_savedQuest = null;
        }
    }

    public ActiveQuest GetSavedQuestSelection() {
        if (QuestUIManager.Instance != null) {
            return QuestUIManager.Instance.m_savedQuest;
        }
        return null;
    }

    /// <summary>
    /// Pairs each active quest with every incomplete project goal whose instance is in the working
    /// stage, so a quest can appear more than once. A missing instance stops the scan of that
    /// quest's remaining goals.
    /// </summary>
    List<Pair<ActiveQuest, ProjectInstance>> GetActiveQuestProjectPairs() {
        var retVal = new List<Pair<ActiveQuest, ProjectInstance>>();
        var activeQuests = QuestDataManager.Instance.GetActiveQuests();
        foreach (var quest in activeQuests) {
            foreach (var goal in quest.activeGoals) {
                if (goal.currentStatus == GoalStatus.Incomplete &&
                    goal.linkedGoal.goalTypeName.Equals("project")) {
                    var p = ProjectManager.Instance.GetProjectInstanceByName(gtHelpers.Hash(goal.linkedGoal.goalHashValue1));
                    if (p == null){
                        break;
                    }
                    if (p.basicData.stage == StructureStage.kWorking) {
                        retVal.Add(new Pair<ActiveQuest, ProjectInstance>(quest, p));
                    }
                }
            }
        }
        return retVal;
    }

    /// <summary>
    /// Finish time minus the current real time, cast to int; the result is negative once the finish
    /// time has passed. Example: start 1000, duration 300, now 1200 gives 100.
    /// </summary>
    int RemainingTime(ProjectInstance P) {
        int finishTime = (int)P.basicData.stageStartedTime + (int)P.basicData.workingStageDuration;
        return finishTime - (int)gtTimer.CurrentRealTime;
    }

    /// <summary>
    /// Keeps the quests with the highest linkedQuest.priority. Example: priorities 3, 5, 5 leave
    /// the two quests with 5. On a tie it returns the first one that is not m_NewlyAddedQuestData,
    /// or picks at random when nothing was newly added. Callers pass only non-empty lists.
    /// </summary>
    ActiveQuest GetTieBreaker(List<ActiveQuest> tiedQuests) {
        var withBestPriority = new List<ActiveQuest>();
        int bestPriorityValue = int.MinValue;
        foreach (var quest in tiedQuests) {
            if (quest.linkedQuest.priority == bestPriorityValue) {
                withBestPriority.Add(quest);
            } else if (quest.linkedQuest.priority > bestPriorityValue) {
                withBestPriority.Clear();
                withBestPriority.Add(quest);
                bestPriorityValue = quest.linkedQuest.priority;
            }
        }
        if (withBestPriority.Count == 1) {
            return withBestPriority[0];
        }
        if (m_NewlyAddedQuestData == null){
            return withBestPriority[UnityEngine.Random.Range(0, withBestPriority.Count - 1)];
        }
        foreach (var quest in withBestPriority){
            if (quest == m_NewlyAddedQuestData) {
                continue;
            }
            return quest;
        }
        return m_NewlyAddedQuestData;
        
    }

    // We know we have 2 or more projects
    ActiveQuest GetActiveProjectQuest(List<Pair<ActiveQuest, ProjectInstance>> activeQPpairs) {
        if (activeQPpairs == null || activeQPpairs.Count == 0) {
            return null;
        }
        // Keeps the indexes of the smallest remaining time. Example: 50, 20, 20 keep indexes 1 and
        // 2, which then go to GetTieBreaker.
        List<int> closestTimeIndexes = new List<int>();
        closestTimeIndexes.Add(0);
        int closestTimeTillFinish = RemainingTime(activeQPpairs[0].Second);
        // because we know we have more than 1 project
        for (int i = 1; i < activeQPpairs.Count; ++i) {
            var P = activeQPpairs[i].Second;
            int remTime = RemainingTime(P);
            if (remTime == closestTimeTillFinish) {
                closestTimeIndexes.Add(i);
            } else if (remTime < closestTimeTillFinish) {
                closestTimeIndexes.Clear();
                closestTimeIndexes.Add(i);
                closestTimeTillFinish = remTime;
            }
        }
        if (closestTimeIndexes.Count == 1) {
            return activeQPpairs[closestTimeIndexes[0]].First;
        } else {
            List<ActiveQuest> tiedQuests = new List<ActiveQuest>(closestTimeIndexes.Count);
            foreach(var i in closestTimeIndexes) {
                tiedQuests.Add(activeQPpairs[i].First);
            }
            return GetTieBreaker(tiedQuests);
        }

    }
    
    /// <summary>
    /// True when the quest still has an incomplete goal of type "time", as reported by hasGoalType.
    /// </summary>
    bool HasCooldown(ActiveQuest Q) {
        return Q.hasGoalType(GoalStatus.Incomplete, "time");
    }

    /// <summary>
    /// Looks only at quests without a cooldown and keeps those with the least quest time remaining.
    /// A quest reporting uint.MaxValue is never kept, so if every quest reports it the result is
    /// null.
    /// </summary>
    ActiveQuest GetTimeLimitedQuest() {
        var activeQuests = QuestDataManager.Instance.GetActiveQuests();
        var timeLimitedQuests = new List<ActiveQuest>();
        uint shortestCD = uint.MaxValue;
        foreach (var quest in activeQuests) {
            if (HasCooldown(quest)) {
                continue;
            }
            uint timeRemaining = QuestDataManager.Instance.GetQuestTimeRemaining(quest);
            if (timeRemaining == shortestCD && timeRemaining != uint.MaxValue) {
                timeLimitedQuests.Add(quest);
            } else if (timeRemaining < shortestCD) {
                timeLimitedQuests.Clear();
                shortestCD = timeRemaining;
                timeLimitedQuests.Add(quest);
            }
        }
        if (timeLimitedQuests.Count <= 0) {
            return null;
        }
        if (timeLimitedQuests.Count == 1) {
            return timeLimitedQuests[0];
        }
        return GetTieBreaker(timeLimitedQuests);
    }

    /// <summary>
    /// Every quest without a cooldown goes to GetTieBreaker, so the result is the one with the
    /// highest priority.
    /// </summary>
    ActiveQuest GetHighPriorityWithoutCooldown() {
        var activeQuests = QuestDataManager.Instance.GetActiveQuests();
        var questsWithoutCD = new List<ActiveQuest>();
        foreach (var quest in activeQuests) {
            if (HasCooldown(quest)) {
                continue;
            }
            questsWithoutCD.Add(quest);
        }
        if (questsWithoutCD.Count == 0) {
            return null;
        }
        return GetTieBreaker(questsWithoutCD);
    }

    /// <summary>
    /// For each quest, only the first goal whose timer ties or beats the current shortest is
    /// counted before moving on to the next quest. Timers of uint.MaxValue are never selected.
    /// </summary>
    ActiveQuest GetShortestCooldown() {
        var activeQuests = QuestDataManager.Instance.GetActiveQuests();
        var questsWithTimerGoals = new List<ActiveQuest>();
        uint shortestCD = uint.MaxValue;
        foreach (var quest in activeQuests) {
            foreach (var goal in quest.activeGoals) {
                uint timeRemaining = QuestDataManager.Instance.GetGoalTimeRemaining(goal, quest.startTime);
                if (timeRemaining == shortestCD && timeRemaining != uint.MaxValue) {
                    questsWithTimerGoals.Add(quest);
                    break;
                } else if (timeRemaining < shortestCD) {
                    questsWithTimerGoals.Clear();
                    questsWithTimerGoals.Add(quest);
                    shortestCD = timeRemaining;
                    break;
                }
            }
        }
        if (questsWithTimerGoals.Count == 0) {
            return null;
        }
        if (questsWithTimerGoals.Count == 1) {
            return questsWithTimerGoals[0];
        }
        return GetTieBreaker(questsWithTimerGoals);
    }

    /// <summary>
    /// The fallbacks are tried in a fixed order, and each one is used only when all the earlier
    /// ones return nothing.
    /// </summary>
    ActiveQuest GetHighestPriorityQuest(){
        // Check for manually selected Quests
        if (GetSavedQuestSelection() != null) {
            return GetSavedQuestSelection();
        }
        // Check for projects about to finish
        var activeQuestProjects = GetActiveQuestProjectPairs();
        if (activeQuestProjects.Count > 0) {
            if (activeQuestProjects.Count == 1) {
                return activeQuestProjects[0].First;
            } else {
                return GetActiveProjectQuest(activeQuestProjects);
            }
        }
        var timeLimitedQuest = GetTimeLimitedQuest();
        if (timeLimitedQuest != null) {
            return timeLimitedQuest;
        }
        var noCDQuest = GetHighPriorityWithoutCooldown();
        if (noCDQuest != null) {
            return noCDQuest;
        }
        return GetShortestCooldown();
    }

    /// <summary>
    /// With no goals, the current focus is left unchanged. With exactly one goal, that goal's quest
    /// takes focus without checking the saved selection.
    /// </summary>
    public void SetHighestPriorityQuest(){
		if(  QuestUIManager.Instance.m_goals.Count <= 0 ){
			return;
		}
		
		// If we only have one quest anwyay theres no point
		// in running sorting for no apparent reason!
		if( QuestUIManager.Instance.m_goals.Count == 1){
			m_ActiveQuestData = QuestUIManager.Instance.m_goals[0].goalData;
		}else{
            m_ActiveQuestData = GetHighestPriorityQuest();
		}
		UpdateGoalBar();
    }

}
