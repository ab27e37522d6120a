/*
 * Single-button dialog: a click runs the assigned callback with null, or plays the "hide"
 * animation when no callback is set.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo;

public class StarTransitionDialog : MonoBehaviour 
{
	public Text Title;
	public Text mainText;
	public Text BtnText;
	public StarDialogManager.ButtonClicked BtnCallBack;
	public Animator BoxAnimator;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}
	
	public void OnClick()
	{
		if(BtnCallBack != null)
		{
			BtnCallBack(null);
		}
		else
		{
			BoxAnimator.SetTrigger("hide");
		}
	}
}
