/*
 * Button view whose click handler raises CustomizeButtonClicked, skipping the call when nothing
 * has subscribed.
 */
using UnityEngine.UI;

public class HudCustomizeView : BaseView, IHudCustomizeView
{
	public Button CustomizeBtn;

	public override BaseView.ValidationViewInfo Validate()
	{
		return new BaseView.ValidationViewInfo();
	}
	
	public void OnCustomizeButtonClicked()
	{
		if (CustomizeButtonClicked != null)
		{
			CustomizeButtonClicked();
		}
	}

	public event System.Action CustomizeButtonClicked;
}
