/*
 * Converts album save data and a mini-game state record to and from protocol buffer wire format,
 * as one part of a partial serializer class. Each Write method first checks that the object is
 * exactly its declared type. It then emits each non-default member under a fixed field number,
 * wraps nested messages in start/end sub-item calls, and finally re-emits stored unknown fields.
 * Each Read method loops over field headers until the reader reports the end of the current
 * message, creating its target lazily and dispatching on the field number. ReadAlbumSave drives
 * ReadAlbumText, ReadAlbumSticker and ReadAlbumCharacter for its repeated fields, and every
 * Read/Write pair must agree on field numbers.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes one character message into obj, or into a new instance when obj is null, and returns
    /// it. The reader must already be positioned inside the message; ReadAlbumSave does this with
    /// StartSubItem/EndSubItem. Field numbers: 1 and 2 are anchored position X/Y, 3 and 4 size
    /// delta X/Y, 5 rotation Z, 6 prefab name, 7 customizations, 8 scale X, 9 order in layer and 10
    /// pose name. This numbering differs from the sticker and text messages, so switch cases cannot
    /// be copied between the types.
    /// </summary>
    private static PlayerSave.AlbumCharacter ReadAlbumCharacter(PlayerSave.AlbumCharacter obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
        // loop. A positive value is the field number, and the reader keeps its wire type for the
        // following Read call.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            float num2;
            // Field 1 (anchored X) is handled in the else branch at the bottom; every other number
            // goes through this chain of tests.
            if (num != 1)
            {
                if (num == 2)
                {
                    // With a null obj, the instance is built on the first field seen and
                    // registered with the reader through NoteObject before any member is set. The
                    // block after the loop covers a message with no fields, so the method does not
                    // return null.
                    if (obj == null)
                    {
                        PlayerSave.AlbumCharacter result = new PlayerSave.AlbumCharacter();
                        global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        obj = result;
                    }
                    // ReadSingle reads the four-byte little-endian float of a Fixed32 field. If
                    // field 2 appears twice, the later value overwrites the earlier one, so the
                    // last occurrence wins.
                    num2 = source.ReadSingle();
                    obj.anchoredPositionY = num2;
                    continue;
                }
                if (num == 3)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumCharacter result2 = new PlayerSave.AlbumCharacter();
                        global::ProtoBuf.ProtoReader.NoteObject(result2, source);
                        obj = result2;
                    }
                    num2 = source.ReadSingle();
                    obj.sizeDeltaX = num2;
                    continue;
                }
                if (num == 4)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumCharacter result3 = new PlayerSave.AlbumCharacter();
                        global::ProtoBuf.ProtoReader.NoteObject(result3, source);
                        obj = result3;
                    }
                    num2 = source.ReadSingle();
                    obj.sizeDeltaY = num2;
                    continue;
                }
                if (num == 5)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumCharacter result4 = new PlayerSave.AlbumCharacter();
                        global::ProtoBuf.ProtoReader.NoteObject(result4, source);
                        obj = result4;
                    }
                    num2 = source.ReadSingle();
                    obj.rotationZ = num2;
                    continue;
                }
                if (num == 6)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumCharacter result5 = new PlayerSave.AlbumCharacter();
                        global::ProtoBuf.ProtoReader.NoteObject(result5, source);
                        obj = result5;
                    }
                    string value = source.ReadString();
                    // A null string leaves the existing prefab name in place instead of clearing
                    // it.
                    if (value != null)
                    {
                        obj.prefabCharacterName = value;
                    }
                    continue;
                }
                if (num == 7)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumCharacter result6 = new PlayerSave.AlbumCharacter();
                        global::ProtoBuf.ProtoReader.NoteObject(result6, source);
                        obj = result6;
                    }
                    // The current customizations object is passed to ReadListCustomizations, so a
                    // second field 7, or data already on obj, is merged into rather than replaced.
                    PlayerSave.ListCustomizations characterCustomizations = obj.characterCustomizations;
                    // StartSubItem limits the reader to the length-prefixed nested message.
                    // EndSubItem, called with the same token, restores the outer message's bounds,
                    // so the two calls must stay balanced around the nested read.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    PlayerSave.ListCustomizations listCustomizations = ReadListCustomizations(characterCustomizations, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    PlayerSave.ListCustomizations value2 = listCustomizations;
                    // Only a non-null result is stored, so an existing customizations reference is
                    // not overwritten with null.
                    if (value2 != null)
                    {
                        obj.characterCustomizations = value2;
                    }
                    continue;
                }
                if (num == 8)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumCharacter result7 = new PlayerSave.AlbumCharacter();
                        global::ProtoBuf.ProtoReader.NoteObject(result7, source);
                        obj = result7;
                    }
                    num2 = source.ReadSingle();
                    obj.scaleX = num2;
                    continue;
                }
                if (num == 9)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumCharacter result8 = new PlayerSave.AlbumCharacter();
                        global::ProtoBuf.ProtoReader.NoteObject(result8, source);
                        obj = result8;
                    }
                    // ReadInt32 decodes a varint. A negative layer order arrives in the ten-byte
                    // sign-extended form that protobuf uses for negative int32 values.
                    int value3 = source.ReadInt32();
                    obj.orderInLayer = value3;
                    continue;
                }
                if (num == 10)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumCharacter result9 = new PlayerSave.AlbumCharacter();
                        global::ProtoBuf.ProtoReader.NoteObject(result9, source);
                        obj = result9;
                    }
                    string value4 = source.ReadString();
                    if (value4 != null)
                    {
                        // A null value keeps the previous pose name, matching the other string
                        // fields.
                        obj.poseName = value4;
                    }
                    continue;
                }
                // Any field number outside 1–10 ends up here. The raw field is appended to the
                // object's extension data, so it is written again by a later Write instead of
                // being dropped.
                if (obj == null)
                {
                    PlayerSave.AlbumCharacter result10 = new PlayerSave.AlbumCharacter();
                    global::ProtoBuf.ProtoReader.NoteObject(result10, source);
                    obj = result10;
                }
                source.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    PlayerSave.AlbumCharacter result11 = new PlayerSave.AlbumCharacter();
                    global::ProtoBuf.ProtoReader.NoteObject(result11, source);
                    obj = result11;
                }
                num2 = source.ReadSingle();
                obj.anchoredPositionX = num2;
            }
        }
        // An empty message, with no header before the end, still yields a fresh registered
        // instance.
        if (obj == null)
        {
            PlayerSave.AlbumCharacter result12 = new PlayerSave.AlbumCharacter();
            global::ProtoBuf.ProtoReader.NoteObject(result12, source);
            obj = result12;
        }
        return obj;
    }

    /// <summary>
    /// Encodes an album save as follows: the background as field 1, then each text, sticker and
    /// character as repeated fields 2, 3 and 4, followed by any stored unknown fields. Each element
    /// goes into its own length-prefixed sub-message. ReadAlbumSave decodes the same numbers.
    /// </summary>
    private static void WriteAlbumSave(PlayerSave.AlbumSave obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is supported. A derived instance throws here, because this method
        // writes only the base members.
        if (obj.GetType() != typeof(PlayerSave.AlbumSave))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.AlbumSave), obj.GetType());
        }
        PlayerSave.AlbumBackground backgroundData = obj.backgroundData;
        // A null background writes nothing, so on reading, backgroundData keeps whatever value the
        // target object already had.
        if (backgroundData != null)
        {
            // WireType.String is the length-delimited wire type used for nested messages. For
            // field 1 the tag is (1 << 3) | 2 = 10.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            // StartSubItem reserves the length prefix, and EndSubItem fills it in once
            // WriteAlbumBackground has written the body; the token ties the two calls together.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(backgroundData, dest);
            WriteAlbumBackground(backgroundData, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        List<PlayerSave.AlbumText> textDataList = obj.textDataList;
        // A null list and an empty list both write nothing. Each element gets its own field 2
        // header (the unpacked repeated form), so three texts produce three tags of (2 << 3) | 2 =
        // 18.
        if (textDataList != null)
        {
            List<PlayerSave.AlbumText>.Enumerator enumerator = textDataList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.AlbumText current = enumerator.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                WriteAlbumText(current, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        List<PlayerSave.AlbumSticker> stickerDataList = obj.stickerDataList;
        // Stickers are written the same way under field 3, tag (3 << 3) | 2 = 26 per element, in
        // list order.
        if (stickerDataList != null)
        {
            List<PlayerSave.AlbumSticker>.Enumerator enumerator2 = stickerDataList.GetEnumerator();
            while (enumerator2.MoveNext())
            {
                PlayerSave.AlbumSticker current2 = enumerator2.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current2, dest);
                WriteAlbumSticker(current2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        List<PlayerSave.AlbumCharacter> characterDataList = obj.characterDataList;
        // Characters are written under field 4, tag (4 << 3) | 2 = 34 per element, through
        // WriteAlbumCharacter.
        if (characterDataList != null)
        {
            List<PlayerSave.AlbumCharacter>.Enumerator enumerator3 = characterDataList.GetEnumerator();
            while (enumerator3.MoveNext())
            {
                PlayerSave.AlbumCharacter current3 = enumerator3.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current3, dest);
                WriteAlbumCharacter(current3, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Extension data captured by the reader for unknown field numbers is appended after all
        // known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Decodes an album save into obj, or into a new instance, and returns it. Field 1 merges into
    /// the existing background. Fields 2–4 decode each element into a fresh object and append it,
    /// and unknown numbers go to extension data.
    /// </summary>
    private static PlayerSave.AlbumSave ReadAlbumSave(PlayerSave.AlbumSave obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num == 2)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumSave result = new PlayerSave.AlbumSave();
                        global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        obj = result;
                    }
                    // When the save already holds a text list, decoded items are appended after
                    // its current items instead of replacing them.
                    List<PlayerSave.AlbumText> list = obj.textDataList;
                    if (list == null)
                    {
                        list = new List<PlayerSave.AlbumText>();
                    }
                    // The field number is saved so the do/while can consume a run of consecutive
                    // elements of the same field. TryReadFieldHeader advances only when the next
                    // header carries this number; otherwise it leaves that header for the outer
                    // loop.
                    int fieldNumber = source.FieldNumber;
                    // The body runs at least once because ReadFieldHeader has already consumed the
                    // header of the first element. If elements of field 2 are interleaved with
                    // other fields, the outer loop re-enters this branch for each later run.
                    do
                    {
                        List<PlayerSave.AlbumText> list2 = list;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes ReadAlbumText build a new object for every element,
                        // so successive elements are never merged into one another.
                        PlayerSave.AlbumText value = ReadAlbumText(null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // Elements are added in wire order, so the list order matches the order
                        // WriteAlbumSave enumerated them in.
                        list2.Add(value);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                if (num == 3)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumSave result2 = new PlayerSave.AlbumSave();
                        global::ProtoBuf.ProtoReader.NoteObject(result2, source);
                        obj = result2;
                    }
                    // Stickers follow the same pattern as texts: an existing list is appended to,
                    // and each run of field 3 headers is consumed in one pass.
                    List<PlayerSave.AlbumSticker> list3 = obj.stickerDataList;
                    if (list3 == null)
                    {
                        list3 = new List<PlayerSave.AlbumSticker>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        List<PlayerSave.AlbumSticker> list4 = list3;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each sticker is decoded into a new instance inside its own sub-item
                        // bounds.
                        PlayerSave.AlbumSticker value2 = ReadAlbumSticker(null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list4.Add(value2);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                if (num == 4)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumSave result3 = new PlayerSave.AlbumSave();
                        global::ProtoBuf.ProtoReader.NoteObject(result3, source);
                        obj = result3;
                    }
                    // Characters use the same run-reading loop for field 4, each one decoded by
                    // ReadAlbumCharacter inside its own sub-item.
                    List<PlayerSave.AlbumCharacter> list5 = obj.characterDataList;
                    if (list5 == null)
                    {
                        list5 = new List<PlayerSave.AlbumCharacter>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        List<PlayerSave.AlbumCharacter> list6 = list5;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        PlayerSave.AlbumCharacter value3 = ReadAlbumCharacter(null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list6.Add(value3);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Unknown field numbers are preserved in extension data so they survive a
                // read/write cycle.
                if (obj == null)
                {
                    PlayerSave.AlbumSave result4 = new PlayerSave.AlbumSave();
                    global::ProtoBuf.ProtoReader.NoteObject(result4, source);
                    obj = result4;
                }
                source.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    PlayerSave.AlbumSave result5 = new PlayerSave.AlbumSave();
                    global::ProtoBuf.ProtoReader.NoteObject(result5, source);
                    obj = result5;
                }
                // The current background is passed to ReadAlbumBackground, so a second field 1
                // merges into the first instead of replacing it.
                PlayerSave.AlbumBackground backgroundData = obj.backgroundData;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                PlayerSave.AlbumBackground albumBackground = ReadAlbumBackground(backgroundData, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                PlayerSave.AlbumBackground value4 = albumBackground;
                // A null result never clears an existing background.
                if (value4 != null)
                {
                    obj.backgroundData = value4;
                }
            }
        }
        // A save message with no fields still returns a registered, empty instance.
        if (obj == null)
        {
            PlayerSave.AlbumSave result6 = new PlayerSave.AlbumSave();
            global::ProtoBuf.ProtoReader.NoteObject(result6, source);
            obj = result6;
        }
        return obj;
    }

    /// <summary>
    /// Writes a sticker's members as fields 1–9 and skips each one that holds its default value, so
    /// defaults cost no bytes. The order and numbers are mirrored by ReadAlbumSticker.
    /// </summary>
    private static void WriteAlbumSticker(PlayerSave.AlbumSticker obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(PlayerSave.AlbumSticker))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.AlbumSticker), obj.GetType());
        }
        string bundleName = obj.bundleName;
        // Null and empty strings are both omitted, so an empty bundle name reads back as whatever
        // a newly constructed sticker holds, not necessarily as an empty string.
        if (bundleName != null && bundleName != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(bundleName, dest);
        }
        string stickerName = obj.stickerName;
        if (stickerName != null && stickerName != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(stickerName, dest);
        }
        int orderInLayer = obj.orderInLayer;
        // Zero is skipped; a non-zero value is written as a varint under tag (3 << 3) | 0 = 24.
        if (orderInLayer != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(orderInLayer, dest);
        }
        float anchoredPositionX = obj.anchoredPositionX;
        // The inequality treats -0f as equal to 0f, so negative zero is skipped, while NaN
        // compares unequal and is written. Fixed32 puts four bytes after the tag, which for field
        // 4 is (4 << 3) | 5 = 37.
        if (anchoredPositionX != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(anchoredPositionX, dest);
        }
        float anchoredPositionY = obj.anchoredPositionY;
        if (anchoredPositionY != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(anchoredPositionY, dest);
        }
        float sizeDeltaX = obj.sizeDeltaX;
        if (sizeDeltaX != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(sizeDeltaX, dest);
        }
        float sizeDeltaY = obj.sizeDeltaY;
        if (sizeDeltaY != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(sizeDeltaY, dest);
        }
        float rotationZ = obj.rotationZ;
        if (rotationZ != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(rotationZ, dest);
        }
        float scaleX = obj.scaleX;
        if (scaleX != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(scaleX, dest);
        }
        // Unknown fields captured on read are appended after the nine known ones.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Decodes a sticker into obj, or into a new instance, using the same numbers as
    /// WriteAlbumSticker: 1 bundle name, 2 sticker name, 3 order in layer, 4–5 anchored position,
    /// 6–7 size delta, 8 rotation Z and 9 scale X.
    /// </summary>
    private static PlayerSave.AlbumSticker ReadAlbumSticker(PlayerSave.AlbumSticker obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // Field 1 (bundle name) is handled in the else branch; other numbers are tested in
            // turn.
            if (num != 1)
            {
                float num2;
                if (num == 2)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumSticker result = new PlayerSave.AlbumSticker();
                        global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        obj = result;
                    }
                    string value = source.ReadString();
                    // A null string keeps the current sticker name.
                    if (value != null)
                    {
                        obj.stickerName = value;
                    }
                    continue;
                }
                if (num == 3)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumSticker result2 = new PlayerSave.AlbumSticker();
                        global::ProtoBuf.ProtoReader.NoteObject(result2, source);
                        obj = result2;
                    }
                    // Later occurrences of field 3 overwrite earlier ones, as with every scalar
                    // field here.
                    int value2 = source.ReadInt32();
                    obj.orderInLayer = value2;
                    continue;
                }
                if (num == 4)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumSticker result3 = new PlayerSave.AlbumSticker();
                        global::ProtoBuf.ProtoReader.NoteObject(result3, source);
                        obj = result3;
                    }
                    num2 = source.ReadSingle();
                    obj.anchoredPositionX = num2;
                    continue;
                }
                if (num == 5)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumSticker result4 = new PlayerSave.AlbumSticker();
                        global::ProtoBuf.ProtoReader.NoteObject(result4, source);
                        obj = result4;
                    }
                    num2 = source.ReadSingle();
                    obj.anchoredPositionY = num2;
                    continue;
                }
                if (num == 6)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumSticker result5 = new PlayerSave.AlbumSticker();
                        global::ProtoBuf.ProtoReader.NoteObject(result5, source);
                        obj = result5;
                    }
                    num2 = source.ReadSingle();
                    obj.sizeDeltaX = num2;
                    continue;
                }
                if (num == 7)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumSticker result6 = new PlayerSave.AlbumSticker();
                        global::ProtoBuf.ProtoReader.NoteObject(result6, source);
                        obj = result6;
                    }
                    num2 = source.ReadSingle();
                    obj.sizeDeltaY = num2;
                    continue;
                }
                if (num == 8)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumSticker result7 = new PlayerSave.AlbumSticker();
                        global::ProtoBuf.ProtoReader.NoteObject(result7, source);
                        obj = result7;
                    }
                    num2 = source.ReadSingle();
                    obj.rotationZ = num2;
                    continue;
                }
                if (num == 9)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumSticker result8 = new PlayerSave.AlbumSticker();
                        global::ProtoBuf.ProtoReader.NoteObject(result8, source);
                        obj = result8;
                    }
                    num2 = source.ReadSingle();
                    obj.scaleX = num2;
                    continue;
                }
                // Numbers other than 1–9 are kept as extension data rather than discarded.
                if (obj == null)
                {
                    PlayerSave.AlbumSticker result9 = new PlayerSave.AlbumSticker();
                    global::ProtoBuf.ProtoReader.NoteObject(result9, source);
                    obj = result9;
                }
                source.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    PlayerSave.AlbumSticker result10 = new PlayerSave.AlbumSticker();
                    global::ProtoBuf.ProtoReader.NoteObject(result10, source);
                    obj = result10;
                }
                string value3 = source.ReadString();
                // A null bundle name leaves the existing one in place.
                if (value3 != null)
                {
                    obj.bundleName = value3;
                }
            }
        }
        // Returns a registered empty sticker when the message held no fields.
        if (obj == null)
        {
            PlayerSave.AlbumSticker result11 = new PlayerSave.AlbumSticker();
            global::ProtoBuf.ProtoReader.NoteObject(result11, source);
            obj = result11;
        }
        return obj;
    }

    /// <summary>
    /// Writes a text element with 13 fields, skipping defaults: 1 text, 2 font name, 3 order in
    /// layer, 4–5 anchored position, 6 rotation Z, 7–10 colour channels R, G, B and A, 11–12 size
    /// delta, 13 scale X. Fields up to 15 keep a one-byte tag; field 13 as Fixed32 gives (13
    /// &lt;&lt; 3) | 5 = 109.
    /// </summary>
    private static void WriteAlbumText(PlayerSave.AlbumText obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(PlayerSave.AlbumText))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.AlbumText), obj.GetType());
        }
        string textString = obj.textString;
        // Null and empty text are both omitted, so neither is distinguishable after reading.
        if (textString != null && textString != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(textString, dest);
        }
        string fontName = obj.fontName;
        if (fontName != null && fontName != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(fontName, dest);
        }
        int orderInLayer = obj.orderInLayer;
        if (orderInLayer != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(orderInLayer, dest);
        }
        float anchoredPositionX = obj.anchoredPositionX;
        if (anchoredPositionX != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(anchoredPositionX, dest);
        }
        float anchoredPositionY = obj.anchoredPositionY;
        if (anchoredPositionY != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(anchoredPositionY, dest);
        }
        float rotationZ = obj.rotationZ;
        if (rotationZ != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(rotationZ, dest);
        }
        float fontColorR = obj.fontColorR;
        // Each colour channel is skipped when it is 0, so a colour with all four channels at 0
        // writes no colour fields. Reading it back leaves the channels at the new object's own
        // values.
        if (fontColorR != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(fontColorR, dest);
        }
        float fontColorG = obj.fontColorG;
        if (fontColorG != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(fontColorG, dest);
        }
        float fontColorB = obj.fontColorB;
        if (fontColorB != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(fontColorB, dest);
        }
        float fontColorA = obj.fontColorA;
        if (fontColorA != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(fontColorA, dest);
        }
        float sizeDeltaX = obj.sizeDeltaX;
        if (sizeDeltaX != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(sizeDeltaX, dest);
        }
        float sizeDeltaY = obj.sizeDeltaY;
        if (sizeDeltaY != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(sizeDeltaY, dest);
        }
        float scaleX = obj.scaleX;
        if (scaleX != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(scaleX, dest);
        }
        // Stored unknown fields follow the 13 known ones.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Decodes a text element into obj, or into a new instance, using WriteAlbumText's numbering;
    /// field 1, the text itself, is handled in the else branch.
    /// </summary>
    private static PlayerSave.AlbumText ReadAlbumText(PlayerSave.AlbumText obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                float num2;
                if (num == 2)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumText result = new PlayerSave.AlbumText();
                        global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        obj = result;
                    }
                    string value = source.ReadString();
                    // A null font name leaves the existing one unchanged.
                    if (value != null)
                    {
                        obj.fontName = value;
                    }
                    continue;
                }
                if (num == 3)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumText result2 = new PlayerSave.AlbumText();
                        global::ProtoBuf.ProtoReader.NoteObject(result2, source);
                        obj = result2;
                    }
                    int value2 = source.ReadInt32();
                    obj.orderInLayer = value2;
                    continue;
                }
                if (num == 4)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumText result3 = new PlayerSave.AlbumText();
                        global::ProtoBuf.ProtoReader.NoteObject(result3, source);
                        obj = result3;
                    }
                    num2 = source.ReadSingle();
                    obj.anchoredPositionX = num2;
                    continue;
                }
                if (num == 5)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumText result4 = new PlayerSave.AlbumText();
                        global::ProtoBuf.ProtoReader.NoteObject(result4, source);
                        obj = result4;
                    }
                    num2 = source.ReadSingle();
                    obj.anchoredPositionY = num2;
                    continue;
                }
                if (num == 6)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumText result5 = new PlayerSave.AlbumText();
                        global::ProtoBuf.ProtoReader.NoteObject(result5, source);
                        obj = result5;
                    }
                    num2 = source.ReadSingle();
                    obj.rotationZ = num2;
                    continue;
                }
                if (num == 7)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumText result6 = new PlayerSave.AlbumText();
                        global::ProtoBuf.ProtoReader.NoteObject(result6, source);
                        obj = result6;
                    }
                    // The four colour channels arrive as separate Fixed32 fields 7–10 and are
                    // assigned independently, so a message carrying only some channels leaves the
                    // others as they were.
                    num2 = source.ReadSingle();
                    obj.fontColorR = num2;
                    continue;
                }
                if (num == 8)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumText result7 = new PlayerSave.AlbumText();
                        global::ProtoBuf.ProtoReader.NoteObject(result7, source);
                        obj = result7;
                    }
                    num2 = source.ReadSingle();
                    obj.fontColorG = num2;
                    continue;
                }
                if (num == 9)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumText result8 = new PlayerSave.AlbumText();
                        global::ProtoBuf.ProtoReader.NoteObject(result8, source);
                        obj = result8;
                    }
                    num2 = source.ReadSingle();
                    obj.fontColorB = num2;
                    continue;
                }
                if (num == 10)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumText result9 = new PlayerSave.AlbumText();
                        global::ProtoBuf.ProtoReader.NoteObject(result9, source);
                        obj = result9;
                    }
                    num2 = source.ReadSingle();
                    obj.fontColorA = num2;
                    continue;
                }
                if (num == 11)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumText result10 = new PlayerSave.AlbumText();
                        global::ProtoBuf.ProtoReader.NoteObject(result10, source);
                        obj = result10;
                    }
                    num2 = source.ReadSingle();
                    obj.sizeDeltaX = num2;
                    continue;
                }
                if (num == 12)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumText result11 = new PlayerSave.AlbumText();
                        global::ProtoBuf.ProtoReader.NoteObject(result11, source);
                        obj = result11;
                    }
                    num2 = source.ReadSingle();
                    obj.sizeDeltaY = num2;
                    continue;
                }
                if (num == 13)
                {
                    if (obj == null)
                    {
                        PlayerSave.AlbumText result12 = new PlayerSave.AlbumText();
                        global::ProtoBuf.ProtoReader.NoteObject(result12, source);
                        obj = result12;
                    }
                    num2 = source.ReadSingle();
                    obj.scaleX = num2;
                    continue;
                }
                // Any number above 13, or otherwise unmatched, is preserved as extension data.
                if (obj == null)
                {
                    PlayerSave.AlbumText result13 = new PlayerSave.AlbumText();
                    global::ProtoBuf.ProtoReader.NoteObject(result13, source);
                    obj = result13;
                }
                source.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    PlayerSave.AlbumText result14 = new PlayerSave.AlbumText();
                    global::ProtoBuf.ProtoReader.NoteObject(result14, source);
                    obj = result14;
                }
                string value3 = source.ReadString();
                // A null text string keeps the previous text.
                if (value3 != null)
                {
                    obj.textString = value3;
                }
            }
        }
        // An empty message yields a registered, empty text element.
        if (obj == null)
        {
            PlayerSave.AlbumText result15 = new PlayerSave.AlbumText();
            global::ProtoBuf.ProtoReader.NoteObject(result15, source);
            obj = result15;
        }
        return obj;
    }

    /// <summary>
    /// Writes a mini-game state as follows: each player as repeated field 1 in its own sub-message,
    /// then server ID as field 2 and state as field 3 when non-empty, then any unknown fields.
    /// </summary>
    private static void WriteBaseMiniGameState(PlayerSave.BaseMiniGameState obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(PlayerSave.BaseMiniGameState))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.BaseMiniGameState), obj.GetType());
        }
        List<PlayerSave.MiniGamePlayerInfo> players = obj.players;
        // A null player list writes nothing. Otherwise each player gets its own field 1 header,
        // tag (1 << 3) | 2 = 10, and a length-prefixed body from WriteMiniGamePlayerInfo.
        if (players != null)
        {
            List<PlayerSave.MiniGamePlayerInfo>.Enumerator enumerator = players.GetEnumerator();
            while (enumerator.MoveNext())
            {
                PlayerSave.MiniGamePlayerInfo current = enumerator.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                WriteMiniGamePlayerInfo(current, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        string serverID = obj.serverID;
        // Null and empty server IDs are both omitted.
        if (serverID != null && serverID != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(serverID, dest);
        }
        string state = obj.state;
        // Null and empty state strings are both omitted, so neither overwrites the state on
        // reading.
        if (state != null && state != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(state, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Decodes a mini-game state into obj, or into a new instance. Players come from field 1,
    /// server ID from field 2 and state from field 3; other numbers go to extension data.
    /// </summary>
    private static PlayerSave.BaseMiniGameState ReadBaseMiniGameState(PlayerSave.BaseMiniGameState obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // Field 1, the players, is handled in the else branch.
            if (num != 1)
            {
                if (num == 2)
                {
                    if (obj == null)
                    {
                        PlayerSave.BaseMiniGameState result = new PlayerSave.BaseMiniGameState();
                        global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        obj = result;
                    }
                    string value = source.ReadString();
                    // A null server ID keeps the existing one.
                    if (value != null)
                    {
                        obj.serverID = value;
                    }
                    continue;
                }
                if (num == 3)
                {
                    if (obj == null)
                    {
                        PlayerSave.BaseMiniGameState result2 = new PlayerSave.BaseMiniGameState();
                        global::ProtoBuf.ProtoReader.NoteObject(result2, source);
                        obj = result2;
                    }
                    string value2 = source.ReadString();
                    if (value2 != null)
                    {
                        obj.state = value2;
                    }
                    continue;
                }
                // Unknown numbers are preserved for the next write.
                if (obj == null)
                {
                    PlayerSave.BaseMiniGameState result3 = new PlayerSave.BaseMiniGameState();
                    global::ProtoBuf.ProtoReader.NoteObject(result3, source);
                    obj = result3;
                }
                source.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    PlayerSave.BaseMiniGameState result4 = new PlayerSave.BaseMiniGameState();
                    global::ProtoBuf.ProtoReader.NoteObject(result4, source);
                    obj = result4;
                }
                // When the state already holds a player list, decoded players are appended after
                // its current entries.
                List<PlayerSave.MiniGamePlayerInfo> list = obj.players;
                if (list == null)
                {
                    list = new List<PlayerSave.MiniGamePlayerInfo>();
                }
                // Consecutive field 1 headers are consumed in this loop; a different number is
                // left for the outer loop, which re-enters this branch if field 1 appears again
                // later.
                int fieldNumber = source.FieldNumber;
                do
                {
                    List<PlayerSave.MiniGamePlayerInfo> list2 = list;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // Each player is decoded into a fresh instance inside its own sub-item bounds
                    // and added in wire order.
                    PlayerSave.MiniGamePlayerInfo value3 = ReadMiniGamePlayerInfo(null, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    list2.Add(value3);
                }
                while (source.TryReadFieldHeader(fieldNumber));
            }
        }
        // A message with no fields still returns a registered, empty state.
        if (obj == null)
        {
            PlayerSave.BaseMiniGameState result5 = new PlayerSave.BaseMiniGameState();
            global::ProtoBuf.ProtoReader.NoteObject(result5, source);
            obj = result5;
        }
        return obj;
    }
}
