// Stands in for the PacketZoom network-acceleration plug-in. The game's requests go out as they
// are: Init does nothing.

public static class PZAndroid
{
    public static void Init(string appId, string appKey)
    {
    }
}
