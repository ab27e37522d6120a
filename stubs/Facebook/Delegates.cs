// Stands in for the Facebook SDK's callback delegates (namespace Facebook).

namespace Facebook
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isGameShown);

    public delegate void FacebookDelegate(FBResult result);
}
