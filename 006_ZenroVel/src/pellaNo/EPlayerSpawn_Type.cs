/*
 * Player spawn event key whose only member, PlayerSpawn, is 2100.
 */
namespace pellaNo
{
public enum EPlayerSpawn_Type
{
    PlayerSpawn = 2100
};
}
