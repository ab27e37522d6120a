/// <summary>
/// Data record holding only a crib's integer id.
/// </summary>
public class StarCribSchema
{
    public int id;
}
