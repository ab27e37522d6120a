using System.Collections.Generic;
using System.Linq;
using StarSaveManager;
using Xunit;

namespace ZenroVel.Tests.Core
{
    // gtHelpers.Hash names save sections, lists and variables; saves and data keep the ids, so
    // a text must give the same id in every run, and the names the code looks up must not meet.
    public class HashTests
    {
        // Fixed values (32-bit FNV-1a): a randomized or changed hash breaks every stored id.
        [Theory]
        [InlineData("", -2128831035)]
        [InlineData("level_up_window:levels", 477918493)]
        public void SameTextGivesTheSameIdInEveryRun(string text, int expected)
        {
            Assert.Equal(expected, gtHelpers.Hash(text));
        }

        [Fact]
        public void SaveSectionNamesGetDistinctIds()
        {
            SaveGroups.setUpSaveGroups();
            List<string> types = SaveGroups.groups.SelectMany(g => g.SaveTypes).ToList();

            Assert.NotEmpty(types);
            Assert.Equal(types.Count, types.Select(gtHelpers.Hash).Distinct().Count());
        }

        // List ids are "file:column"; variable names differ only in case where the caller did
        // not lowercase them.
        [Fact]
        public void LookedUpListAndVariableNamesGetDistinctIds()
        {
            string[] names =
            {
                "level_up_window:levels", "level_up_window:levelup_body", "evergreen_data:pro_locations",
                "evergreen_data:social_locations", "rush_costs:costs", "ftue3_done", "ftue3",
                "PhoneVisible", "CurrentPhoneCharacter", "energy", "Gold", "gold",
            };

            Assert.Equal(names.Length, names.Select(gtHelpers.Hash).Distinct().Count());
        }
    }
}
