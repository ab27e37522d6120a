/*
 * Defines, for each saved data group, an ID, a storage NAME and a format VER. The three constants
 * of a group share one prefix. Every group is currently at version 1. A new group should follow
 * the same triplet pattern.
 */
using UnityEngine;

namespace StarSaveManager
{
    /// <summary>
    /// All members are consts and are copied into callers at compile time, so changing an id, name
    /// or version takes effect only after every referencing project is rebuilt.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Every ID is four characters long, and all fifteen IDs here are distinct. A new group
        /// needs an ID not already used, or two groups would share a key.
        /// </summary>
        public const string PLAYER_INFO_ID             = "SPID";
        public const string PLAYER_INFO_NAME           = "STAR_PLAYER_INFO_DATA";
        /// <summary>
        /// Versions are plain ints. Raising one changes only this constant; any handling of older
        /// stored data lives with the code that reads it.
        /// </summary>
        public const int    PLAYER_INFO_VER            = 1;

        public const string PLAYER_PROJECT_INFO_ID     = "PPID";
        public const string PLAYER_PROJECT_INFO_NAME   = "STAR_PLAYER_PROJECT_DATA";
        public const int    PLAYER_PROJECT_INFO_VER    = 1;

        public const string PLAYER_CLOTHING_INFO_ID    = "PCID";
        public const string PLAYER_CLOTHING_INFO_NAME  = "STAR_PLAYER_CLOTHING_DATA";
        public const int    PLAYER_CLOTHING_INFO_VER   = 1;

        public const string PLAYER_FURNITURE_INV_ID    = "PFID";
        public const string PLAYER_FURNITURE_INV_NAME  = "STAR_PLAYER_FURNITURE_INV_DATA";
        public const int PLAYER_FURNITURE_INV_VER      = 1;

        /// <summary>
        /// The first five groups carry a STAR_ prefix in their NAME, while the groups that follow
        /// do not.
        /// </summary>
        public const string STORE_DATA_ID              = "STID";
        public const string STORE_DATA_NAME            = "STAR_STORE_DATA";
        public const int STORE_DATA_VER                = 1;

        public const string PROJECT_MANAGER_DATA_ID    = "PMSD";
        public const string PROJECT_MANAGER_DATA_NAME  = "PROJECT_MANAGER_DATA";
        public const int PROJECT_MANAGER_DATA_VER      = 1;

        public const string GAME_MANAGER_DATA_ID       = "GMSD";
        public const string GAME_MANAGER_DATA_NAME     = "GAME_MANAGER_DATA";
        public const int GAME_MANAGER_DATA_VER         = 1;

        public const string TASK_MANAGER_DATA_ID       = "TMSD";
        public const string TASK_MANAGER_DATA_NAME     = "TASK_MANAGER_DATA";
        public const int TASK_MANAGER_DATA_VER         = 1;

        public const string QUEST_MANAGER_DATA_ID      = "QDSD";
        public const string QUEST_MANAGER_DATA_NAME    = "QUEST_MANAGER_DATA";
        public const int QUEST_MANAGER_DATA_VER        = 1;

        /// <summary>
        /// The stored NAME here does not echo the constant's stem, so search by the string value
        /// when tracing saved data.
        /// </summary>
        public const string VAR_MANAGER_DATA_ID        = "SVSD";
        public const string VAR_MANAGER_DATA_NAME      = "SCENE_VARIABLES";
        public const int VAR_MANAGER_DATA_VER          = 1;

        public const string SCRIPT_MANAGER_DATA_ID     = "SMSD";
        public const string SCRIPT_MANAGER_DATA_NAME   = "SCRIPT_MANAGER_DATA";
        public const int SCRIPT_MANAGER_DATA_VER       = 1;

        /// <summary>
        /// The two TELROTEC groups use IDs starting with N, so an ID's letters need not match its
        /// constant name.
        /// </summary>
        public const string TELROTEC_PROJECT_MANAGER_DATA_ID = "NPSD";
        public const string TELROTEC_PROJECT_MANAGER_DATA_NAME = "TELROTEC_PROJECT_MANAGER_DATA";
        public const int TELROTEC_PROJECT_MANAGER_DATA_VER = 1;

        public const string TELROTEC_QUEST_MANAGER_DATA_ID = "NQSD";
        public const string TELROTEC_QUEST_MANAGER_DATA_NAME = "TELROTEC_QUEST_MANAGER_DATA";
        public const int TELROTEC_QUEST_MANAGER_DATA_VER = 1;

        public const string MESSAGING_HISTORY_DATA_ID = "MHSD";
        public const string MESSAGING_HISTORY_DATA_NAME = "MESSAGING_HISTORY_DATA";
        public const int MESSAGING_HISTORY_DATA_VER = 1;

        public const string PROCEDURAL_QUEST_DATA_ID = "PQSD";
        public const string PROCEDURAL_QUEST_DATA_NAME = "PROCEDURAL_QUEST_DATA";
        public const int PROCEDURAL_QUEST_DATA_VER = 1;
    }

    
}
