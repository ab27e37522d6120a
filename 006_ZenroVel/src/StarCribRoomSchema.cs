/// <summary>
/// Data record tying a room id to its crib id and scene name.
/// </summary>
public class StarCribRoomSchema
{
    public int id;

    public int cribId;

    public string sceneName;
}
