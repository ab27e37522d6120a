// Friend Description for dynamic friends screen


namespace pellaNo.Social
{
    /// <summary>
    /// Which fields apply depends on whether the friend has joined yet.
    /// </summary>
    public class SFriendDesc
    {
        public EFriendType  type;
        public string       friendID;       //actual friend id  -- null if hasn't joined yet
        public string       displayName;    //only relevant if hasn't joined yet
    }
}
