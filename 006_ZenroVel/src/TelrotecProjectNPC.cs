/// <summary>
/// Links an invited NPC id to a crew marker slot index.
/// </summary>
public class TelrotecProjectNPC
{
    public string NpcID = string.Empty;
    public int Slot = -1;
    public int RewardsGiven;
}
