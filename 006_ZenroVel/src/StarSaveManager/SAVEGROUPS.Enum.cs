/*
 * Four save groups with implicit values 0 to 3 in declared order.
 */
namespace StarSaveManager {

    public enum SAVEGROUPS
    {
        GROUP_GAMEINFO,
        GROUP_QUESTINFO,
        GROUP_CLOTHINGINFO,
        GROUP_PROJECTINFO,
    }

}
