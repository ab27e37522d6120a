/*
 * Holds inspector references to a text field, a reward container and a project meter; Start and
 * Update do nothing.
 */
using UnityEngine;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.UI;

public class StarProjectDoneDialog : MonoBehaviour
{
		
	public gtUIText mainText;
	public StarDialogRewardContainer RewardsContainer;


    public StarProjectMeter m_ProjectMeter;

	void Start()
    {
	}

	// Update is called once per frame
	void Update ()
    {
	}
};
