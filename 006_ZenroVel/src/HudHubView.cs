/*
 * Hub button view: the click handler raises HubButtonClicked when it has subscribers, and Validate
 * reports a missing hubBtn.
 */
using UnityEngine.UI;
using UnityEngine.Events;

public class HudHubView: BaseView, IHudHubView
{
	public Button hubBtn;
	
	public event System.Action HubButtonClicked;

	
	public override BaseView.ValidationViewInfo Validate()
	{
		BaseView.ValidationViewInfo info = new BaseView.ValidationViewInfo();
		CheckForNull(hubBtn, "Hub Button", info, false);
		return info;
	}
	
	public void OnHubButtonClicked()
	{
		if (HubButtonClicked != null)
		{
			HubButtonClicked();
		}
	}
}
