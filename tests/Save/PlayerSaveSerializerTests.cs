/*
 * Round-trips the player's save through MyPlayerSerializer and compares its bytes with
 * protobuf-net's runtime model for the same contracts. The save parts are written one by one and
 * wrapped as sections of a SaveGroup. They are then read back section by section, and each read
 * part is checked by re-encoding it with protobuf-net. Other tests pin nested list shape, merging
 * into an existing object, refusal of types outside the model, unknown fields surviving a rewrite,
 * and reading lists either in packed form or as one entry per value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PlayerSave;
using PlayerSaveSerializers;
using ProtoBuf.Meta;
using Xunit;

namespace ZenroVel.Tests.Save
{
    // The player's save through the precompiled model (004) that the game uses, checked against
    // protobuf-net's own attribute-based model for the same contracts (003).
    public class PlayerSaveSerializerTests
    {
        /// <summary>
        /// Typed as TypeModel so both models go through the same Write helper.
        /// </summary>
        private static readonly TypeModel Model = new MyPlayerSerializer();
        private static readonly TypeModel ProtobufNet = RuntimeTypeModel.Create();

        private static byte[] Write(TypeModel model, object value)
        {
            MemoryStream stream = new MemoryStream();
            model.Serialize(stream, value);
            return stream.ToArray();
        }

        /// <summary>
        /// A non-null into makes the read merge into that object instead of creating one; Read
        /// always uses the game's model.
        /// </summary>
        private static object Read(byte[] data, object into, Type type)
        {
            return Model.Deserialize(new MemoryStream(data), into, type);
        }

        private static Customization Item(string name, uint color)
        {
            Customization item = new Customization { customizationName = name, slotName = "hat", color = color };
            // A negative y gives the nested pivot a negative value to carry.
            item.pivotOverrides.Add(new PlayerSave.Vector2 { x = 15, y = -2 });
            return item;
        }

        /// <summary>
        /// With params, calling Pair with only a key gives an entry whose list is empty.
        /// </summary>
        private static IntListCustomizationPair Pair(int key, params Customization[] items)
        {
            IntListCustomizationPair pair = new IntListCustomizationPair { key = key };
            pair.value.AddRange(items);
            return pair;
        }

        private static OneTimeSale Sale(string name, long endTime)
        {
            return new OneTimeSale { name = name, startTime = -3, purchased = true, endTime = endTime };
        }

        [Fact]
        public void PlayerSaveIsWrittenLikeProtobufNetAndReadBack()
        {
            // The values stretch the encodings: negative cash, a float, and energyTime at 2^40,
            // beyond 32 bits.
            PlayerGameData game = new PlayerGameData { firstName = "Kim", isBoy = true, curLevel = 12, cash = -40, curFame = 2.5f, energyTime = 1UL << 40 };
            // The list holds a zero and a negative, items that must still be written.
            game.numConsumables.AddRange(new[] { 3, 0, -1 });
            game.phoneButtonStates.AddRange(new[] { true, false });
            game.oneTimeSales = new OneTimeSales { lastUnlockedSpecialVideo = "intro" };
            game.oneTimeSales.oneTimeSales.Add(Sale("starter", 1700000000000));

            QuestSaveData quests = new QuestSaveData();
            // 4000000000 is above int.MaxValue, so it exercises a field wider than a 32-bit signed
            // int.
            ActiveQuest quest = new ActiveQuest { idHash = -77, startTime = 4000000000 };
            quest.activeGoals.Add(new ActiveGoal { currentStatus = 2, progressCount = 5 });
            quests.activeQuests.Add(quest);

            PlayerClothingData clothing = new PlayerClothingData { firstName = "Kim", lastDressedTime = -9 };
            // 0xFF00FF00 has its top bit set, so the color is above int.MaxValue.
            clothing.playerCustomizations.Add(new IntCustomizationPair { key = 1, value = Item("cap", 0xFF00FF00) });
            clothing.ownedCustomizations.Add(Pair(1, Item("cap", 1), Item("visor", 2)));
            clothing.ownedColors.Add(Pair(2, Item("red", 3)));
            // An entry with no items; the pair must still be written with just its key.
            clothing.availableCustomizations.Add(Pair(3));
            clothing.availableColors.Add(Pair(4, Item("blue", 4)));

            PlayerProjectData projects = new PlayerProjectData { bracketWeight = 7 };
            projects.guests.Add(new InvitedGuest { entityName = "guest", location = 2, hasTalked = true });
            // An empty nested RapData is still a present message.
            projects.songs.Add(new SongInfo { songName = "first", songSales = 1000, serverSideVoterSales = -5, rap = new RapData() });

            // Each part goes into its own section of a save group, as StarProtoBufSerialization does.
            object[] parts = { game, quests, clothing, projects };
            SaveGroup group = new SaveGroup { groupName = "SPID" };
            for (int i = 0; i < parts.Length; i++)
            {
                byte[] bytes = Write(Model, parts[i]);
                Assert.Equal(Write(ProtobufNet, parts[i]), bytes);
                // typeId runs from 1 to 4 in parts order, so section i+1 holds parts[i].
                group.sections.Add(new SaveSection { typeId = i + 1, componentData = bytes });
            }
            byte[] saved = Write(Model, group);
            // The wrapper's own bytes must match too, with the section payloads nested as byte
            // fields.
            Assert.Equal(Write(ProtobufNet, group), saved);

            SaveGroup loaded = (SaveGroup)Read(saved, null, typeof(SaveGroup));
            Assert.Equal("SPID", loaded.groupName);
            Assert.Equal(parts.Length, loaded.sections.Count);
            for (int i = 0; i < parts.Length; i++)
            {
                object part = Read(loaded.sections[i].componentData, null, parts[i].GetType());
                // Each read part is checked by re-encoding both it and the original with
                // protobuf-net and comparing the bytes.
                Assert.Equal(Write(ProtobufNet, parts[i]), Write(ProtobufNet, part));
            }
            // Index 2 is the clothing part, typeId 3; its nested lists are then checked by value.
            PlayerClothingData clothingBack = (PlayerClothingData)Read(loaded.sections[2].componentData, null, typeof(PlayerClothingData));
            Assert.Equal(new[] { "cap", "visor" }, clothingBack.ownedCustomizations[0].value.ConvertAll(c => c.customizationName));
            Assert.Equal("red", clothingBack.ownedColors[0].value[0].customizationName);
            Assert.Equal(-9, clothingBack.lastDressedTime);
        }

        [Fact]
        public void NestedListsKeepTheirShapeAndOrder()
        {
            // Three levels: NPC -> customization lists -> customizations; empty entries at each level.
            NPCOwnedCustomizationsList owned = new NPCOwnedCustomizationsList();
            ListListCustomizations first = new ListListCustomizations();
            ListCustomizations outfit = new ListCustomizations();
            outfit.customizations.Add(Item("cap", 1));
            outfit.customizations.Add(new Customization());
            first.customizationsLists.Add(outfit);
            first.customizationsLists.Add(new ListCustomizations());
            owned.npcList.Add(first);
            // An empty second NPC still counts as an entry, as the count of 2 below expects.
            owned.npcList.Add(new ListListCustomizations());

            byte[] bytes = Write(Model, owned);
            Assert.Equal(Write(ProtobufNet, owned), bytes);

            NPCOwnedCustomizationsList back = (NPCOwnedCustomizationsList)Read(bytes, null, typeof(NPCOwnedCustomizationsList));
            Assert.Equal(2, back.npcList.Count);
            Assert.Equal(2, back.npcList[0].customizationsLists.Count);
            Assert.Empty(back.npcList[1].customizationsLists);
            List<Customization> items = back.npcList[0].customizationsLists[0].customizations;
            // The blank customization comes back with an empty name, and the list keeps its order.
            Assert.Equal(new[] { "cap", "" }, items.ConvertAll(c => c.customizationName));
            Assert.Equal(-2, items[0].pivotOverrides[0].y);
            Assert.Empty(back.npcList[0].customizationsLists[1].customizations);
        }

        [Fact]
        public void ReadingIntoAnExistingSaveMergesLikeProtobufNet()
        {
            // The bytes to merge hold cash 9, one consumable 3 and a sale named new.
            PlayerGameData stored = new PlayerGameData { cash = 9 };
            stored.numConsumables.Add(3);
            stored.oneTimeSales = new OneTimeSales();
            stored.oneTimeSales.oneTimeSales.Add(Sale("new", 2));
            byte[] bytes = Write(Model, stored);

            // A factory, so that protobuf-net below merges into a fresh object built exactly like
            // target.
            Func<PlayerGameData> existing = () =>
            {
                PlayerGameData data = new PlayerGameData { firstName = "Old", cash = 5 };
                data.numConsumables.AddRange(new[] { 0, 0 });
                data.oneTimeSales = new OneTimeSales { lastUnlockedSpecialVideo = "v1" };
                data.oneTimeSales.oneTimeSales.Add(Sale("old", 1));
                return data;
            };
            PlayerGameData target = existing();
            // Kept to check that the nested sales object is reused rather than replaced.
            OneTimeSales sales = target.oneTimeSales;

            Assert.Same(target, Read(bytes, target, typeof(PlayerGameData)));
            // Fields on the wire overwrite, absent ones are kept, lists append, and a nested
            // message is merged into the object already there.
            Assert.Equal(9, target.cash);
            Assert.Equal("Old", target.firstName);
            // Worked: the existing list 0, 0 gets the read 3 appended, giving 0, 0, 3.
            Assert.Equal(new[] { 0, 0, 3 }, target.numConsumables);
            Assert.Same(sales, target.oneTimeSales);
            Assert.Equal(new[] { "old", "new" }, sales.oneTimeSales.ConvertAll(s => s.name));
            Assert.Equal("v1", sales.lastUnlockedSpecialVideo);

            PlayerGameData theirs = (PlayerGameData)ProtobufNet.Deserialize(new MemoryStream(bytes), existing(), typeof(PlayerGameData));
            // Both merge results must encode the same, so the game's model merges as protobuf-net
            // does.
            Assert.Equal(Write(ProtobufNet, theirs), Write(ProtobufNet, target));
        }

        private class NotASave
        {
        }

        /// <summary>
        /// A subclass of a save contract that the model does not know.
        /// </summary>
        private class DerivedSale : OneTimeSale
        {
        }

        [Theory]
        [InlineData("write")]
        [InlineData("read")]
        [InlineData("subtype in a list")]
        public void TypesOutsideTheModelAreRefused(string use)
        {
            Action action;
            switch (use)
            {
                case "write":
                    action = () => Write(Model, new NotASave());
                    break;
                case "read":
                    action = () => Read(new byte[] { 8, 1 }, null, typeof(NotASave));
                    break;
                default:
                    OneTimeSales sales = new OneTimeSales();
                    sales.oneTimeSales.Add(new DerivedSale());
                    // Writing a list that holds the subclass must fail rather than write it as its
                    // base type.
                    action = () => Write(Model, sales);
                    break;
            }
            // All three uses fail with the same exception type.
            Assert.Throws<InvalidOperationException>(action);
        }

        [Fact]
        public void UnknownFieldsSurviveALoadAndSave()
        {
            // Field 1 (a worn item), then field 9 that this layout does not know.
            PlayerCurrentClothing worn = new PlayerCurrentClothing();
            worn.playerCustomizations.Add(new IntCustomizationPair { key = 4 });
            byte[] known = Write(Model, worn);
            // Two extra bytes: a tag and its value.
            byte[] withExtra = new byte[known.Length + 2];
            known.CopyTo(withExtra, 0);
            // A protobuf tag is the field number shifted left three bits plus the wire type, here
            // zero for a varint, so this marks field 9.
            withExtra[known.Length] = 9 << 3;
            // 42 is below 128, so the varint value fits in this one byte.
            withExtra[known.Length + 1] = 42;

            PlayerCurrentClothing back = (PlayerCurrentClothing)Read(withExtra, null, typeof(PlayerCurrentClothing));
            Assert.Equal(4, back.playerCustomizations[0].key);
            // The extra field is written back after the known ones, so the whole array matches.
            Assert.Equal(withExtra, Write(Model, back));
        }

        [Fact]
        public void StoreSaveDataWritesUnpackedButReadsThePackedForm()
        {
            // The contract marks both lists packed; the precompiled writer writes one header per id.
            StoreSaveData store = new StoreSaveData();
            store.seenCribItems.AddRange(new[] { 1, 300 });
            store.seenClothingItems.Add(-1);
            // protobuf-net's model honours the packed marking and writes each list as one
            // length-prefixed run.
            byte[] packed = Write(ProtobufNet, store);
            byte[] unpacked = Write(Model, store);
            // The first five bytes are the seenCribItems ids 1 and 300, each behind its own
            // header; 300, being above 127, takes two varint bytes where 1 takes one.
            Assert.Equal(new byte[] { 0x08, 0x01, 0x08, 0xAC, 0x02 }, unpacked[..5]);
            Assert.NotEqual(packed, unpacked);

            // The game's model must read both forms into the same lists.
            foreach (byte[] bytes in new[] { packed, unpacked })
            {
                StoreSaveData back = (StoreSaveData)Read(bytes, null, typeof(StoreSaveData));
                Assert.Equal(new[] { 1, 300 }, back.seenCribItems);
                Assert.Equal(new[] { -1 }, back.seenClothingItems);
            }
        }
    }
}
