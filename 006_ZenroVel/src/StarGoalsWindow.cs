/*
 * Tracks whether the goals tab is open and fires Animator triggers for it: opening first fires
 * closeGoals if the tab is already open and then openGoals, while closing fires closeGoals only
 * when it is open.
 */
using UnityEngine;

public class StarGoalsWindow : MonoBehaviour
{
	private Animator m_animator;
	private bool m_tabopen;
	
	// Use this for initialization
	void Start()
	{
		m_tabopen = false;
		m_animator = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	public void GoalWindowOpen() {
		if( m_tabopen ){
			m_animator.SetTrigger( "closeGoals");
		}
		m_animator.SetTrigger( "openGoals");
		m_tabopen = true;
	}
	
	public void GoalWindowClose() {
		if( m_tabopen ){
			m_animator.SetTrigger( "closeGoals");
		}
		m_tabopen = false;
	}
}
