/*
 * Converts player-save objects to the protobuf wire format and back, as a protobuf-net TypeModel
 * that holds static write and read methods for the save types. A static table gives each save type
 * a fixed integer key. Each writer checks the exact runtime type and writes every member that is
 * not at its default as a field header plus value. Nested messages go to their own writers inside
 * a length-delimited sub-item, and any unknown fields the object carries are added last. Each
 * reader loops over field headers, creates its object on first need, picks a branch by field
 * number, and wraps nested readers in StartSubItem/EndSubItem.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : TypeModel
{
    /// <summary>
    /// Maps each save type to a distinct integer key from 0 to 90. The capacity of 91 matches the
    /// entry count, so the dictionary is filled without growing. The collection initializer calls
    /// Add for each entry, so listing the same type twice would throw ArgumentException while the
    /// class is being initialized. A new type therefore needs its own key, and the keys already
    /// given should not move.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>(91)
    {
        {
            typeof(PlayerSave.ActiveCategory), 0
        },
        {
            typeof(PlayerSave.ActiveGoal), 1
        },
        {
            typeof(PlayerSave.ActiveQuest), 2
        },
        {
            typeof(PlayerSave.AlbumBackground), 3
        },
        {
            typeof(PlayerSave.AlbumCharacter), 4
        },
        {
            typeof(PlayerSave.AlbumSave), 5
        },
        {
            typeof(PlayerSave.AlbumSticker), 6
        },
        {
            typeof(PlayerSave.AlbumText), 7
        },
        {
            typeof(PlayerSave.BaseMiniGameState), 8
        },
        {
            typeof(PlayerSave.Brands), 9
        },
        {
            typeof(PlayerSave.BrandsData), 10
        },
        {
            typeof(PlayerSave.CompletedProject), 11
        },
        {
            typeof(PlayerSave.ContactDefinition), 12
        },
        {
            typeof(PlayerSave.ContactsLists), 13
        },
        {
            typeof(PlayerSave.CribItemData), 14
        },
        {
            typeof(PlayerSave.CribLocationData), 15
        },
        {
            typeof(PlayerSave.CribPlayerSaveData), 16
        },
        {
            typeof(PlayerSave.Customization), 17
        },
        {
            typeof(PlayerSave.FurnitureInventoryData), 18
        },
        {
            typeof(PlayerSave.GameManagerSave), 19
        },
        {
            typeof(PlayerSave.GiftToSend), 20
        },
        {
            typeof(PlayerSave.HudCanvasGroupState), 21
        },
        {
            typeof(PlayerSave.IntCustomizationPair), 22
        },
        {
            typeof(PlayerSave.IntIntPair), 23
        },
        {
            typeof(PlayerSave.IntListCustomizationPair), 24
        },
        {
            typeof(PlayerSave.IntLongPair), 25
        },
        {
            typeof(PlayerSave.IntStringPair), 26
        },
        {
            typeof(PlayerSave.IntTaskSaveDataPair), 27
        },
        {
            typeof(PlayerSave.InvitedGuest), 28
        },
        {
            typeof(PlayerSave.ListCustomizations), 29
        },
        {
            typeof(PlayerSave.ListListCustomizations), 30
        },
        {
            typeof(PlayerSave.MiniGamePlayerInfo), 31
        },
        {
            typeof(PlayerSave.TelrotecProjectInstance), 32
        },
        {
            typeof(PlayerSave.TelrotecProjectSaveData), 33
        },
        {
            typeof(PlayerSave.TelrotecQuestInstance), 34
        },
        {
            typeof(PlayerSave.TelrotecQuestObjectiveInstance), 35
        },
        {
            typeof(PlayerSave.TelrotecQuestSaveData), 36
        },
        {
            typeof(PlayerSave.NonPromoProcedural), 37
        },
        {
            typeof(PlayerSave.NPCCustomizationsList), 38
        },
        {
            typeof(PlayerSave.NPCDefinition), 39
        },
        {
            typeof(PlayerSave.NPCDefinitionList), 40
        },
        {
            typeof(PlayerSave.NPCDetails), 41
        },
        {
            typeof(PlayerSave.NPCDetailsList), 42
        },
        {
            typeof(PlayerSave.NPCOwnedCustomizationsList), 43
        },
        {
            typeof(PlayerSave.OneTimeSale), 44
        },
        {
            typeof(PlayerSave.OneTimeSales), 45
        },
        {
            typeof(PlayerSave.PlayerClothingData), 46
        },
        {
            typeof(PlayerSave.PlayerCurrentClothing), 47
        },
        {
            typeof(PlayerSave.PlayerGameData), 48
        },
        {
            typeof(PlayerSave.PlayerProjectData), 49
        },
        {
            typeof(PlayerSave.PrivateMessage), 50
        },
        {
            typeof(PlayerSave.PrivateMessageHistory), 51
        },
        {
            typeof(PlayerSave.PrivateMessageHistoryFull), 52
        },
        {
            typeof(PlayerSave.PrivateMessagePlayerHistory), 53
        },
        {
            typeof(PlayerSave.ProceduralManagerData), 54
        },
        {
            typeof(PlayerSave.ProjectInstanceBasicData), 55
        },
        {
            typeof(PlayerSave.ProjectInstanceSerializeData), 56
        },
        {
            typeof(PlayerSave.ProjectSaveData), 57
        },
        {
            typeof(PlayerSave.ProjectTaskMarker), 58
        },
        {
            typeof(PlayerSave.PromoProject), 59
        },
        {
            typeof(PlayerSave.QuestData), 60
        },
        {
            typeof(PlayerSave.QuestEventData), 61
        },
        {
            typeof(PlayerSave.QuestGoalData), 62
        },
        {
            typeof(PlayerSave.QuestOutcome), 63
        },
        {
            typeof(PlayerSave.QuestRewardData), 64
        },
        {
            typeof(PlayerSave.QuestSaveData), 65
        },
        {
            typeof(PlayerSave.QuestVarChangeData), 66
        },
        {
            typeof(PlayerSave.RapData), 67
        },
        {
            typeof(PlayerSave.RateMeData), 68
        },
        {
            typeof(PlayerSave.RecentNonPromoCSV), 69
        },
        {
            typeof(PlayerSave.SaveGroup), 70
        },
        {
            typeof(PlayerSave.SaveSection), 71
        },
        {
            typeof(PlayerSave.ScriptManagerData), 72
        },
        {
            typeof(PlayerSave.ScriptTimerInfo), 73
        },
        {
            typeof(PlayerSave.SentGifts), 74
        },
        {
            typeof(PlayerSave.SongFinishedBracketChangeMessageSaveData), 75
        },
        {
            typeof(PlayerSave.SongInfo), 76
        },
        {
            typeof(PlayerSave.SongVoteReceivedMessage), 77
        },
        {
            typeof(PlayerSave.StoredFurnitureItem), 78
        },
        {
            typeof(PlayerSave.StoreSaveData), 79
        },
        {
            typeof(PlayerSave.StringStringPair), 80
        },
        {
            typeof(PlayerSave.TaskManagerSaveData), 81
        },
        {
            typeof(PlayerSave.TaskSaveData), 82
        },
        {
            typeof(PlayerSave.TweetInfo), 83
        },
        {
            typeof(PlayerSave.UnSentPrivateMessage), 84
        },
        {
            typeof(PlayerSave.VariableTable), 85
        },
        {
            typeof(PlayerSave.Vector2), 86
        },
        {
            typeof(PlayerSave.WeekendEvent), 87
        },
        {
            typeof(PlayerSave.WeekendEvents), 88
        },
        {
            typeof(PlayerSave.WordDefMiniGameState), 89
        },
        {
            typeof(PlayerSave.WordDefPlayerInfo), 90
        }
    };

    /// <summary>
    /// Writes the four int members as varint fields 1 to 4, then each task pair as a repeated field
    /// 5, then the extension data. Field order on the wire follows the order of these blocks.
    /// </summary>
    static void WriteActiveCategory(PlayerSave.ActiveCategory obj, ProtoWriter writer)
    {
        // Only the exact ActiveCategory type is handled here. A subclass instance is passed to
        // ThrowUnexpectedSubtype instead of being written as its base type, which would silently
        // drop its extra members.
        if (obj.GetType() != typeof(PlayerSave.ActiveCategory))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.ActiveCategory), obj.GetType());
        }

        // A zero value is left out of the output entirely, following protobuf's default-omission
        // rule. On read, that member then keeps whatever value a new ActiveCategory starts with. A
        // non-zero value gets the header (1 << 3) | 0 = 8, followed by the number as a varint.
        var maxActiveTasks = obj.maxActiveTasks;
        if (maxActiveTasks != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxActiveTasks, writer);
        }

        var activeCategoryId = obj.activeCategoryId;
        if (activeCategoryId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(activeCategoryId, writer);
        }

        var activeProjectId = obj.activeProjectId;
        if (activeProjectId != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(activeProjectId, writer);
        }

        // WriteInt32 sign-extends negative numbers in the varint encoding. A value of -1 therefore
        // takes ten bytes, while values from 0 to 127 take one.
        var activeCategoryType = obj.activeCategoryType;
        if (activeCategoryType != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(activeCategoryType, writer);
        }

        // A null list and an empty list both write nothing, so both read back the same way. Each
        // element gets its own header, (5 << 3) | 2 = 42, rather than one packed block. This lets
        // the reader take the elements one at a time.
        List<PlayerSave.IntTaskSaveDataPair> taskSaveData = obj.taskSaveData;
        if (taskSaveData != null)
        {
            List<PlayerSave.IntTaskSaveDataPair> collection = taskSaveData;
            foreach (PlayerSave.IntTaskSaveDataPair item in collection)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                // The token returned by StartSubItem must be passed to the matching EndSubItem
                // after the nested writer finishes. The pair delimits the nested message so its
                // length prefix covers exactly the bytes the nested writer produced.
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                WriteIntTaskSaveDataPair(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Writes back any fields that a previous read could not match to a known case and stored
        // on the object. Unknown data from a save therefore survives a read and write round trip.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Fills obj, or a new ActiveCategory when obj is null, from the fields of the current message,
    /// and returns the filled instance. Fields may arrive in any order and any number of times.
    /// </summary>
    static PlayerSave.ActiveCategory ReadActiveCategory(PlayerSave.ActiveCategory obj, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns zero at the end of the current sub-item or stream, which ends
        // the loop. Any positive value is a field number.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                // Any field number outside 1 to 5 is not skipped and lost. It is stored on the
                // object as extension data, which the writer later appends again.
                default:
                    {
                        // Every branch creates the object before storing into it, and NoteObject
                        // registers the new instance with the reader. This way the object exists
                        // and is registered before its first member is set, whatever field arrives
                        // first.
                        if (obj == null)
                        {
                            PlayerSave.ActiveCategory created = new PlayerSave.ActiveCategory();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveCategory created = new PlayerSave.ActiveCategory();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // If field 1 appears more than once, each value overwrites the previous
                        // one, so the last occurrence wins.
                        int value = reader.ReadInt32();
                        obj.maxActiveTasks = value;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveCategory created = new PlayerSave.ActiveCategory();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int value = reader.ReadInt32();
                        obj.activeCategoryId = value;
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveCategory created = new PlayerSave.ActiveCategory();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int value = reader.ReadInt32();
                        obj.activeProjectId = value;
                        continue;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveCategory created = new PlayerSave.ActiveCategory();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int value = reader.ReadInt32();
                        obj.activeCategoryType = value;
                        continue;
                    }
                case 5:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveCategory created = new PlayerSave.ActiveCategory();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // New elements are appended to the list the object already holds, not put
                        // in place of it. Reading into an object that already has task data
                        // therefore grows that list.
                        List<PlayerSave.IntTaskSaveDataPair> list = obj.taskSaveData;
                        if (list == null)
                        {
                            list = new List<PlayerSave.IntTaskSaveDataPair>();
                        }
                        // The current field number is saved so that TryReadFieldHeader only
                        // consumes the next header if it repeats field 5. Consecutive elements are
                        // then read in one pass. An element that arrives later, after other
                        // fields, enters this case again and is appended in the same way.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.IntTaskSaveDataPair> items = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Passing null makes the nested reader build a fresh pair for each
                            // element, so elements never share an instance.
                            PlayerSave.IntTaskSaveDataPair item = ReadIntTaskSaveDataPair(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            items.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
            }
        }
        // An empty message, such as a sub-item of length zero, never enters the loop. It still
        // yields a new default ActiveCategory rather than null.
        if (obj == null)
        {
            PlayerSave.ActiveCategory created = new PlayerSave.ActiveCategory();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Writes the goal as a nested field 1, the status and progress as varint fields 2 and 3, and
    /// then the extension data.
    /// </summary>
    static void WriteActiveGoal(PlayerSave.ActiveGoal obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.ActiveGoal))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.ActiveGoal), obj.GetType());
        }

        // A null goal writes nothing. A present goal gets the header (1 << 3) | 2 = 10, then a
        // length-prefixed body written by WriteQuestGoalData.
        PlayerSave.QuestGoalData evergreenGoal = obj.evergreenGoal;
        if (evergreenGoal != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(evergreenGoal, writer);
            WriteQuestGoalData(evergreenGoal, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        var currentStatus = obj.currentStatus;
        if (currentStatus != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(currentStatus, writer);
        }


        var progressCount = obj.progressCount;
        if (progressCount != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(progressCount, writer);
        }

        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an ActiveGoal in the same way as ReadActiveCategory: the instance is created lazily,
    /// unknown fields become extension data, and a message with no fields still returns a new
    /// object.
    /// </summary>
    static PlayerSave.ActiveGoal ReadActiveGoal(PlayerSave.ActiveGoal obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveGoal created = new PlayerSave.ActiveGoal();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveGoal created = new PlayerSave.ActiveGoal();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // The goal the object already holds is passed in, so a repeated field 1 is
                        // read into that existing goal rather than replacing it.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        PlayerSave.QuestGoalData goalData = ReadQuestGoalData(obj.evergreenGoal, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // The result is only stored when it is not null, so a null return leaves
                        // any current goal in place.
                        if (goalData != null)
                        {
                            obj.evergreenGoal = goalData;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveGoal created = new PlayerSave.ActiveGoal();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int value = reader.ReadInt32();
                        obj.currentStatus = value;
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveGoal created = new PlayerSave.ActiveGoal();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int value = reader.ReadInt32();
                        obj.progressCount = value;
                        continue;
                    }
            }
        }
        if (obj == null)
        {
            PlayerSave.ActiveGoal created = new PlayerSave.ActiveGoal();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Writes the quest data as nested field 1, the id hash as int field 2, the start time as
    /// unsigned field 3, and each goal as a repeated field 4.
    /// </summary>
    static void WriteActiveQuest(PlayerSave.ActiveQuest obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.ActiveQuest))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.ActiveQuest), obj.GetType());
        }

        PlayerSave.QuestData evergreenQuest = obj.evergreenQuest;
        if (evergreenQuest != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(evergreenQuest, writer);
            WriteQuestData(evergreenQuest, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        var idHash = obj.idHash;
        if (idHash != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(idHash, writer);
        }

        // The start time is unsigned, so WriteUInt32 has no sign extension. Its largest value,
        // 4294967295, takes five varint bytes, and zero is left out.
        var startTime = obj.startTime;
        if (startTime != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(startTime, writer);
        }

        // Each goal goes through WriteActiveGoal, so the exact-type check there applies to every
        // element. A null or empty list writes nothing.
        List<PlayerSave.ActiveGoal> activeGoals = obj.activeGoals;
        if (activeGoals != null)
        {
            List<PlayerSave.ActiveGoal> collection = activeGoals;
            foreach (PlayerSave.ActiveGoal item in collection)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                SubItemToken itemToken = ProtoWriter.StartSubItem(item, writer);
                WriteActiveGoal(item, writer);
                ProtoWriter.EndSubItem(itemToken, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an ActiveQuest. Field 1 is read into the quest data already held by the object, and
    /// field 4 appends freshly read goals to its list.
    /// </summary>
    static PlayerSave.ActiveQuest ReadActiveQuest(PlayerSave.ActiveQuest obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveQuest created = new PlayerSave.ActiveQuest();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveQuest created = new PlayerSave.ActiveQuest();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        PlayerSave.QuestData questData = ReadQuestData(obj.evergreenQuest, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (questData != null)
                        {
                            obj.evergreenQuest = questData;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveQuest created = new PlayerSave.ActiveQuest();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int value = reader.ReadInt32();
                        obj.idHash = value;
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveQuest created = new PlayerSave.ActiveQuest();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // ReadUInt32 matches the unsigned writer. The value is stored as is, and a
                        // later occurrence of field 3 overwrites an earlier one.
                        uint value = reader.ReadUInt32();
                        obj.startTime = value;
                        continue;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            PlayerSave.ActiveQuest created = new PlayerSave.ActiveQuest();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        List<PlayerSave.ActiveGoal> list = obj.activeGoals;
                        if (list == null)
                        {
                            list = new List<PlayerSave.ActiveGoal>();
                        }
                        // TryReadFieldHeader keeps consuming goals while the next header is field
                        // 4 again, so a run of consecutive goals is read in one pass.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.ActiveGoal> items = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            PlayerSave.ActiveGoal item = ReadActiveGoal(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            items.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
            }
        }
        if (obj == null)
        {
            PlayerSave.ActiveQuest created = new PlayerSave.ActiveQuest();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Writes the background name as string field 1 and four floats as fixed 32-bit fields 2 to 5,
    /// with zero values left out.
    /// </summary>
    static void WriteAlbumBackground(PlayerSave.AlbumBackground obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.AlbumBackground))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.AlbumBackground), obj.GetType());
        }

        // A null name and an empty name are both left out, so both read back as whatever name a
        // new AlbumBackground starts with.
        string backgroundName = obj.backgroundName;
        if (backgroundName != null)
        {
            if (backgroundName != "")
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(backgroundName, writer);
            }
        }

        // Each float is written as exactly four bytes after its header. Negative zero compares
        // equal to 0f and is left out. NaN compares unequal to 0f and is written.
        var anchoredPositionX = obj.anchoredPositionX;
        if (anchoredPositionX != 0f)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(anchoredPositionX, writer);
        }

        var anchoredPositionY = obj.anchoredPositionY;
        if (anchoredPositionY != 0f)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(anchoredPositionY, writer);
        }

        var sizeDeltaX = obj.sizeDeltaX;
        if (sizeDeltaX != 0f)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(sizeDeltaX, writer);
        }

        var sizeDeltaY = obj.sizeDeltaY;
        if (sizeDeltaY != 0f)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(sizeDeltaY, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an AlbumBackground with the same lazy creation, last-value-wins assignment and
    /// extension-data handling as the other readers.
    /// </summary>
    static PlayerSave.AlbumBackground ReadAlbumBackground(PlayerSave.AlbumBackground obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.AlbumBackground created = new PlayerSave.AlbumBackground();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.AlbumBackground created = new PlayerSave.AlbumBackground();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // The string is only stored when ReadString returns a non-null value.
                        // Otherwise the current name is kept.
                        string value = reader.ReadString();
                        if (value != null)
                        {
                            obj.backgroundName = value;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.AlbumBackground created = new PlayerSave.AlbumBackground();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // ReadSingle reads the four fixed bytes that WriteSingle produced, so the
                        // bit pattern round-trips exactly.
                        float value = reader.ReadSingle();
                        obj.anchoredPositionX = value;
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.AlbumBackground created = new PlayerSave.AlbumBackground();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        float value = reader.ReadSingle();
                        obj.anchoredPositionY = value;
                        continue;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            PlayerSave.AlbumBackground created = new PlayerSave.AlbumBackground();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        float value = reader.ReadSingle();
                        obj.sizeDeltaX = value;
                        continue;
                    }
                case 5:
                    {
                        if (obj == null)
                        {
                            PlayerSave.AlbumBackground created = new PlayerSave.AlbumBackground();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        float value = reader.ReadSingle();
                        obj.sizeDeltaY = value;
                        continue;
                    }
            }
        }
        // A message with no fields returns a new AlbumBackground with its starting values.
        if (obj == null)
        {
            PlayerSave.AlbumBackground created = new PlayerSave.AlbumBackground();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Writes the placement floats as fields 1 to 5 and the prefab name as string field 6. The
    /// customizations follow as nested field 7, then scale as field 8, layer order as varint field
    /// 9, and pose name as string field 10.
    /// </summary>
    static void WriteAlbumCharacter(PlayerSave.AlbumCharacter obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.AlbumCharacter))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.AlbumCharacter), obj.GetType());
        }

        var anchoredPositionX = obj.anchoredPositionX;
        if (anchoredPositionX != 0f)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(anchoredPositionX, writer);
        }

        var anchoredPositionY = obj.anchoredPositionY;
        if (anchoredPositionY != 0f)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(anchoredPositionY, writer);
        }

        var sizeDeltaX = obj.sizeDeltaX;
        if (sizeDeltaX != 0f)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(sizeDeltaX, writer);
        }

        var sizeDeltaY = obj.sizeDeltaY;
        if (sizeDeltaY != 0f)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(sizeDeltaY, writer);
        }

        // A rotation of exactly 0f, or negative zero, is left out. A character with no rotation
        // therefore adds no bytes for this field.
        var rotationZ = obj.rotationZ;
        if (rotationZ != 0f)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(rotationZ, writer);
        }

        string prefabCharacterName = obj.prefabCharacterName;
        if (prefabCharacterName != null)
        {
            if (prefabCharacterName != "")
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                ProtoWriter.WriteString(prefabCharacterName, writer);
            }
        }

        // Customizations are written only when present, as a length-delimited sub-item with header
        // (7 << 3) | 2 = 58, and their body comes from WriteListCustomizations.
        PlayerSave.ListCustomizations characterCustomizations = obj.characterCustomizations;
        if (characterCustomizations != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(characterCustomizations, writer);
            WriteListCustomizations(characterCustomizations, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        // A scale of 0f is left out like the other floats. Reading it back leaves scaleX at
        // whatever value a new AlbumCharacter starts with.
        var scaleX = obj.scaleX;
        if (scaleX != 0f)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(scaleX, writer);
        }

        var orderInLayer = obj.orderInLayer;
        if (orderInLayer != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(orderInLayer, writer);
        }

        // Both null and empty pose names are left out. A present name gets the header (10 << 3) |
        // 2 = 82, then a length-prefixed string.
        string poseName = obj.poseName;
        if (poseName != null)
        {
            if (poseName != "")
            {
                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                ProtoWriter.WriteString(poseName, writer);
            }
        }

        // Unknown fields stored on the object are written after all the known fields.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Takes no arguments and sets no state. The type table and the serializer methods here are
    /// static, so all instances share them.
    /// </summary>
    public MyPlayerSerializer()
    {
    }
}
