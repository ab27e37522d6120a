/// <summary>
/// Chat toggle view whose Validate adds no checks to a fresh ValidationViewInfo.
/// </summary>
public class HudChatToggleView : BaseView, IHudChatToggleView
{
    public override BaseView.ValidationViewInfo Validate()
    {
        return new BaseView.ValidationViewInfo();
    }
}
