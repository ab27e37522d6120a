/// <summary>
/// data is typed object, so receivers cast it to whatever the sender passed.
/// </summary>
public delegate void ChatButtonCallback(ChatOption option, object data);

public delegate void UpdateBonesDelegate(SkeletonRenderer skeletonRenderer);
