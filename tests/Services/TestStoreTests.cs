/*
 * Builds the clothing test store under a canvas, with every reference it reads and a spawner
 * holding a display character. It then checks that activating the store opens it and spawns that
 * character. The store's object stays inactive while it is wired, so the store starts only when
 * all its fields are in place. Exceptions logged in the meantime are collected and serve both as
 * the wait's failure message and as a separate empty-check.
 */
using UnityEngine;
using Xunit;
using ZenroVel.Tests.Start;
using ZenroVel.Tests.World;

namespace ZenroVel.Tests.Services
{
    /// <summary>The clothing shop's test screen (CharacterTestStoreController), which came into the build last.</summary>
    [Collection(StartedProgram.Collection)]
    public class TestStoreTests
    {
        readonly StartedProgram program;

        public TestStoreTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void The_clothing_test_screen_opens_on_a_character_it_spawns()
        {
            // the test scene's canvas and the test store under it, its references all set, its
            // spawner holding a display character
            GameObject canvas = Ui.Make("TestStoreCanvas", null, typeof(Canvas));
            GameObject go = Ui.Make("TestStore", canvas.transform);
            go.SetActive(false);
            CharacterTestStoreController store = go.AddComponent<CharacterTestStoreController>();
            store.characterToEdit = StarDisplayCharacterSpawner.SpawnableCharacters.Girl;
            Ui.Make("ObjectSelect", go.transform);
            GameObject tabs = Ui.Make("MajorCategories", go.transform);
            // One tab per major category: the array is sized by NumCategories, and each tab is
            // named after its enum value, in order.
            GameObject[] categories = new GameObject[(int)ClothingMajorCategory.NumCategories];
            for (int i = 0; i < categories.Length; i++)
                categories[i] = Ui.Make(((ClothingMajorCategory)i).ToString(), tabs.transform, typeof(StarButton));
            Ui.Set(store, "MajorCategories", categories);
            Ui.Set(store, "colorScrollList", Ui.Fill(Ui.Make<StarScrollListUI>("ColorList", Ui.Make("ColorPanel", go.transform).transform)));
            StarDisplayCharacterSpawner spawner = Ui.Make<StarDisplayCharacterSpawner>("Spawner", go.transform);
            Ui.Set(spawner, "girl", Scenes.DisplayCharacter("Test Girl"));
            Ui.Set(spawner, "overrideSortingLayer", string.Empty);
            Ui.Set(store, "charSpawner", spawner);
            Ui.Fill(store);
            bool opened = false;
            store.OnOpen.AddListener(() => opened = true);
            System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();
            // Only exceptions are collected; errors and warnings the store logs do not count.
            Application.LogCallback log = (text, stack, type) => { if (type == LogType.Exception) errors.Add(text + "\n" + stack); };
            Application.logMessageReceived += log;
            go.SetActive(true);
            try
            {
                // If the store never opens, the failure message lists the exceptions seen.
                Assert.True(program.RunUntil(() => opened), string.Join("\n", errors));
                // Two more frames let whatever the opening started run before the no-exception
                // check.
                Screens.Frames(program, 2);
                Assert.Empty(errors);
                // Unity names an instantiated copy after its source plus "(Clone)", so this finds
                // the character the spawner made from the display character set above.
                GameObject character = GameObject.Find("Test Girl(Clone)");
                Assert.NotNull(character.GetComponent<TelrotecDisplayCharacterController>());
            }
            finally
            {
                Application.logMessageReceived -= log;
                // Removes the spawned character, found by name, and then the whole canvas with the
                // store under it.
                Object.Destroy(GameObject.Find("Test Girl(Clone)"));
                Object.Destroy(canvas);
            }
        }
    }
}
