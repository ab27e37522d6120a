/// <summary>
/// Chat log view whose Validate adds no checks to a fresh ValidationViewInfo.
/// </summary>
public class HudChatLogView : BaseView, IHudChatLogView
{
    public override BaseView.ValidationViewInfo Validate()
    {
        return new BaseView.ValidationViewInfo();
    }
}
