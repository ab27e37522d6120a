/*
 * Shows the level-up popup for the player's current level. It reads that level's cash, premium and
 * energy rewards and featured items from the level table, then raises a LeveledUp popup event.
 * GetIcons turns the featured lists into shop-card icon info, picking male or female clothing
 * cards by the player's gender flag.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;
    using pellaNo;
    using pellaNo.Manager;
    using System.Linq;

    [ScriptAction]
    [ScriptCategories(Categories.Utility)]
    public class ShowLevelUpDialog : ScriptAction
    {
        public string Message;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.ShowLevelUpDialogPopup;
        }

        public override string GetSummary()
        {
            return string.Format("{0}", Message);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Levels are stored from index 0, so m_CurLevel 5 reads levels[4] and the popup shows
            // level + 1, which is 5. m_CurLevel must be at least 1.
            int level = StarPlayerInfo.Instance.m_CurLevel - 1;

            DialogPopupsController.LevelUpDialogData data = new DialogPopupsController.LevelUpDialogData
            {
                cashReward = StarPlayerInfo.Instance.levelData.levels[level].cashReward,
                premReward = StarPlayerInfo.Instance.levelData.levels[level].premiumReward,
                energyReward = StarPlayerInfo.Instance.levelData.levels[level].energyReward,
                itemReward = string.Empty,
                level = level + 1,
                unlockedItems = GetIcons(level)
            };

            gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.LeveledUp, data));
            // Unlike most actions here, this one returns true after raising the event.
            return true;
        }

        // helper func to build a icon info list for the level up screen
        public static ShopCardController.IconInfo[] GetIcons(int level)
        {
            bool boy = StarPlayerInfo.Instance.m_isBoy;
            string[] clothes = StarPlayerInfo.Instance.levelData.levels[level].featured_clothing;
            string[] furniture = StarPlayerInfo.Instance.levelData.levels[level].featured_furniture;
            string[] types = StarPlayerInfo.Instance.levelData.levels[level].featured_types;
            
            // should match each piece of furniture, however 2 clothing cards for 1 clothing type
            // cards are toggled male or female
            var iconInfoList = new ShopCardController.IconInfo[types.Length];

            // Clothing entries come in pairs, male then female, so there are two per clothing
            // type; furniture has one per type.
            int clothingTypes = types.Count<string>(t => t == "clothing");
            int furnitureTypes = types.Count<string>(t => t == "furniture");
            
            // If the counts disagree, for example 2 clothing types but 3 clothing entries, the
            // result is null and the popup gets no unlocked items.
            if (clothes.Length != clothingTypes*2 || 
                furniture.Length != furnitureTypes)
            {
                return null;
            }

            // loop through types and assing appropriate data
            int clothingIndex = 0;
            int furnitureIndex = 0;
            // With types clothing, furniture, clothing and four clothes, the slots get clothes[0],
            // furniture[0] and clothes[2] for a boy, and clothes[1], furniture[0] and clothes[3]
            // otherwise. Any other type leaves its slot null.
            for (int i = 0; i < types.Length; i++)
            {
                switch (types[i])
                {
                    case "clothing":
                        iconInfoList[i] = ShopCardController.GetClothesThumbnailName(boy ? clothes[clothingIndex] : clothes[clothingIndex + 1]);
                        clothingIndex += 2;
                        break;
                    case "furniture":
                        iconInfoList[i] = ShopCardController.GetFurnitureIconInfo(furniture[furnitureIndex]);
                        furnitureIndex++;
                        break;
                }
            }
            
            return iconInfoList;
        }
    }
}
