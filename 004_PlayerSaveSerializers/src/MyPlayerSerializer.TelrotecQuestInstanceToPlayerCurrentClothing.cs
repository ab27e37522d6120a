using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : TypeModel
{
    /// <summary>
    /// Writes one quest body: questID as field 1, startTime as field 2, and each objective as a
    /// field 3 sub-message. The method writes no header or length for the quest itself, so the
    /// caller must have written the field header and opened a sub-item first, as
    /// WriteTelrotecQuestSaveData does.
    /// </summary>
    private static void WriteTelrotecQuestInstance(PlayerSave.TelrotecQuestInstance obj, ProtoWriter writer)
    {
        // Only this exact type is encoded here, so an instance of a derived type is passed to
        // ThrowUnexpectedSubtype along with both types instead of being written with this layout.
        if (obj.GetType() != typeof(PlayerSave.TelrotecQuestInstance))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.TelrotecQuestInstance), obj.GetType());
        }
        int questID = obj.questID;
        // Zero is the default and is left out, so a reader sees no field 1 and leaves questID as
        // the new instance holds it. Example: questID 300 goes out as header byte 0x08 (field 1,
        // varint), then 0xAC 0x02.
        if (questID != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(questID, writer);
        }
        uint startTime = obj.startTime;
        // startTime is unsigned, so it is written with WriteUInt32 and values above int.MaxValue
        // stay positive, taking up to five varint bytes after header 0x10.
        if (startTime != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(startTime, writer);
        }
        List<PlayerSave.TelrotecQuestObjectiveInstance> objectives = obj.objectives;
        // A null list and an empty list both write nothing here, so a reader cannot tell them
        // apart.
        if (objectives != null)
        {
            List<PlayerSave.TelrotecQuestObjectiveInstance>.Enumerator enumerator = objectives.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.TelrotecQuestObjectiveInstance telrotecQuestObjectiveInstance = enumerator.Current;
                // Each objective gets its own field 3 header with the length-delimited wire type
                // (header byte 0x1A), so three objectives produce three consecutive field 3
                // entries and no packed block.
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                // StartSubItem opens a length-prefixed body and returns a token that EndSubItem
                // needs to close that same body, so the two calls must pair up around the nested
                // write.
                SubItemToken token = ProtoWriter.StartSubItem(telrotecQuestObjectiveInstance, writer);
                WriteTelrotecQuestObjectiveInstance(telrotecQuestObjectiveInstance, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Extension data held from an earlier read is written after every known field, so unknown
        // fields end up after field 3 whatever their position was in the input.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a quest body into obj, or into a new instance when obj is null, and returns it. Fields
    /// may arrive in any order, and a scalar field that appears twice keeps the last value read.
    /// Fields absent from the input leave obj's current values alone, so reading into an existing
    /// quest does not reset questID or startTime to zero.
    /// </summary>
    private static PlayerSave.TelrotecQuestInstance ReadTelrotecQuestInstance(PlayerSave.TelrotecQuestInstance obj, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
        // loop. The cases below reuse num as scratch for int values, which is harmless because
        // this condition assigns it again before the next switch.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        // Every branch creates obj on first use, so a caller that passes null gets
                        // a new instance once the first field is seen, and NoteObject registers it
                        // with the reader at that moment.
                        if (obj == null)
                        {
                            PlayerSave.TelrotecQuestInstance telrotecQuestInstance = new PlayerSave.TelrotecQuestInstance();
                            ProtoReader.NoteObject(telrotecQuestInstance, reader);
                            obj = telrotecQuestInstance;
                        }
                        // Any field number not handled below, including ones added later, is
                        // copied raw into obj's extension data instead of being skipped.
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.TelrotecQuestInstance telrotecQuestInstance2 = new PlayerSave.TelrotecQuestInstance();
                            ProtoReader.NoteObject(telrotecQuestInstance2, reader);
                            obj = telrotecQuestInstance2;
                        }
                        // The varint lands in num only as a scratch slot and is copied to questID
                        // straight after.
                        num = reader.ReadInt32();
                        obj.questID = num;
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.TelrotecQuestInstance telrotecQuestInstance3 = new PlayerSave.TelrotecQuestInstance();
                            ProtoReader.NoteObject(telrotecQuestInstance3, reader);
                            obj = telrotecQuestInstance3;
                        }
                        // ReadUInt32 pairs with WriteUInt32, so a startTime above int.MaxValue
                        // comes back as the same unsigned value.
                        uint startTime = reader.ReadUInt32();
                        obj.startTime = startTime;
                        break;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.TelrotecQuestInstance telrotecQuestInstance4 = new PlayerSave.TelrotecQuestInstance();
                            ProtoReader.NoteObject(telrotecQuestInstance4, reader);
                            obj = telrotecQuestInstance4;
                        }
                        List<PlayerSave.TelrotecQuestObjectiveInstance> list = obj.objectives;
                        if (list == null)
                        {
                            list = new List<PlayerSave.TelrotecQuestObjectiveInstance>();
                        }
                        // num is set to the current field number so that TryReadFieldHeader below
                        // consumes the next header only when it repeats field 3; any other header
                        // is left for ReadFieldHeader in the outer loop.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.TelrotecQuestObjectiveInstance> list2 = list;
                            // StartSubItem reads the length prefix and limits the reader to that
                            // body, so ReadFieldHeader inside the objective reader returns 0 at
                            // the body's end; EndSubItem then returns the reader to the quest
                            // body.
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // The null target makes each objective a new instance, never merged
                            // into one already in the list.
                            PlayerSave.TelrotecQuestObjectiveInstance item = ReadTelrotecQuestObjectiveInstance(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
            }
        }
        // An all-default quest with no objectives has an empty body, so the loop never runs; this
        // still returns a registered, non-null instance.
        if (obj == null)
        {
            PlayerSave.TelrotecQuestInstance telrotecQuestInstance5 = new PlayerSave.TelrotecQuestInstance();
            ProtoReader.NoteObject(telrotecQuestInstance5, reader);
            obj = telrotecQuestInstance5;
        }
        return obj;
    }

    /// <summary>
    /// Writes one objective body: objectiveID as field 1, startTime as field 2 and status as field
    /// 3, each left out when zero. WriteTelrotecQuestInstance writes the field 3 header and frames
    /// this body as a sub-message.
    /// </summary>
    private static void WriteTelrotecQuestObjectiveInstance(PlayerSave.TelrotecQuestObjectiveInstance obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.TelrotecQuestObjectiveInstance))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.TelrotecQuestObjectiveInstance), obj.GetType());
        }
        int objectiveID = obj.objectiveID;
        // Header byte 0x08 precedes the value; objectiveID 0 writes nothing and a reader keeps the
        // new instance's value.
        if (objectiveID != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(objectiveID, writer);
        }
        uint startTime = obj.startTime;
        // Same encoding as the quest's own startTime: an unsigned varint after header 0x10,
        // skipped at zero.
        if (startTime != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(startTime, writer);
        }
        // status is a plain int32 varint after header 0x18; a negative status takes ten bytes on
        // the wire, while 0 is not written at all.
        int status = obj.status;
        if (status != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(status, writer);
        }
        // Unknown fields kept from an earlier read follow field 3 here.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads one objective body. The layout matches WriteTelrotecQuestObjectiveInstance, and unknown
    /// fields are kept for re-emission.
    /// </summary>
    private static PlayerSave.TelrotecQuestObjectiveInstance ReadTelrotecQuestObjectiveInstance(PlayerSave.TelrotecQuestObjectiveInstance obj, ProtoReader reader)
    {
        int num;
        // The loop ends when ReadFieldHeader returns 0 at the end of the objective body that the
        // quest reader opened with StartSubItem.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.TelrotecQuestObjectiveInstance telrotecQuestObjectiveInstance = new PlayerSave.TelrotecQuestObjectiveInstance();
                            ProtoReader.NoteObject(telrotecQuestObjectiveInstance, reader);
                            obj = telrotecQuestObjectiveInstance;
                        }
                        // Field numbers other than 1 to 3 are kept in obj's extension data and
                        // come back out through the AppendExtensionData call in the writer.
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.TelrotecQuestObjectiveInstance telrotecQuestObjectiveInstance2 = new PlayerSave.TelrotecQuestObjectiveInstance();
                            ProtoReader.NoteObject(telrotecQuestObjectiveInstance2, reader);
                            obj = telrotecQuestObjectiveInstance2;
                        }
                        num = reader.ReadInt32();
                        obj.objectiveID = num;
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.TelrotecQuestObjectiveInstance telrotecQuestObjectiveInstance3 = new PlayerSave.TelrotecQuestObjectiveInstance();
                            ProtoReader.NoteObject(telrotecQuestObjectiveInstance3, reader);
                            obj = telrotecQuestObjectiveInstance3;
                        }
                        // ReadUInt32 pairs with the writer's WriteUInt32 for field 2.
                        uint startTime = reader.ReadUInt32();
                        obj.startTime = startTime;
                        break;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.TelrotecQuestObjectiveInstance telrotecQuestObjectiveInstance4 = new PlayerSave.TelrotecQuestObjectiveInstance();
                            ProtoReader.NoteObject(telrotecQuestObjectiveInstance4, reader);
                            obj = telrotecQuestObjectiveInstance4;
                        }
                        // status comes back through ReadInt32, the reader that pairs with
                        // WriteInt32, so negative values read back with the sign they were written
                        // with.
                        num = reader.ReadInt32();
                        obj.status = num;
                        break;
                    }
            }
        }
        // An objective with every field at zero has an empty body, and this branch still returns
        // an instance.
        if (obj == null)
        {
            PlayerSave.TelrotecQuestObjectiveInstance telrotecQuestObjectiveInstance5 = new PlayerSave.TelrotecQuestObjectiveInstance();
            ProtoReader.NoteObject(telrotecQuestObjectiveInstance5, reader);
            obj = telrotecQuestObjectiveInstance5;
        }
        return obj;
    }

    /// <summary>
    /// Writes the quest save as each quest in questList under field 1, in list order, nesting
    /// WriteTelrotecQuestInstance and through it the objective writer. There are no scalar fields,
    /// so a null or empty list with no extension data yields an empty body.
    /// </summary>
    private static void WriteTelrotecQuestSaveData(PlayerSave.TelrotecQuestSaveData obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.TelrotecQuestSaveData))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.TelrotecQuestSaveData), obj.GetType());
        }
        // List order is the only order written, and the reader appends quests in the order they
        // arrive.
        List<PlayerSave.TelrotecQuestInstance> questList = obj.questList;
        if (questList != null)
        {
            List<PlayerSave.TelrotecQuestInstance>.Enumerator enumerator = questList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.TelrotecQuestInstance telrotecQuestInstance = enumerator.Current;
                // Header byte 0x0A (field 1, length-delimited) precedes each quest's length and
                // body.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // The token ties this quest's length prefix to the EndSubItem call below; the
                // quest's own objectives open and close their sub-items inside it.
                SubItemToken token = ProtoWriter.StartSubItem(telrotecQuestInstance, writer);
                WriteTelrotecQuestInstance(telrotecQuestInstance, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the quest save, reading each field 1 entry as a new TelrotecQuestInstance; every
    /// nested read consumes that quest's objectives before control returns here.
    /// </summary>
    private static PlayerSave.TelrotecQuestSaveData ReadTelrotecQuestSaveData(PlayerSave.TelrotecQuestSaveData obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.TelrotecQuestSaveData telrotecQuestSaveData = new PlayerSave.TelrotecQuestSaveData();
                            ProtoReader.NoteObject(telrotecQuestSaveData, reader);
                            obj = telrotecQuestSaveData;
                        }
                        // Unknown top-level fields of the save go to extension data here, apart
                        // from those inside each quest.
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.TelrotecQuestSaveData telrotecQuestSaveData2 = new PlayerSave.TelrotecQuestSaveData();
                            ProtoReader.NoteObject(telrotecQuestSaveData2, reader);
                            obj = telrotecQuestSaveData2;
                        }
                        List<PlayerSave.TelrotecQuestInstance> list = obj.questList;
                        if (list == null)
                        {
                            list = new List<PlayerSave.TelrotecQuestInstance>();
                        }
                        // num now guards the repeat loop so that only consecutive field 1 headers
                        // are consumed in this pass.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.TelrotecQuestInstance> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Passing null makes ReadTelrotecQuestInstance build and register a
                            // new quest even when the body is empty.
                            PlayerSave.TelrotecQuestInstance item = ReadTelrotecQuestInstance(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
            }
        }
        // A save body with no fields still yields a non-null TelrotecQuestSaveData.
        if (obj == null)
        {
            PlayerSave.TelrotecQuestSaveData telrotecQuestSaveData3 = new PlayerSave.TelrotecQuestSaveData();
            ProtoReader.NoteObject(telrotecQuestSaveData3, reader);
            obj = telrotecQuestSaveData3;
        }
        return obj;
    }

    /// <summary>
    /// Writes scene and CSV as strings (fields 1 and 2), row as an int32 (field 3), then projectIDs
    /// and questIDs as repeated IntIntPair sub-messages under fields 4 and 5. Both lists share an
    /// element type and writer, so only the field number says which list a pair came from.
    /// </summary>
    private static void WriteNonPromoProcedural(PlayerSave.NonPromoProcedural obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.NonPromoProcedural))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.NonPromoProcedural), obj.GetType());
        }
        string scene = obj.scene;
        // Both null and "" skip the field, so a scene written as "" reads back the same as one
        // never written.
        if (scene != null && scene != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // WriteString emits a length prefix and the UTF-8 bytes; example: scene "ab" becomes
            // 0x0A 0x02 0x61 0x62.
            ProtoWriter.WriteString(scene, writer);
        }
        string cSV = obj.CSV;
        // CSV follows the same rule as scene, under field 2 with header byte 0x12.
        if (cSV != null && cSV != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(cSV, writer);
        }
        int row = obj.row;
        // row is a signed int32 varint under header 0x18, skipped at zero.
        if (row != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(row, writer);
        }
        List<PlayerSave.IntIntPair> projectIDs = obj.projectIDs;
        if (projectIDs != null)
        {
            List<PlayerSave.IntIntPair>.Enumerator enumerator = projectIDs.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.IntIntPair intIntPair = enumerator.Current;
                // Field 4 header (0x22) is written before each project pair, one entry per pair.
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(intIntPair, writer);
                WriteIntIntPair(intIntPair, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // questIDs are written only after all projectIDs, so this writer never interleaves fields
        // 4 and 5.
        List<PlayerSave.IntIntPair> questIDs = obj.questIDs;
        if (questIDs != null)
        {
            List<PlayerSave.IntIntPair>.Enumerator enumerator2 = questIDs.GetEnumerator();
            while (enumerator2.MoveNext())
            {
                PlayerSave.IntIntPair intIntPair2 = enumerator2.Current;
                // Field 5 header (0x2A) marks each quest pair, the only thing telling it apart
                // from a project pair.
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                SubItemToken token2 = ProtoWriter.StartSubItem(intIntPair2, writer);
                WriteIntIntPair(intIntPair2, writer);
                ProtoWriter.EndSubItem(token2, writer);
            }
        }
        // Unknown fields come after field 5.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a procedural record. Cases 4 and 5 differ only in the list they target, so swapping
    /// their field numbers would load project pairs as quest pairs with no error.
    /// </summary>
    private static PlayerSave.NonPromoProcedural ReadNonPromoProcedural(PlayerSave.NonPromoProcedural obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NonPromoProcedural nonPromoProcedural = new PlayerSave.NonPromoProcedural();
                            ProtoReader.NoteObject(nonPromoProcedural, reader);
                            obj = nonPromoProcedural;
                        }
                        // Unknown field numbers, including any above 5, are kept in extension data
                        // for the writer to re-emit.
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NonPromoProcedural nonPromoProcedural2 = new PlayerSave.NonPromoProcedural();
                            ProtoReader.NoteObject(nonPromoProcedural2, reader);
                            obj = nonPromoProcedural2;
                        }
                        string scene = reader.ReadString();
                        // The null check keeps scene as it was if the reader returns null; a
                        // string that was read is assigned as is.
                        if (scene != null)
                        {
                            obj.scene = scene;
                        }
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NonPromoProcedural nonPromoProcedural3 = new PlayerSave.NonPromoProcedural();
                            ProtoReader.NoteObject(nonPromoProcedural3, reader);
                            obj = nonPromoProcedural3;
                        }
                        string cSV = reader.ReadString();
                        // Same rule as scene: CSV is replaced only by a non-null string read from
                        // field 2.
                        if (cSV != null)
                        {
                            obj.CSV = cSV;
                        }
                        break;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NonPromoProcedural nonPromoProcedural4 = new PlayerSave.NonPromoProcedural();
                            ProtoReader.NoteObject(nonPromoProcedural4, reader);
                            obj = nonPromoProcedural4;
                        }
                        // row is read through num as scratch, then stored.
                        num = reader.ReadInt32();
                        obj.row = num;
                        break;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NonPromoProcedural nonPromoProcedural5 = new PlayerSave.NonPromoProcedural();
                            ProtoReader.NoteObject(nonPromoProcedural5, reader);
                            obj = nonPromoProcedural5;
                        }
                        List<PlayerSave.IntIntPair> list = obj.projectIDs;
                        if (list == null)
                        {
                            list = new List<PlayerSave.IntIntPair>();
                        }
                        // The repeat loop below consumes only back-to-back field 4 headers; a
                        // field 5 header ends it and goes to the outer switch.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.IntIntPair> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Each pair is read with a null target, so every entry is a new
                            // IntIntPair.
                            PlayerSave.IntIntPair item = ReadIntIntPair(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
                case 5:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NonPromoProcedural nonPromoProcedural6 = new PlayerSave.NonPromoProcedural();
                            ProtoReader.NoteObject(nonPromoProcedural6, reader);
                            obj = nonPromoProcedural6;
                        }
                        List<PlayerSave.IntIntPair> list3 = obj.questIDs;
                        if (list3 == null)
                        {
                            list3 = new List<PlayerSave.IntIntPair>();
                        }
                        // num is reset to 5 here so this loop repeats only on field 5 headers.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.IntIntPair> list4 = list3;
                            SubItemToken token2 = ProtoReader.StartSubItem(reader);
                            PlayerSave.IntIntPair item2 = ReadIntIntPair(null, reader);
                            ProtoReader.EndSubItem(token2, reader);
                            list4.Add(item2);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
            }
        }
        // A record with no fields still returns a registered instance.
        if (obj == null)
        {
            PlayerSave.NonPromoProcedural nonPromoProcedural7 = new PlayerSave.NonPromoProcedural();
            ProtoReader.NoteObject(nonPromoProcedural7, reader);
            obj = nonPromoProcedural7;
        }
        return obj;
    }

    /// <summary>
    /// Writes each ListCustomizations in npcList as a field 1 sub-message, in list order, using
    /// WriteListCustomizations for the body. No index is written with an entry, so list order is
    /// all that identifies each element.
    /// </summary>
    private static void WriteNPCCustomizationsList(PlayerSave.NPCCustomizationsList obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.NPCCustomizationsList))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.NPCCustomizationsList), obj.GetType());
        }
        List<PlayerSave.ListCustomizations> npcList = obj.npcList;
        if (npcList != null)
        {
            List<PlayerSave.ListCustomizations>.Enumerator enumerator = npcList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.ListCustomizations listCustomizations = enumerator.Current;
                // Header byte 0x0A is repeated once per element.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(listCustomizations, writer);
                WriteListCustomizations(listCustomizations, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Unknown fields follow the list entries.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads npcList entries in the order they appear, each through ReadListCustomizations with a
    /// null target.
    /// </summary>
    private static PlayerSave.NPCCustomizationsList ReadNPCCustomizationsList(PlayerSave.NPCCustomizationsList obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCCustomizationsList nPCCustomizationsList = new PlayerSave.NPCCustomizationsList();
                            ProtoReader.NoteObject(nPCCustomizationsList, reader);
                            obj = nPCCustomizationsList;
                        }
                        // Unknown fields are kept in extension data instead of being skipped.
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCCustomizationsList nPCCustomizationsList2 = new PlayerSave.NPCCustomizationsList();
                            ProtoReader.NoteObject(nPCCustomizationsList2, reader);
                            obj = nPCCustomizationsList2;
                        }
                        List<PlayerSave.ListCustomizations> list = obj.npcList;
                        if (list == null)
                        {
                            list = new List<PlayerSave.ListCustomizations>();
                        }
                        // Only consecutive field 1 headers are consumed in the loop below;
                        // anything else returns to the outer switch.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.ListCustomizations> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // A null target means each NPC entry is a new ListCustomizations,
                            // never merged with one already in the list.
                            PlayerSave.ListCustomizations item = ReadListCustomizations(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
            }
        }
        // A body with no entries still returns a non-null list object.
        if (obj == null)
        {
            PlayerSave.NPCCustomizationsList nPCCustomizationsList3 = new PlayerSave.NPCCustomizationsList();
            ProtoReader.NoteObject(nPCCustomizationsList3, reader);
            obj = nPCCustomizationsList3;
        }
        return obj;
    }

    /// <summary>
    /// Writes an NPC record as nine optional fields: names as strings (1 and 2), isMale as a bool
    /// (3), fame as a fixed32 float (5), and profession, coupleValue, partner, style and index as
    /// int32 varints (4 and 6 to 9). Every field at its default is left out, so an all-default NPC
    /// has an empty body.
    /// </summary>
    private static void WriteNPCDefinition(PlayerSave.NPCDefinition obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.NPCDefinition))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.NPCDefinition), obj.GetType());
        }
        string firstName = obj.firstName;
        // Null and "" both skip field 1, so an empty first name reads back as the new instance's
        // own value.
        if (firstName != null && firstName != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(firstName, writer);
        }
        string lastName = obj.lastName;
        if (lastName != null && lastName != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(lastName, writer);
        }
        bool flag = obj.isMale;
        // Only true is written, as header 0x18 then 0x01; false is the default and writes nothing.
        if (flag)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(flag, writer);
        }
        int profession = obj.profession;
        // profession goes out as a varint after header 0x20; a negative value takes ten bytes.
        if (profession != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(profession, writer);
        }
        float fame = obj.fame;
        // fame uses Fixed32, four little-endian bytes after header 0x2D whatever the value. -0f
        // compares equal to 0f and so is left out as well, while NaN compares unequal and is
        // written.
        if (fame != 0f)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(fame, writer);
        }
        int coupleValue = obj.coupleValue;
        // coupleValue, partner, style and index below all follow the same int32 varint pattern,
        // with headers 0x30, 0x38, 0x40 and 0x48.
        if (coupleValue != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(coupleValue, writer);
        }
        int partner = obj.partner;
        if (partner != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(partner, writer);
        }
        int style = obj.style;
        if (style != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(style, writer);
        }
        int index = obj.index;
        if (index != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(index, writer);
        }
        // Unknown fields follow field 9.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads an NPC record. Each case must use the reader that matches the writer's wire type,
    /// ReadBoolean for isMale and ReadSingle for fame, since the varint and fixed32 encodings are
    /// read differently.
    /// </summary>
    private static PlayerSave.NPCDefinition ReadNPCDefinition(PlayerSave.NPCDefinition obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDefinition nPCDefinition = new PlayerSave.NPCDefinition();
                            ProtoReader.NoteObject(nPCDefinition, reader);
                            obj = nPCDefinition;
                        }
                        // Unknown fields, including any above 9, go to extension data.
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDefinition nPCDefinition2 = new PlayerSave.NPCDefinition();
                            ProtoReader.NoteObject(nPCDefinition2, reader);
                            obj = nPCDefinition2;
                        }
                        string firstName = reader.ReadString();
                        // firstName is replaced only when the reader returns a string; otherwise
                        // any existing value stays.
                        if (firstName != null)
                        {
                            obj.firstName = firstName;
                        }
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDefinition nPCDefinition3 = new PlayerSave.NPCDefinition();
                            ProtoReader.NoteObject(nPCDefinition3, reader);
                            obj = nPCDefinition3;
                        }
                        string lastName = reader.ReadString();
                        if (lastName != null)
                        {
                            obj.lastName = lastName;
                        }
                        break;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDefinition nPCDefinition4 = new PlayerSave.NPCDefinition();
                            ProtoReader.NoteObject(nPCDefinition4, reader);
                            obj = nPCDefinition4;
                        }
                        // Only true is ever written by WriteNPCDefinition, but an explicit field 3
                        // from other data is read and assigned whatever it holds.
                        bool isMale = reader.ReadBoolean();
                        obj.isMale = isMale;
                        break;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDefinition nPCDefinition5 = new PlayerSave.NPCDefinition();
                            ProtoReader.NoteObject(nPCDefinition5, reader);
                            obj = nPCDefinition5;
                        }
                        num = reader.ReadInt32();
                        obj.profession = num;
                        break;
                    }
                case 5:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDefinition nPCDefinition6 = new PlayerSave.NPCDefinition();
                            ProtoReader.NoteObject(nPCDefinition6, reader);
                            obj = nPCDefinition6;
                        }
                        // ReadSingle reads the four bytes written by WriteSingle for field 5.
                        float fame = reader.ReadSingle();
                        obj.fame = fame;
                        break;
                    }
                case 6:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDefinition nPCDefinition7 = new PlayerSave.NPCDefinition();
                            ProtoReader.NoteObject(nPCDefinition7, reader);
                            obj = nPCDefinition7;
                        }
                        num = reader.ReadInt32();
                        obj.coupleValue = num;
                        break;
                    }
                case 7:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDefinition nPCDefinition8 = new PlayerSave.NPCDefinition();
                            ProtoReader.NoteObject(nPCDefinition8, reader);
                            obj = nPCDefinition8;
                        }
                        // partner, like the other int fields, is read into num and then stored;
                        // the loop condition resets num before the next dispatch.
                        num = reader.ReadInt32();
                        obj.partner = num;
                        break;
                    }
                case 8:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDefinition nPCDefinition9 = new PlayerSave.NPCDefinition();
                            ProtoReader.NoteObject(nPCDefinition9, reader);
                            obj = nPCDefinition9;
                        }
                        num = reader.ReadInt32();
                        obj.style = num;
                        break;
                    }
                case 9:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDefinition nPCDefinition10 = new PlayerSave.NPCDefinition();
                            ProtoReader.NoteObject(nPCDefinition10, reader);
                            obj = nPCDefinition10;
                        }
                        num = reader.ReadInt32();
                        obj.index = num;
                        break;
                    }
            }
        }
        // An all-default NPC has an empty body, and this still returns a new registered instance.
        if (obj == null)
        {
            PlayerSave.NPCDefinition nPCDefinition11 = new PlayerSave.NPCDefinition();
            ProtoReader.NoteObject(nPCDefinition11, reader);
            obj = nPCDefinition11;
        }
        return obj;
    }

    /// <summary>
    /// Writes each NPCDefinition as a field 1 sub-message in list order, with WriteNPCDefinition
    /// writing the body. An all-default NPC still produces a field 1 entry with a zero length, so
    /// the number of entries matches the list's count.
    /// </summary>
    private static void WriteNPCDefinitionList(PlayerSave.NPCDefinitionList obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.NPCDefinitionList))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.NPCDefinitionList), obj.GetType());
        }
        List<PlayerSave.NPCDefinition> npcList = obj.npcList;
        if (npcList != null)
        {
            List<PlayerSave.NPCDefinition>.Enumerator enumerator = npcList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.NPCDefinition nPCDefinition = enumerator.Current;
                // Header byte 0x0A precedes each definition's length prefix.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(nPCDefinition, writer);
                WriteNPCDefinition(nPCDefinition, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads definitions in wire order, each one through ReadNPCDefinition with a null target.
    /// </summary>
    private static PlayerSave.NPCDefinitionList ReadNPCDefinitionList(PlayerSave.NPCDefinitionList obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDefinitionList nPCDefinitionList = new PlayerSave.NPCDefinitionList();
                            ProtoReader.NoteObject(nPCDefinitionList, reader);
                            obj = nPCDefinitionList;
                        }
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDefinitionList nPCDefinitionList2 = new PlayerSave.NPCDefinitionList();
                            ProtoReader.NoteObject(nPCDefinitionList2, reader);
                            obj = nPCDefinitionList2;
                        }
                        List<PlayerSave.NPCDefinition> list = obj.npcList;
                        if (list == null)
                        {
                            list = new List<PlayerSave.NPCDefinition>();
                        }
                        // Only consecutive field 1 headers are consumed by the loop below.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.NPCDefinition> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // The null target means a zero-length entry still becomes a new
                            // NPCDefinition, so an all-default NPC is not dropped from the list.
                            PlayerSave.NPCDefinition item = ReadNPCDefinition(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
            }
        }
        // A body with no fields still returns a non-null list object.
        if (obj == null)
        {
            PlayerSave.NPCDefinitionList nPCDefinitionList3 = new PlayerSave.NPCDefinitionList();
            ProtoReader.NoteObject(nPCDefinitionList3, reader);
            obj = nPCDefinitionList3;
        }
        return obj;
    }

    /// <summary>
    /// Writes personality as a string (field 1), then fameLeech and fameBucket as fixed32 floats
    /// (fields 2 and 3, headers 0x15 and 0x1D), each left out at null, "" or 0f.
    /// </summary>
    private static void WriteNPCDetails(PlayerSave.NPCDetails obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.NPCDetails))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.NPCDetails), obj.GetType());
        }
        string personality = obj.personality;
        if (personality != null && personality != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(personality, writer);
        }
        float fameLeech = obj.fameLeech;
        // As with fame in NPCDefinition, -0f is treated as zero and omitted, while NaN is written.
        if (fameLeech != 0f)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(fameLeech, writer);
        }
        float fameBucket = obj.fameBucket;
        if (fameBucket != 0f)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(fameBucket, writer);
        }
        // Unknown fields follow field 3.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads one NPC details body; the float cases use ReadSingle to match the Fixed32 fields from
    /// the writer.
    /// </summary>
    private static PlayerSave.NPCDetails ReadNPCDetails(PlayerSave.NPCDetails obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDetails nPCDetails = new PlayerSave.NPCDetails();
                            ProtoReader.NoteObject(nPCDetails, reader);
                            obj = nPCDetails;
                        }
                        // Unknown fields are kept in extension data.
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDetails nPCDetails2 = new PlayerSave.NPCDetails();
                            ProtoReader.NoteObject(nPCDetails2, reader);
                            obj = nPCDetails2;
                        }
                        string personality = reader.ReadString();
                        // personality is replaced only by a non-null string read from field 1.
                        if (personality != null)
                        {
                            obj.personality = personality;
                        }
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDetails nPCDetails3 = new PlayerSave.NPCDetails();
                            ProtoReader.NoteObject(nPCDetails3, reader);
                            obj = nPCDetails3;
                        }
                        float fameLeech = reader.ReadSingle();
                        obj.fameLeech = fameLeech;
                        break;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDetails nPCDetails4 = new PlayerSave.NPCDetails();
                            ProtoReader.NoteObject(nPCDetails4, reader);
                            obj = nPCDetails4;
                        }
                        // fameBucket reads the last of the three known fields; order on the wire
                        // does not matter since each case assigns its own member.
                        float fameBucket = reader.ReadSingle();
                        obj.fameBucket = fameBucket;
                        break;
                    }
            }
        }
        // A details body with no fields still returns an instance.
        if (obj == null)
        {
            PlayerSave.NPCDetails nPCDetails5 = new PlayerSave.NPCDetails();
            ProtoReader.NoteObject(nPCDetails5, reader);
            obj = nPCDetails5;
        }
        return obj;
    }

    /// <summary>
    /// Writes the NPC details list, one length-delimited field 1 entry per element, in list order.
    /// </summary>
    private static void WriteNPCDetailsList(PlayerSave.NPCDetailsList obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.NPCDetailsList))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.NPCDetailsList), obj.GetType());
        }
        List<PlayerSave.NPCDetails> npcList = obj.npcList;
        if (npcList != null)
        {
            List<PlayerSave.NPCDetails>.Enumerator enumerator = npcList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.NPCDetails nPCDetails = enumerator.Current;
                // Header byte 0x0A precedes each details entry.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(nPCDetails, writer);
                WriteNPCDetails(nPCDetails, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Unknown fields follow the list entries.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the NPC details list. Each element comes from ReadNPCDetails with a null target, so each
    /// one is a new instance appended after any the list already holds.
    /// </summary>
    private static PlayerSave.NPCDetailsList ReadNPCDetailsList(PlayerSave.NPCDetailsList obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDetailsList nPCDetailsList = new PlayerSave.NPCDetailsList();
                            ProtoReader.NoteObject(nPCDetailsList, reader);
                            obj = nPCDetailsList;
                        }
                        // Unknown top-level fields go to extension data.
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCDetailsList nPCDetailsList2 = new PlayerSave.NPCDetailsList();
                            ProtoReader.NoteObject(nPCDetailsList2, reader);
                            obj = nPCDetailsList2;
                        }
                        List<PlayerSave.NPCDetails> list = obj.npcList;
                        if (list == null)
                        {
                            list = new List<PlayerSave.NPCDetails>();
                        }
                        // num guards the repeat loop so it consumes only consecutive field 1
                        // headers.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.NPCDetails> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            PlayerSave.NPCDetails item = ReadNPCDetails(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
            }
        }
        // A body with no fields still returns a non-null list object.
        if (obj == null)
        {
            PlayerSave.NPCDetailsList nPCDetailsList3 = new PlayerSave.NPCDetailsList();
            ProtoReader.NoteObject(nPCDetailsList3, reader);
            obj = nPCDetailsList3;
        }
        return obj;
    }

    /// <summary>
    /// Writes one ListListCustomizations per NPC under field 1; each holds its own nested lists.
    /// </summary>
    private static void WriteNPCOwnedCustomizationsList(PlayerSave.NPCOwnedCustomizationsList obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.NPCOwnedCustomizationsList))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.NPCOwnedCustomizationsList), obj.GetType());
        }
        List<PlayerSave.ListListCustomizations> npcList = obj.npcList;
        if (npcList != null)
        {
            List<PlayerSave.ListListCustomizations>.Enumerator enumerator = npcList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.ListListCustomizations listListCustomizations = enumerator.Current;
                // Header byte 0x0A precedes each NPC's entry, whose body holds nested lists
                // written by WriteListListCustomizations.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(listListCustomizations, writer);
                // Nested sub-items for the inner lists open and close inside this one, so this
                // token closes only the outer entry.
                WriteListListCustomizations(listListCustomizations, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Unknown fields follow the entries.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the owned customizations. Each NPC's entry is read into a new ListListCustomizations.
    /// </summary>
    private static PlayerSave.NPCOwnedCustomizationsList ReadNPCOwnedCustomizationsList(PlayerSave.NPCOwnedCustomizationsList obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCOwnedCustomizationsList nPCOwnedCustomizationsList = new PlayerSave.NPCOwnedCustomizationsList();
                            ProtoReader.NoteObject(nPCOwnedCustomizationsList, reader);
                            obj = nPCOwnedCustomizationsList;
                        }
                        // Unknown top-level fields go to extension data.
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.NPCOwnedCustomizationsList nPCOwnedCustomizationsList2 = new PlayerSave.NPCOwnedCustomizationsList();
                            ProtoReader.NoteObject(nPCOwnedCustomizationsList2, reader);
                            obj = nPCOwnedCustomizationsList2;
                        }
                        List<PlayerSave.ListListCustomizations> list = obj.npcList;
                        if (list == null)
                        {
                            list = new List<PlayerSave.ListListCustomizations>();
                        }
                        // Only back-to-back field 1 headers are consumed in the loop below.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.ListListCustomizations> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // ReadListListCustomizations reads up to the end of this sub-item;
                            // EndSubItem then returns the reader to this list's body.
                            PlayerSave.ListListCustomizations item = ReadListListCustomizations(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
            }
        }
        // A body with no fields still returns an instance.
        if (obj == null)
        {
            PlayerSave.NPCOwnedCustomizationsList nPCOwnedCustomizationsList3 = new PlayerSave.NPCOwnedCustomizationsList();
            ProtoReader.NoteObject(nPCOwnedCustomizationsList3, reader);
            obj = nPCOwnedCustomizationsList3;
        }
        return obj;
    }

    /// <summary>
    /// Writes one sale as fields 1 to 5. The three times are signed varints (TwosComplement), and
    /// each field is omitted at its default of null, "", false or 0.
    /// </summary>
    private static void WriteOneTimeSale(PlayerSave.OneTimeSale obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.OneTimeSale))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.OneTimeSale), obj.GetType());
        }
        string name = obj.name;
        // Null and "" both skip the name, so an empty name reads back as the new instance's own
        // value.
        if (name != null && name != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        long startTime = obj.startTime;
        // WriteInt64 under header 0x10; a negative time such as -1 takes ten bytes, while 1 takes
        // one.
        if (startTime != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(startTime, writer);
        }
        bool purchased = obj.purchased;
        // Only true is written, as header 0x18 then 0x01.
        if (purchased)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(purchased, writer);
        }
        long purchaseTime = obj.purchaseTime;
        // purchaseTime goes under header 0x20 with the same Int64 varint encoding as startTime.
        if (purchaseTime != 0L)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt64(purchaseTime, writer);
        }
        long endTime = obj.endTime;
        // endTime goes under header 0x28, also as an Int64 varint.
        if (endTime != 0L)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt64(endTime, writer);
        }
        // Unknown fields follow field 5.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads one sale. The times must stay Int64 varint reads to match the writer.
    /// </summary>
    private static PlayerSave.OneTimeSale ReadOneTimeSale(PlayerSave.OneTimeSale obj, ProtoReader reader)
    {
        int num;
        // Fields may arrive in any order; each case assigns its own member, and the last value
        // wins for a repeated field.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.OneTimeSale oneTimeSale = new PlayerSave.OneTimeSale();
                            ProtoReader.NoteObject(oneTimeSale, reader);
                            obj = oneTimeSale;
                        }
                        // Unknown field numbers go to extension data for re-emission.
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.OneTimeSale oneTimeSale2 = new PlayerSave.OneTimeSale();
                            ProtoReader.NoteObject(oneTimeSale2, reader);
                            obj = oneTimeSale2;
                        }
                        string name = reader.ReadString();
                        // name is replaced only when the reader returns a string.
                        if (name != null)
                        {
                            obj.name = name;
                        }
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.OneTimeSale oneTimeSale3 = new PlayerSave.OneTimeSale();
                            ProtoReader.NoteObject(oneTimeSale3, reader);
                            obj = oneTimeSale3;
                        }
                        long startTime = reader.ReadInt64();
                        obj.startTime = startTime;
                        break;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.OneTimeSale oneTimeSale4 = new PlayerSave.OneTimeSale();
                            ProtoReader.NoteObject(oneTimeSale4, reader);
                            obj = oneTimeSale4;
                        }
                        // A false read from field 3 is also assigned, although WriteOneTimeSale
                        // writes only true.
                        bool purchased = reader.ReadBoolean();
                        obj.purchased = purchased;
                        break;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            PlayerSave.OneTimeSale oneTimeSale5 = new PlayerSave.OneTimeSale();
                            ProtoReader.NoteObject(oneTimeSale5, reader);
                            obj = oneTimeSale5;
                        }
                        long purchaseTime = reader.ReadInt64();
                        obj.purchaseTime = purchaseTime;
                        break;
                    }
                case 5:
                    {
                        if (obj == null)
                        {
                            PlayerSave.OneTimeSale oneTimeSale6 = new PlayerSave.OneTimeSale();
                            ProtoReader.NoteObject(oneTimeSale6, reader);
                            obj = oneTimeSale6;
                        }
                        long endTime = reader.ReadInt64();
                        obj.endTime = endTime;
                        break;
                    }
            }
        }
        // A sale with every field at its default has an empty body, and this still returns an
        // instance.
        if (obj == null)
        {
            PlayerSave.OneTimeSale oneTimeSale7 = new PlayerSave.OneTimeSale();
            ProtoReader.NoteObject(oneTimeSale7, reader);
            obj = oneTimeSale7;
        }
        return obj;
    }

    /// <summary>
    /// Writes every sale as a field 1 entry, then the last unlocked special video as field 2 when it
    /// is not empty.
    /// </summary>
    private static void WriteOneTimeSales(PlayerSave.OneTimeSales obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.OneTimeSales))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.OneTimeSales), obj.GetType());
        }
        List<PlayerSave.OneTimeSale> oneTimeSales = obj.oneTimeSales;
        if (oneTimeSales != null)
        {
            List<PlayerSave.OneTimeSale>.Enumerator enumerator = oneTimeSales.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.OneTimeSale oneTimeSale = enumerator.Current;
                // Header byte 0x0A precedes each sale, and every sale is written, purchased or
                // not.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(oneTimeSale, writer);
                WriteOneTimeSale(oneTimeSale, writer);
                // Closing the sale's sub-item here comes before field 2, so the video name lands
                // in the outer body.
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 2 follows all sales in the writer's output, but the reader accepts it before,
        // between or after them.
        string lastUnlockedSpecialVideo = obj.lastUnlockedSpecialVideo;
        if (lastUnlockedSpecialVideo != null && lastUnlockedSpecialVideo != "")
        {
            // Header byte 0x12 marks the video name.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(lastUnlockedSpecialVideo, writer);
        }
        // Unknown fields follow field 2.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the sales. Into an existing object, read sales are appended to the ones it holds.
    /// </summary>
    private static PlayerSave.OneTimeSales ReadOneTimeSales(PlayerSave.OneTimeSales obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.OneTimeSales oneTimeSales = new PlayerSave.OneTimeSales();
                            ProtoReader.NoteObject(oneTimeSales, reader);
                            obj = oneTimeSales;
                        }
                        // Unknown top-level fields go to extension data.
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.OneTimeSales oneTimeSales2 = new PlayerSave.OneTimeSales();
                            ProtoReader.NoteObject(oneTimeSales2, reader);
                            obj = oneTimeSales2;
                        }
                        List<PlayerSave.OneTimeSale> list = obj.oneTimeSales;
                        if (list == null)
                        {
                            list = new List<PlayerSave.OneTimeSale>();
                        }
                        // num guards the loop below so a field 2 header ends it and reaches the
                        // outer switch.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.OneTimeSale> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Each sale is read with a null target into a new OneTimeSale.
                            PlayerSave.OneTimeSale item = ReadOneTimeSale(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.OneTimeSales oneTimeSales3 = new PlayerSave.OneTimeSales();
                            ProtoReader.NoteObject(oneTimeSales3, reader);
                            obj = oneTimeSales3;
                        }
                        // The video name is replaced only by a non-null string read from field 2.
                        string lastUnlockedSpecialVideo = reader.ReadString();
                        if (lastUnlockedSpecialVideo != null)
                        {
                            obj.lastUnlockedSpecialVideo = lastUnlockedSpecialVideo;
                        }
                        break;
                    }
            }
        }
        // A body with no sales and no video still returns an instance.
        if (obj == null)
        {
            PlayerSave.OneTimeSales oneTimeSales4 = new PlayerSave.OneTimeSales();
            ProtoReader.NoteObject(oneTimeSales4, reader);
            obj = oneTimeSales4;
        }
        return obj;
    }

    /// <summary>
    /// Writes the clothing state as fields 1 to 7. Fields 3 to 6 share one element type, so only the
    /// field number tells the four lists apart.
    /// </summary>
    private static void WritePlayerClothingData(PlayerSave.PlayerClothingData obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.PlayerClothingData))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.PlayerClothingData), obj.GetType());
        }
        // firstName is skipped when null or "", with header 0x0A when written.
        string firstName = obj.firstName;
        if (firstName != null && firstName != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(firstName, writer);
        }
        List<PlayerSave.IntCustomizationPair> playerCustomizations = obj.playerCustomizations;
        if (playerCustomizations != null)
        {
            List<PlayerSave.IntCustomizationPair>.Enumerator enumerator = playerCustomizations.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.IntCustomizationPair intCustomizationPair = enumerator.Current;
                // Worn customizations go under field 2 (header 0x12), one sub-message per pair.
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(intCustomizationPair, writer);
                WriteIntCustomizationPair(intCustomizationPair, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<PlayerSave.IntListCustomizationPair> ownedCustomizations = obj.ownedCustomizations;
        if (ownedCustomizations != null)
        {
            List<PlayerSave.IntListCustomizationPair>.Enumerator enumerator = ownedCustomizations.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.IntListCustomizationPair ownedCustomization = enumerator.Current;
                // ownedCustomizations use field 3 (header 0x1A).
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(ownedCustomization, writer);
                WriteIntListCustomizationPair(ownedCustomization, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<PlayerSave.IntListCustomizationPair> ownedColors = obj.ownedColors;
        if (ownedColors != null)
        {
            List<PlayerSave.IntListCustomizationPair>.Enumerator enumerator = ownedColors.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.IntListCustomizationPair ownedColor = enumerator.Current;
                // ownedColors use field 4 (header 0x22), with the same element writer as field 3.
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(ownedColor, writer);
                WriteIntListCustomizationPair(ownedColor, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<PlayerSave.IntListCustomizationPair> availableCustomizations = obj.availableCustomizations;
        if (availableCustomizations != null)
        {
            List<PlayerSave.IntListCustomizationPair>.Enumerator enumerator = availableCustomizations.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.IntListCustomizationPair availableCustomization = enumerator.Current;
                // availableCustomizations use field 5 (header 0x2A).
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(availableCustomization, writer);
                WriteIntListCustomizationPair(availableCustomization, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<PlayerSave.IntListCustomizationPair> availableColors = obj.availableColors;
        if (availableColors != null)
        {
            List<PlayerSave.IntListCustomizationPair>.Enumerator enumerator = availableColors.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.IntListCustomizationPair availableColor = enumerator.Current;
                // availableColors use field 6 (header 0x32).
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(availableColor, writer);
                WriteIntListCustomizationPair(availableColor, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        long lastDressedTime = obj.lastDressedTime;
        // lastDressedTime is an Int64 varint under header 0x38, skipped at zero; a negative value
        // takes ten bytes.
        if (lastDressedTime != 0L)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt64(lastDressedTime, writer);
        }
        // Unknown fields follow field 7.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the clothing state. Each case must keep its own field number and list, or data moves
    /// between the owned and available lists without any error.
    /// </summary>
    private static PlayerSave.PlayerClothingData ReadPlayerClothingData(PlayerSave.PlayerClothingData obj, ProtoReader reader)
    {
        int num;
        // Fields may arrive in any order, and runs of the same list field may be split across the
        // input; each run enters its case again.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.PlayerClothingData playerClothingData = new PlayerSave.PlayerClothingData();
                            ProtoReader.NoteObject(playerClothingData, reader);
                            obj = playerClothingData;
                        }
                        // Unknown fields, including any above 7, go to extension data.
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.PlayerClothingData playerClothingData2 = new PlayerSave.PlayerClothingData();
                            ProtoReader.NoteObject(playerClothingData2, reader);
                            obj = playerClothingData2;
                        }
                        string firstName = reader.ReadString();
                        // firstName is replaced only when the reader returns a string.
                        if (firstName != null)
                        {
                            obj.firstName = firstName;
                        }
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.PlayerClothingData playerClothingData3 = new PlayerSave.PlayerClothingData();
                            ProtoReader.NoteObject(playerClothingData3, reader);
                            obj = playerClothingData3;
                        }
                        // Field 2 reads IntCustomizationPair elements, the only list here with a
                        // different element type from fields 3 to 6.
                        List<PlayerSave.IntCustomizationPair> list = obj.playerCustomizations;
                        if (list == null)
                        {
                            list = new List<PlayerSave.IntCustomizationPair>();
                        }
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.IntCustomizationPair> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // A null target makes each worn pair a new instance.
                            PlayerSave.IntCustomizationPair item = ReadIntCustomizationPair(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.PlayerClothingData playerClothingData4 = new PlayerSave.PlayerClothingData();
                            ProtoReader.NoteObject(playerClothingData4, reader);
                            obj = playerClothingData4;
                        }
                        List<PlayerSave.IntListCustomizationPair> list = obj.ownedCustomizations;
                        if (list == null)
                        {
                            list = new List<PlayerSave.IntListCustomizationPair>();
                        }
                        // num guards the loop below so it consumes only consecutive field 3
                        // headers.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.IntListCustomizationPair> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Owned customization pairs are read with a null target into new
                            // instances.
                            PlayerSave.IntListCustomizationPair item = ReadIntListCustomizationPair(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            PlayerSave.PlayerClothingData playerClothingData5 = new PlayerSave.PlayerClothingData();
                            ProtoReader.NoteObject(playerClothingData5, reader);
                            obj = playerClothingData5;
                        }
                        List<PlayerSave.IntListCustomizationPair> list = obj.ownedColors;
                        if (list == null)
                        {
                            list = new List<PlayerSave.IntListCustomizationPair>();
                        }
                        // Field 4 gets its own loop guard; a field 3 or 5 header ends this loop
                        // and returns to the switch.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.IntListCustomizationPair> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            PlayerSave.IntListCustomizationPair item = ReadIntListCustomizationPair(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
                case 5:
                    {
                        if (obj == null)
                        {
                            PlayerSave.PlayerClothingData playerClothingData6 = new PlayerSave.PlayerClothingData();
                            ProtoReader.NoteObject(playerClothingData6, reader);
                            obj = playerClothingData6;
                        }
                        List<PlayerSave.IntListCustomizationPair> list = obj.availableCustomizations;
                        if (list == null)
                        {
                            list = new List<PlayerSave.IntListCustomizationPair>();
                        }
                        // Field 5 entries are read with the same element reader as fields 3, 4 and
                        // 6.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.IntListCustomizationPair> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            PlayerSave.IntListCustomizationPair item = ReadIntListCustomizationPair(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
                case 6:
                    {
                        if (obj == null)
                        {
                            PlayerSave.PlayerClothingData playerClothingData7 = new PlayerSave.PlayerClothingData();
                            ProtoReader.NoteObject(playerClothingData7, reader);
                            obj = playerClothingData7;
                        }
                        List<PlayerSave.IntListCustomizationPair> list = obj.availableColors;
                        if (list == null)
                        {
                            list = new List<PlayerSave.IntListCustomizationPair>();
                        }
                        // Field 6 entries go into availableColors only through this case's field
                        // number.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.IntListCustomizationPair> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            PlayerSave.IntListCustomizationPair item = ReadIntListCustomizationPair(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
                case 7:
                    {
                        if (obj == null)
                        {
                            PlayerSave.PlayerClothingData playerClothingData8 = new PlayerSave.PlayerClothingData();
                            ProtoReader.NoteObject(playerClothingData8, reader);
                            obj = playerClothingData8;
                        }
                        // ReadInt64 pairs with the writer's WriteInt64 for field 7.
                        long lastDressedTime = reader.ReadInt64();
                        obj.lastDressedTime = lastDressedTime;
                        break;
                    }
            }
        }
        // A clothing record with no fields still returns an instance.
        if (obj == null)
        {
            PlayerSave.PlayerClothingData playerClothingData9 = new PlayerSave.PlayerClothingData();
            ProtoReader.NoteObject(playerClothingData9, reader);
            obj = playerClothingData9;
        }
        return obj;
    }

    /// <summary>
    /// Writes the worn customizations under field 1, the same layout as field 2 of PlayerClothingData.
    /// </summary>
    private static void WritePlayerCurrentClothing(PlayerSave.PlayerCurrentClothing obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerSave.PlayerCurrentClothing))
        {
            ThrowUnexpectedSubtype(typeof(PlayerSave.PlayerCurrentClothing), obj.GetType());
        }
        // A null or empty list writes no entries.
        List<PlayerSave.IntCustomizationPair> playerCustomizations = obj.playerCustomizations;
        if (playerCustomizations != null)
        {
            List<PlayerSave.IntCustomizationPair>.Enumerator enumerator = playerCustomizations.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.IntCustomizationPair intCustomizationPair = enumerator.Current;
                // Header byte 0x0A precedes each worn pair, one entry per pair, in list order.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(intCustomizationPair, writer);
                WriteIntCustomizationPair(intCustomizationPair, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Unknown fields follow the entries.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the worn customizations. Each pair is read into a new IntCustomizationPair.
    /// </summary>
    private static PlayerSave.PlayerCurrentClothing ReadPlayerCurrentClothing(PlayerSave.PlayerCurrentClothing obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.PlayerCurrentClothing playerCurrentClothing = new PlayerSave.PlayerCurrentClothing();
                            ProtoReader.NoteObject(playerCurrentClothing, reader);
                            obj = playerCurrentClothing;
                        }
                        // Unknown fields are kept in extension data.
                        reader.AppendExtensionData(obj);
                        break;
                    }
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.PlayerCurrentClothing playerCurrentClothing2 = new PlayerSave.PlayerCurrentClothing();
                            ProtoReader.NoteObject(playerCurrentClothing2, reader);
                            obj = playerCurrentClothing2;
                        }
                        List<PlayerSave.IntCustomizationPair> list = obj.playerCustomizations;
                        if (list == null)
                        {
                            list = new List<PlayerSave.IntCustomizationPair>();
                        }
                        // num guards the loop below so it consumes only consecutive field 1
                        // headers.
                        num = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.IntCustomizationPair> list2 = list;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            PlayerSave.IntCustomizationPair item = ReadIntCustomizationPair(null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(num));
                        break;
                    }
            }
        }
        // A body with no entries still returns an instance.
        if (obj == null)
        {
            PlayerSave.PlayerCurrentClothing playerCurrentClothing3 = new PlayerSave.PlayerCurrentClothing();
            ProtoReader.NoteObject(playerCurrentClothing3, reader);
            obj = playerCurrentClothing3;
        }
        return obj;
    }
}
