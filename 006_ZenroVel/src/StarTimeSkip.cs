/*
 * Shows a confirmation dialog for skipping a quest's waiting time and applies the skip when it is
 * accepted. One instance is kept in a static field reached through Instance. SetupDialog stores
 * the quest id, points the back key at CloseDialog and shows a two-button dialog whose buttons
 * call CloseDialog and AcceptDialog. AcceptDialog rewinds the matching goal's timer, raises a
 * per-quest flag in the variable table, hides the dialog and refreshes the chat windows and the
 * goals HUD.
 */
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;

public class StarTimeSkip : MonoBehaviour
{
    protected static StarTimeSkip s_TSInstance = null;

    private int m_QuestID = 0;

    public static StarTimeSkip Instance
    {
        get
        {
            return s_TSInstance;
        }
    }

    // Use this for initialization
    public void Awake()
    {
        // The first Awake claims the instance. A later one on another GameObject destroys that
        // GameObject at once, and a second one on the same GameObject returns without claiming it.
        if (s_TSInstance != null)
        {
            if (s_TSInstance.gameObject != gameObject)
            {
                DestroyImmediate(gameObject);
            }
            return;
        }
        s_TSInstance = this;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetupDialog( int QuestID )
    {
        // The id is kept until AcceptDialog, which matches it against the goals' idHash values.
        m_QuestID = QuestID;

        string titleText = gtVariableTable.GetString("general_time_skip_title");

        string bodyText = gtVariableTable.GetString("general_time_skip_body");

        string positiveButtonText = gtVariableTable.GetString("general_okay");

        string negativeButtonText = gtVariableTable.GetString("general_cancel");

        BackKeyManager.Instance.EditDialogCallBack(()=>CloseDialog(null));

        gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton( titleText, bodyText,
                                                                                negativeButtonText, positiveButtonText,
                                                                                    new StarDialogManager.ButtonClicked( CloseDialog ),
                                                                                    new StarDialogManager.ButtonClicked( AcceptDialog ) );
    }

    public void AcceptDialog( object data )
    {
        // Every goal entry with the matching idHash is handled, and within each only the first
        // goal of type "time" is changed.
        for ( int i = 0; i < gtSingleton<QuestUIManager>.Instance.m_goals.Count; i++ )
        {
            if ( gtSingleton<QuestUIManager>.Instance.m_goals[ i ].goalData.idHash == m_QuestID )
            {
                for ( int j = 0; j < gtSingleton<QuestUIManager>.Instance.m_goals[ i ].goalData.activeGoals.Count; j++ )
                {
                    if ( gtSingleton<QuestUIManager>.Instance.m_goals[ i ].goalData.activeGoals[ j ].linkedGoal.goalTypeName.Equals( "time" ) )
                    {
                        uint time = 0;
                        // startTime is moved back by the parsed number, so the goal's start lies
                        // that far in the past; for example, a current time of 5000 and a value of
                        // 600 gives 4400. If the value doesn't parse, it is set to "0" and
                        // startTime is left as it was.
                        if ( uint.TryParse( gtSingleton<QuestUIManager>.Instance.m_goals[ i ].goalData.activeGoals[ j ].linkedGoal.goalHashValue1, out time ) )
                        {
                            gtSingleton<QuestUIManager>.Instance.m_goals[ i ].goalData.startTime = gtHelpers.GetCurrentTimeSeconds() - time;
                        }
                        else
                        {
                            gtSingleton<QuestUIManager>.Instance.m_goals[ i ].goalData.activeGoals[ j ].linkedGoal.goalHashValue1 = "0";
                        }

                        // The flag is set whether or not the parse worked; its key is the linked
                        // quest's fileName plus "_call".
                        gtVariableTable.SetValue( gtSingleton<QuestUIManager>.Instance.m_goals[ i ].goalData.linkedQuest.fileName + "_call", 1 );

                        break;
                    }
                }
            }
        }

        gtStaticComponent<StarDialogManager>.Instance.Hide();
        gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
        StarGoalsHud.Instance.SetHighestPriorityQuest();
    }

    //Close dialog if clicked.
    public void CloseDialog( object data )
    {
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

}
