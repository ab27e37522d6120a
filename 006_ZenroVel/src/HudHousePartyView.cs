/*
 * House party button view: the click handler raises HousePartyButtonClicked when it has
 * subscribers, and Validate reports a missing hubBtn.
 */
using UnityEngine.UI;
using UnityEngine.Events;

public class HudHousePartyView : BaseView, IHudHousePartyView
{
	public Button hubBtn;
	
	public event System.Action HousePartyButtonClicked;

	
	public override BaseView.ValidationViewInfo Validate()
	{
		BaseView.ValidationViewInfo info = new BaseView.ValidationViewInfo();
		CheckForNull(hubBtn, "House Party Button", info, false);
		return info;
	}
	
	public void OnHousePartyButtonClicked()
	{
		if (HousePartyButtonClicked != null)
		{
			HousePartyButtonClicked();
		}
	}
}
