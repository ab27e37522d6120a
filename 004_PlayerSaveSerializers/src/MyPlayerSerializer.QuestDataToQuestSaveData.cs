using ProtoBuf.Meta;

namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : TypeModel
{
    /// <summary>
    /// Writes one QuestData as protobuf fields 1 to 10, then any unknown fields kept from an
    /// earlier read. The field numbers are the save format. Renumbering a member, or reusing a
    /// number for a different type, makes saves already on disk load into the wrong member or fail.
    /// </summary>
    private static void WriteQuestData(global::PlayerSave.QuestData a, global::ProtoBuf.ProtoWriter b)
    {
        // Only the exact type is accepted. A subclass's extra members would not be written by this
        // method, so it is rejected with an exception instead of being saved as a plain QuestData.
        if ((object)((object)a).GetType() != (object)typeof(global::PlayerSave.QuestData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestData), ((object)a).GetType());
        }

        {
            string __val= a.questName;
            // Null and empty are both left out, so both read back as whatever a new QuestData
            // holds for questName. The two cannot be told apart after a round trip.
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                global::ProtoBuf.ProtoWriter.WriteString(__val, b);
            }

        }
        {
            string __val= a.localizedName;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
                global::ProtoBuf.ProtoWriter.WriteString(__val, b);
            }

        }
        {
            string __val= a.fileName;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
                global::ProtoBuf.ProtoWriter.WriteString(__val, b);
            }

        }
        {
            global::PlayerSave.QuestOutcome __val= a.successOutcome;
            if (__val != null)
            {
                // Wire type String means length-delimited, which is how a nested message is
                // carried. For field 4 the tag byte is (4 << 3) | 2 = 0x22.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, b);
                // The token from StartSubItem must be handed to the matching EndSubItem, which
                // closes the nested message and settles its length. Anything written between the
                // two lands inside the outcome.
                global::ProtoBuf.SubItemToken __token_successOutcome = global::ProtoBuf.ProtoWriter.StartSubItem(__val, b);
                WriteQuestOutcome(__val, b);
                global::ProtoBuf.ProtoWriter.EndSubItem(__token_successOutcome, b);
            }

        }
        {
            int __val= a.failTime;
            // Zero is not written, so on read failTime keeps whatever a new QuestData starts with.
            // If that type ever initialises failTime to a non-zero value, a saved 0 will load as
            // that value instead. The same holds for every int and bool field below.
            if (__val != default(int))
            {
                // Int32 is written as a varint. 300 takes two bytes (0xAC 0x02), 1 takes one, and
                // any negative value takes ten because it is sign-extended to 64 bits.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, b);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, b);
            }

        }
        {
            bool __val= a.absoluteTime;
            // Only true is written, as the single byte 1. False is the omitted default.
            if (__val != default(bool))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, b);
                global::ProtoBuf.ProtoWriter.WriteBoolean(__val, b);
            }

        }
        {
            bool __val= a.hideTimer;
            if (__val != default(bool))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, b);
                global::ProtoBuf.ProtoWriter.WriteBoolean(__val, b);
            }

        }
        {
            global::PlayerSave.QuestOutcome __val= a.failOutcome;
            if (__val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, b);
                global::ProtoBuf.SubItemToken __token_failOutcome = global::ProtoBuf.ProtoWriter.StartSubItem(__val, b);
                WriteQuestOutcome(__val, b);
                global::ProtoBuf.ProtoWriter.EndSubItem(__token_failOutcome, b);
            }

        }
        {
            global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData> __val = a.questGoals;
            // A null list and an empty list both write nothing, so they cannot be told apart on
            // read. Each entry is written as its own field 9 in list order, and the reader appends
            // in that same order. An entry must not be null, because WriteQuestGoalData starts by
            // calling GetType on it.
            if (__val != null)
            {
                global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData> __value_l = (global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData>)__val;
                global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData>.Enumerator __value_e = __value_l.GetEnumerator();
            while (__value_e.MoveNext())
            {
                    global::PlayerSave.QuestGoalData __val2 = __value_e.Current;
                    // Field 9 with wire type String gives the tag byte (9 << 3) | 2 = 0x4A. This
                    // byte is repeated before every goal.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, b);
                    global::ProtoBuf.SubItemToken __token_questGoals = global::ProtoBuf.ProtoWriter.StartSubItem(__val2, b);
                    WriteQuestGoalData(__val2, b);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_questGoals, b);
                }



            }

        }
        {
            int __val= a.priority;
            if (__val != default(int))
            {
                // Field numbers 1 to 15 fit the tag in one byte. With Variant, field 10 gives (10
                // << 3) | 0 = 0x50. A new field numbered 16 or above needs a two-byte tag.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, b);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, b);
            }

        }
        // Unknown fields captured on read are written after the known ones. Protobuf readers
        // accept fields in any order, so placing them at the end does not change how they are read
        // back.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    private static global::PlayerSave.QuestData ReadQuestData(global::PlayerSave.QuestData a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the data or of the enclosing sub-item, which
        // ends the loop. Fields may come in any order, and a field seen twice overwrites a scalar
        // with the later value.
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                // An unrecognised field number is stored on the object rather than skipped.
                // AppendExtensionData can then write it back, so progress saved by a newer format
                // is not lost when this code loads and saves again.
                default:
                    // The object is created on the first field seen, not before the loop, so an
                    // instance passed in by the caller is used when there is one. NoteObject
                    // registers a newly created instance with the reader.
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }



                    b.AppendExtensionData(a);
                    break;
                case 10:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    int __val = b.ReadInt32();
                    a.priority = __val;
                }

                break;
                case 9:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData> __val;
                    __val = a.questGoals;
                    if (__val == null)
                    {
                        __val = new global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData>();
                    }

                    // Entries of a repeated field normally arrive back to back. TryReadFieldHeader
                    // consumes the next header only when it carries this same field number. A run
                    // of goals is therefore read in one pass, and any other field is left for the
                    // outer loop.
                    int __field_questGoals = b.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData> __this = __val;
                        global::ProtoBuf.SubItemToken __key2;
                        global::PlayerSave.QuestGoalData __value2;
                        __key2 = global::ProtoBuf.ProtoReader.StartSubItem(b);
                        // Each goal is read into a fresh instance because null is passed. Entries
                        // are never merged into goals already present.
                        __value2 = ReadQuestGoalData(null, b);
                        global::ProtoBuf.ProtoReader.EndSubItem(__key2, b);
                        __this.Add(__value2);
                    }
                    while (b.TryReadFieldHeader(__field_questGoals));
                    break;
                }

                case 8:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    // The existing outcome is passed in, so a second field 8 in the same message
                    // merges into it instead of replacing it. This is the protobuf rule for nested
                    // messages. Fields absent from the later copy keep the values read earlier.
                    global::PlayerSave.QuestOutcome value = a.failOutcome;
                    {
                        global::ProtoBuf.SubItemToken __token_failOutcome = global::ProtoBuf.ProtoReader.StartSubItem(b);
                        global::PlayerSave.QuestOutcome __val = ReadQuestOutcome(value, b);
                        global::ProtoBuf.ProtoReader.EndSubItem(__token_failOutcome, b);

                        if (__val != null)
                        {
                            a.failOutcome = __val;
                        }


                    }
                    break;
                }

                case 7:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    bool __val = b.ReadBoolean();
                    a.hideTimer = __val;
                }

                break;
                case 6:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    bool __val = b.ReadBoolean();
                    a.absoluteTime = __val;
                }

                break;
                case 5:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    int __val = b.ReadInt32();
                    a.failTime = __val;
                }

                break;
                case 4:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    global::PlayerSave.QuestOutcome value = a.successOutcome;
                    {
                        global::ProtoBuf.SubItemToken __token_successOutcome = global::ProtoBuf.ProtoReader.StartSubItem(b);
                        global::PlayerSave.QuestOutcome __val = ReadQuestOutcome(value, b);
                        global::ProtoBuf.ProtoReader.EndSubItem(__token_successOutcome, b);

                        if (__val != null)
                        {
                            a.successOutcome = __val;
                        }


                    }
                    break;
                }

                case 3:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    string __val = b.ReadString();
                    // Only a non-null result is assigned. Otherwise the member keeps its current
                    // value.
                    if (__val != null)
                    {
                        a.fileName = __val;
                    }
                }

                break;
                case 2:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    string __val = b.ReadString();
                    if (__val != null)
                    {
                        a.localizedName = __val;
                    }
                }

                break;
                case 1:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    string __val = b.ReadString();
                    if (__val != null)
                    {
                        a.questName = __val;
                    }
                }

                break;
            }
        }

        // A message with no fields still yields an object, so this method never returns null. An
        // empty nested QuestData in the data therefore becomes a default instance, not a missing
        // one.
        if (a == null)
        {
            a = new global::PlayerSave.QuestData();
            global::ProtoBuf.ProtoReader.NoteObject(a, b);
        }


        return a;
    }

    /// <summary>
    /// Writes a QuestEventData: eventType as field 1 and each entry of eventParams as a separate
    /// field 2.
    /// </summary>
    private static void WriteQuestEventData(global::PlayerSave.QuestEventData a, global::ProtoBuf.ProtoWriter b)
    {
        if ((object)((object)a).GetType() != (object)typeof(global::PlayerSave.QuestEventData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestEventData), ((object)a).GetType());
        }

        {
            string __val= a.eventType;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                global::ProtoBuf.ProtoWriter.WriteString(__val, b);
            }

        }
        {
            global::System.Collections.Generic.List<string> __val = a.eventParams;
            if (__val != null)
            {
                global::System.Collections.Generic.List<string> __value_l = (global::System.Collections.Generic.List<string>)__val;
                global::System.Collections.Generic.List<string>.Enumerator __value_e = __value_l.GetEnumerator();
            while (__value_e.MoveNext())
            {
                string __val2 = __value_e.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
                    global::ProtoBuf.ProtoWriter.WriteString(__val2, b);
                }



            }

        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Reads a QuestEventData. Unknown fields are kept on the object for writing back.
    /// </summary>
    private static global::PlayerSave.QuestEventData ReadQuestEventData(global::PlayerSave.QuestEventData a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestEventData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }



                    b.AppendExtensionData(a);
                    break;
                case 2:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestEventData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    global::System.Collections.Generic.List<string> __val;
                    __val = a.eventParams;
                    if (__val == null)
                    {
                        __val = new global::System.Collections.Generic.List<string>();
                    }

                    int __field_eventParams = b.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<string> __this = __val;
                        string __value2;
                        // Every string is added as read, including empty ones, matching the
                        // writer, which keeps them.
                        __value2 = b.ReadString();
                        __this.Add(__value2);
                    }
                    while (b.TryReadFieldHeader(__field_eventParams));
                    break;
                }

                case 1:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestEventData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    string __val = b.ReadString();
                    if (__val != null)
                    {
                        a.eventType = __val;
                    }
                }

                break;
            }
        }

        if (a == null)
        {
            a = new global::PlayerSave.QuestEventData();
            global::ProtoBuf.ProtoReader.NoteObject(a, b);
        }


        return a;
    }

    /// <summary>
    /// Writes a QuestGoalData as fields 1 to 11, using the same rules as QuestData: empty strings,
    /// zero ints and null outcomes are omitted.
    /// </summary>
    private static void WriteQuestGoalData(global::PlayerSave.QuestGoalData a, global::ProtoBuf.ProtoWriter b)
    {
        if ((object)((object)a).GetType() != (object)typeof(global::PlayerSave.QuestGoalData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestGoalData), ((object)a).GetType());
        }

        {
            string __val= a.goalName;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                global::ProtoBuf.ProtoWriter.WriteString(__val, b);
            }

        }
        {
            string __val= a.localizedName;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
                global::ProtoBuf.ProtoWriter.WriteString(__val, b);
            }

        }
        {
            string __val= a.goalShortHand;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
                global::ProtoBuf.ProtoWriter.WriteString(__val, b);
            }

        }
        {
            global::PlayerSave.QuestOutcome __val= a.goalCompletionOutcome;
            if (__val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, b);
                global::ProtoBuf.SubItemToken __token_goalCompletionOutcome = global::ProtoBuf.ProtoWriter.StartSubItem(__val, b);
                WriteQuestOutcome(__val, b);
                global::ProtoBuf.ProtoWriter.EndSubItem(__token_goalCompletionOutcome, b);
            }

        }
        {
            string __val= a.goalTypeName;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, b);
                global::ProtoBuf.ProtoWriter.WriteString(__val, b);
            }

        }
        {
            int __val= a.goalCompletionRequirement;
            if (__val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, b);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, b);
            }

        }
        {
            string __val= a.goalHashValue1;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, b);
                global::ProtoBuf.ProtoWriter.WriteString(__val, b);
            }

        }
        {
            string __val= a.goalHashValue2;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, b);
                global::ProtoBuf.ProtoWriter.WriteString(__val, b);
            }

        }
        {
            int __val= a.goalValueRangeMin;
            // Zero is omitted like every other int. A negative minimum is still written, at ten
            // bytes.
            if (__val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, b);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, b);
            }

        }
        {
            int __val= a.goalValueRangeMax;
            if (__val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, b);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, b);
            }

        }
        {
            int __val= a.goalRevealIndex;
            if (__val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, b);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, b);
            }

        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Reads a QuestGoalData. If a is given, fields present in the data overwrite its members and
    /// absent ones are left as they are.
    /// </summary>
    private static global::PlayerSave.QuestGoalData ReadQuestGoalData(global::PlayerSave.QuestGoalData a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }



                    b.AppendExtensionData(a);
                    break;
                case 11:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    int __val = b.ReadInt32();
                    a.goalRevealIndex = __val;
                }

                break;
                case 10:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    int __val = b.ReadInt32();
                    a.goalValueRangeMax = __val;
                }

                break;
                case 9:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    int __val = b.ReadInt32();
                    a.goalValueRangeMin = __val;
                }

                break;
                case 8:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    string __val = b.ReadString();
                    if (__val != null)
                    {
                        a.goalHashValue2 = __val;
                    }
                }

                break;
                case 7:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    string __val = b.ReadString();
                    if (__val != null)
                    {
                        a.goalHashValue1 = __val;
                    }
                }

                break;
                case 6:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    int __val = b.ReadInt32();
                    a.goalCompletionRequirement = __val;
                }

                break;
                case 5:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    string __val = b.ReadString();
                    if (__val != null)
                    {
                        a.goalTypeName = __val;
                    }
                }

                break;
                case 4:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    // The current completion outcome is passed in so a repeated field 4 merges
                    // into it rather than starting over.
                    global::PlayerSave.QuestOutcome value = a.goalCompletionOutcome;
                    {
                        global::ProtoBuf.SubItemToken __token_goalCompletionOutcome = global::ProtoBuf.ProtoReader.StartSubItem(b);
                        global::PlayerSave.QuestOutcome __val = ReadQuestOutcome(value, b);
                        global::ProtoBuf.ProtoReader.EndSubItem(__token_goalCompletionOutcome, b);

                        if (__val != null)
                        {
                            a.goalCompletionOutcome = __val;
                        }


                    }
                    break;
                }

                case 3:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    string __val = b.ReadString();
                    if (__val != null)
                    {
                        a.goalShortHand = __val;
                    }
                }

                break;
                case 2:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    string __val = b.ReadString();
                    if (__val != null)
                    {
                        a.localizedName = __val;
                    }
                }

                break;
                case 1:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    string __val = b.ReadString();
                    if (__val != null)
                    {
                        a.goalName = __val;
                    }
                }

                break;
            }
        }

        if (a == null)
        {
            a = new global::PlayerSave.QuestGoalData();
            global::ProtoBuf.ProtoReader.NoteObject(a, b);
        }


        return a;
    }

    /// <summary>
    /// Writes a QuestOutcome as three repeated nested lists: rewards as field 1, variable changes
    /// as field 2 and events as field 3. Each entry gets its own length-delimited field.
    /// </summary>
    private static void WriteQuestOutcome(global::PlayerSave.QuestOutcome a, global::ProtoBuf.ProtoWriter b)
    {
        if ((object)((object)a).GetType() != (object)typeof(global::PlayerSave.QuestOutcome))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestOutcome), ((object)a).GetType());
        }

        {
            global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData> __val = a.outcomeRewards;
            if (__val != null)
            {
                global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData> __value_l = (global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData>)__val;
                global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData>.Enumerator __value_e = __value_l.GetEnumerator();
            while (__value_e.MoveNext())
            {
                    global::PlayerSave.QuestRewardData __val2 = __value_e.Current;
                    // Entries must be non-null, since each one's type is checked first thing in
                    // WriteQuestRewardData.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                    global::ProtoBuf.SubItemToken __token_outcomeRewards = global::ProtoBuf.ProtoWriter.StartSubItem(__val2, b);
                    WriteQuestRewardData(__val2, b);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_outcomeRewards, b);
                }



            }

        }
        {
            global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData> __val = a.outcomeVarChanges;
            if (__val != null)
            {
                global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData> __value_l = (global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData>)__val;
                global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData>.Enumerator __value_e = __value_l.GetEnumerator();
            while (__value_e.MoveNext())
            {
                    global::PlayerSave.QuestVarChangeData __val2 = __value_e.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
                    global::ProtoBuf.SubItemToken __token_outcomeVarChanges = global::ProtoBuf.ProtoWriter.StartSubItem(__val2, b);
                    WriteQuestVarChangeData(__val2, b);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_outcomeVarChanges, b);
                }



            }

        }
        {
            global::System.Collections.Generic.List<global::PlayerSave.QuestEventData> __val = a.outcomeEvents;
            if (__val != null)
            {
                global::System.Collections.Generic.List<global::PlayerSave.QuestEventData> __value_l = (global::System.Collections.Generic.List<global::PlayerSave.QuestEventData>)__val;
                global::System.Collections.Generic.List<global::PlayerSave.QuestEventData>.Enumerator __value_e = __value_l.GetEnumerator();
            while (__value_e.MoveNext())
            {
                    global::PlayerSave.QuestEventData __val2 = __value_e.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
                    global::ProtoBuf.SubItemToken __token_outcomeEvents = global::ProtoBuf.ProtoWriter.StartSubItem(__val2, b);
                    WriteQuestEventData(__val2, b);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_outcomeEvents, b);
                }



            }

        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Reads a QuestOutcome. The three lists may arrive in any order. Each run of same-numbered
    /// entries is read by one pass of its case.
    /// </summary>
    private static global::PlayerSave.QuestOutcome ReadQuestOutcome(global::PlayerSave.QuestOutcome a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestOutcome();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }



                    b.AppendExtensionData(a);
                    break;
                case 3:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestOutcome();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    global::System.Collections.Generic.List<global::PlayerSave.QuestEventData> __val;
                    __val = a.outcomeEvents;
                    if (__val == null)
                    {
                        __val = new global::System.Collections.Generic.List<global::PlayerSave.QuestEventData>();
                    }

                    int __field_outcomeEvents = b.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::PlayerSave.QuestEventData> __this = __val;
                        global::ProtoBuf.SubItemToken __key2;
                        global::PlayerSave.QuestEventData __value2;
                        __key2 = global::ProtoBuf.ProtoReader.StartSubItem(b);
                        // Each event is read into a new instance, never merged into one already in
                        // the list.
                        __value2 = ReadQuestEventData(null, b);
                        global::ProtoBuf.ProtoReader.EndSubItem(__key2, b);
                        __this.Add(__value2);
                    }
                    while (b.TryReadFieldHeader(__field_outcomeEvents));
                    break;
                }

                case 2:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestOutcome();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData> __val;
                    __val = a.outcomeVarChanges;
                    if (__val == null)
                    {
                        __val = new global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData>();
                    }

                    int __field_outcomeVarChanges = b.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData> __this = __val;
                        global::ProtoBuf.SubItemToken __key2;
                        global::PlayerSave.QuestVarChangeData __value2;
                        __key2 = global::ProtoBuf.ProtoReader.StartSubItem(b);
                        __value2 = ReadQuestVarChangeData(null, b);
                        global::ProtoBuf.ProtoReader.EndSubItem(__key2, b);
                        __this.Add(__value2);
                    }
                    while (b.TryReadFieldHeader(__field_outcomeVarChanges));
                    break;
                }

                case 1:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestOutcome();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData> __val;
                    __val = a.outcomeRewards;
                    if (__val == null)
                    {
                        __val = new global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData>();
                    }

                    int __field_outcomeRewards = b.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData> __this = __val;
                        global::ProtoBuf.SubItemToken __key2;
                        global::PlayerSave.QuestRewardData __value2;
                        __key2 = global::ProtoBuf.ProtoReader.StartSubItem(b);
                        __value2 = ReadQuestRewardData(null, b);
                        global::ProtoBuf.ProtoReader.EndSubItem(__key2, b);
                        __this.Add(__value2);
                    }
                    while (b.TryReadFieldHeader(__field_outcomeRewards));
                    break;
                }
            }
        }

        if (a == null)
        {
            a = new global::PlayerSave.QuestOutcome();
            global::ProtoBuf.ProtoReader.NoteObject(a, b);
        }


        return a;
    }

    /// <summary>
    /// Writes a QuestRewardData: rewardId as field 1 and rewardAmount as field 2. A zero amount is
    /// omitted and reads back as the default of a new instance.
    /// </summary>
    private static void WriteQuestRewardData(global::PlayerSave.QuestRewardData a, global::ProtoBuf.ProtoWriter b)
    {
        if ((object)((object)a).GetType() != (object)typeof(global::PlayerSave.QuestRewardData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestRewardData), ((object)a).GetType());
        }

        {
            string __val= a.rewardId;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                global::ProtoBuf.ProtoWriter.WriteString(__val, b);
            }

        }
        {
            int __val= a.rewardAmount;
            if (__val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, b);
            }

        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Reads a QuestRewardData, keeping unknown fields for writing back.
    /// </summary>
    private static global::PlayerSave.QuestRewardData ReadQuestRewardData(global::PlayerSave.QuestRewardData a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestRewardData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }



                    b.AppendExtensionData(a);
                    break;
                case 2:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestRewardData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    int __val = b.ReadInt32();
                    a.rewardAmount = __val;
                }

                break;
                case 1:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestRewardData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    string __val = b.ReadString();
                    if (__val != null)
                    {
                        a.rewardId = __val;
                    }
                }

                break;
            }
        }

        if (a == null)
        {
            a = new global::PlayerSave.QuestRewardData();
            global::ProtoBuf.ProtoReader.NoteObject(a, b);
        }


        return a;
    }

    /// <summary>
    /// Writes the top-level QuestSaveData. Each active quest is written as its own nested field 1,
    /// in list order.
    /// </summary>
    private static void WriteQuestSaveData(global::PlayerSave.QuestSaveData a, global::ProtoBuf.ProtoWriter b)
    {
        if ((object)((object)a).GetType() != (object)typeof(global::PlayerSave.QuestSaveData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestSaveData), ((object)a).GetType());
        }

        {
            global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest> __val = a.activeQuests;
            if (__val != null)
            {
                global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest> __value_l = (global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest>)__val;
                global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest>.Enumerator __value_e = __value_l.GetEnumerator();
            while (__value_e.MoveNext())
            {
                    global::PlayerSave.ActiveQuest __val2 = __value_e.Current;
                    // A null entry would fail inside WriteActiveQuest's handling, so the list is
                    // expected to hold only non-null quests.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                    global::ProtoBuf.SubItemToken __token_activeQuests = global::ProtoBuf.ProtoWriter.StartSubItem(__val2, b);
                    WriteActiveQuest(__val2, b);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_activeQuests, b);
                }



            }

        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Reads the top-level QuestSaveData. Each active quest is read into a fresh instance. Data
    /// with no fields still returns an empty object rather than null.
    /// </summary>
    private static global::PlayerSave.QuestSaveData ReadQuestSaveData(global::PlayerSave.QuestSaveData a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestSaveData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }



                    b.AppendExtensionData(a);
                    break;
                case 1:
                {
                    if (a == null)
                    {
                        a = new global::PlayerSave.QuestSaveData();
                        global::ProtoBuf.ProtoReader.NoteObject(a, b);
                    }

                    global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest> __val;
                    __val = a.activeQuests;
                    if (__val == null)
                    {
                        __val = new global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest>();
                    }

                    // The field number is captured once so the loop below keeps reading only
                    // consecutive field 1 entries. Anything else returns to the switch.
                    int __field_activeQuests = b.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest> __this = __val;
                        global::ProtoBuf.SubItemToken __key2;
                        global::PlayerSave.ActiveQuest __value2;
                        __key2 = global::ProtoBuf.ProtoReader.StartSubItem(b);
                        __value2 = ReadActiveQuest(null, b);
                        global::ProtoBuf.ProtoReader.EndSubItem(__key2, b);
                        __this.Add(__value2);
                    }
                    while (b.TryReadFieldHeader(__field_activeQuests));
                    break;
                }
            }
        }

        if (a == null)
        {
            a = new global::PlayerSave.QuestSaveData();
            global::ProtoBuf.ProtoReader.NoteObject(a, b);
        }


        return a;
    }
}
