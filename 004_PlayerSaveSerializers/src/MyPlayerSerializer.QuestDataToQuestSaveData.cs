/*
 * Encodes and decodes the quest part of a player save in the protobuf wire format, with one writer
 * and one reader for each quest type, inside a TypeModel partial class. Writers walk the object
 * tree downward from a QuestSaveData or QuestData. Each nested QuestOutcome, QuestGoalData,
 * QuestRewardData or QuestEventData is wrapped in a StartSubItem/EndSubItem pair and handed to its
 * own writer, and every writer finishes by appending any stored extension data. Readers mirror
 * this. A header loop dispatches on the field number, each nested message or list element is read
 * between StartSubItem and EndSubItem by the matching reader, and unknown fields are kept as
 * extension data. The only shared state is the ProtoWriter or ProtoReader passed down, so each
 * sub-item must be closed with its own token before the caller moves on to its next field.
 */
using ProtoBuf.Meta;

namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : TypeModel
{
    /// <summary>
    /// Writes the QuestData fields in ascending order, numbers 1 to 10. Any value equal to its
    /// default is skipped: a null or empty string, 0, false, or a null reference. An all-default
    /// quest therefore produces no bytes apart from extension data. Callers nest it the same way
    /// WriteQuestOutcome is nested below, bracketed by a field header and StartSubItem/EndSubItem.
    /// </summary>
    private static void WriteQuestData(global::PlayerSave.QuestData obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Compares the exact runtime type, so an instance of a derived class is rejected instead
        // of being written with only the base fields. obj must not be null, because GetType is
        // called on it here.
        if ((object)obj.GetType() != (object)typeof(global::PlayerSave.QuestData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestData), obj.GetType());
        }

        {
            string __val= obj.questName;
            // A null string and an empty string both write nothing, so they cannot be told apart
            // on the wire. On reading, the member keeps whatever the receiving object already
            // holds.
            if (__val != null && __val != "")
            {
                // Field 1 with the length-delimited String wire type gives the header byte (1 <<
                // 3) | 2 = 0x0A, followed by the UTF-8 length and the bytes. For example, "abc"
                // becomes 0A 03 61 62 63.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__val, writer);
            }

        }
        {
            string __val= obj.localizedName;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__val, writer);
            }

        }
        {
            string __val= obj.fileName;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__val, writer);
            }

        }
        {
            global::PlayerSave.QuestOutcome __val= obj.successOutcome;
            // A nested message also uses WireType.String because it is length-prefixed.
            // StartSubItem and EndSubItem let the writer emit the length of whatever
            // WriteQuestOutcome produces, so the token pair must stay balanced around that call.
            if (__val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken __token_successOutcome = global::ProtoBuf.ProtoWriter.StartSubItem(__val, writer);
                WriteQuestOutcome(__val, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(__token_successOutcome, writer);
            }

        }
        {
            int __val= obj.failTime;
            // Zero is skipped, so on reading, a failTime of 0 and an absent field look the same.
            if (__val != default(int))
            {
                // Varint header (5 << 3) | 0 = 0x28. WriteInt32 encodes 300 as AC 02, but a
                // negative int32 is sign-extended to ten varint bytes, so negative values are much
                // larger on the wire.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, writer);
            }

        }
        {
            bool __val= obj.absoluteTime;
            // Only true is written, as header (6 << 3) | 0 = 0x30 followed by 01. A false value is
            // left to the reader's existing member.
            if (__val != default(bool))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteBoolean(__val, writer);
            }

        }
        {
            bool __val= obj.hideTimer;
            if (__val != default(bool))
            {
                // Header 0x38 for field 7. The same only-true rule applies.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteBoolean(__val, writer);
            }

        }
        {
            global::PlayerSave.QuestOutcome __val= obj.failOutcome;
            // Uses the same writer as successOutcome. The two are told apart on the wire only by
            // field number, 8 versus 4, so these numbers must not be swapped or reused.
            if (__val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken __token_failOutcome = global::ProtoBuf.ProtoWriter.StartSubItem(__val, writer);
                WriteQuestOutcome(__val, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(__token_failOutcome, writer);
            }

        }
        {
            global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData> __val = obj.questGoals;
            // A null list and an empty list both write nothing. The goals are not packed into one
            // block; each one becomes its own field-9 entry.
            if (__val != null)
            {
                global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData> __value_l = (global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData>)__val;
                // Iterates with the List struct enumerator. If the list is modified while it is
                // being written, MoveNext throws InvalidOperationException.
                global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData>.Enumerator __value_e = __value_l.GetEnumerator();
            while (__value_e.MoveNext())
            {
                    global::PlayerSave.QuestGoalData __val2 = __value_e.Current;
                    // Every element gets its own header, (9 << 3) | 2 = 0x4A. Three goals give
                    // three 0x4A headers, each followed by that goal's length and body.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken __token_questGoals = global::ProtoBuf.ProtoWriter.StartSubItem(__val2, writer);
                    // The element writer runs inside this element's sub-item, so its fields are
                    // counted in the element's length and not in the outer QuestData.
                    WriteQuestGoalData(__val2, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_questGoals, writer);
                }



            }

        }
        {
            int __val= obj.priority;
            if (__val != default(int))
            {
                // Header (10 << 3) | 0 = 0x50. A priority of 3 becomes 50 03. A priority of 0 is
                // omitted.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, writer);
            }

        }
        // Runs after all known fields. It writes back any unknown fields the reader stored on obj,
        // so data from field numbers this model does not handle survives a load-and-save round
        // trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes one QuestData message. With a non-null obj, fields present in the input overwrite
    /// its members and absent ones keep their current values. With a null obj, a new instance is
    /// created on the first field, or after the loop if there are no fields, so the result is never
    /// null.
    /// </summary>
    private static global::PlayerSave.QuestData ReadQuestData(global::PlayerSave.QuestData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the stream or of the current sub-item, which
        // ends the loop. In a nested call, that limit is the one set by the caller's StartSubItem.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                // Field numbers this reader does not know arrive here. AppendExtensionData stores
                // the raw field on obj so WriteQuestData can emit it again. Listing default first
                // has no effect on which case matches.
                default:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestData();
                        // NoteObject records the instance with the reader as soon as it exists,
                        // before any member is filled. Every case and the post-loop fallback
                        // repeat this create-and-note step, so it happens once, in whichever
                        // branch runs first.
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }



                    reader.AppendExtensionData(obj);
                    break;
                case 10:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    // Reads the varint written by WriteInt32, including the ten-byte form of
                    // negative values. A later field-10 entry simply overwrites an earlier one.
                    int __val = reader.ReadInt32();
                    obj.priority = __val;
                }

                break;
                // When obj already has a questGoals list, decoded goals are added to it. Reading
                // into an object that already holds goals therefore extends its list and does not
                // replace it.
                case 9:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData> __val;
                    __val = obj.questGoals;
                    if (__val == null)
                    {
                        __val = new global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData>();
                    }

                    // Keeps the current field number so the do/while below can consume
                    // neighbouring field-9 entries without going back through the switch.
                    int __field_questGoals = reader.FieldNumber;
                    // TryReadFieldHeader consumes the next header only if it is field 9 again. For
                    // entries 9, 9, 10, this loop reads two goals and leaves field 10 to the outer
                    // switch. A field-9 entry that appears later comes back into this case.
                    do
                    {
                        global::System.Collections.Generic.List<global::PlayerSave.QuestGoalData> __this = __val;
                        global::ProtoBuf.SubItemToken __key2;
                        global::PlayerSave.QuestGoalData __value2;
                        // StartSubItem limits the reader to this goal's length, so the header loop
                        // in ReadQuestGoalData stops at the goal's end. EndSubItem then restores
                        // the outer limit before the next header is read.
                        __key2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // null is passed so every element is a fresh QuestGoalData that is never
                        // merged into an earlier element.
                        __value2 = ReadQuestGoalData(null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(__key2, reader);
                        __this.Add(__value2);
                    }
                    while (reader.TryReadFieldHeader(__field_questGoals));
                    break;
                }

                case 8:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    // Passes the current failOutcome in, so a repeated field 8, or a read into an
                    // already loaded object, merges into the existing outcome. ReadQuestOutcome
                    // returns non-null even for an empty sub-message, so the assignment below
                    // always happens.
                    global::PlayerSave.QuestOutcome value = obj.failOutcome;
                    {
                        global::ProtoBuf.SubItemToken __token_failOutcome = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::PlayerSave.QuestOutcome __val = ReadQuestOutcome(value, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(__token_failOutcome, reader);

                        if (__val != null)
                        {
                            obj.failOutcome = __val;
                        }


                    }
                    break;
                }

                case 7:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    // Present only when true was written. Reading into an existing object whose
                    // hideTimer is true therefore leaves it true if the field is absent.
                    bool __val = reader.ReadBoolean();
                    obj.hideTimer = __val;
                }

                break;
                case 6:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    bool __val = reader.ReadBoolean();
                    obj.absoluteTime = __val;
                }

                break;
                case 5:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    // Overwrites failTime only when field 5 is present. Otherwise the member keeps
                    // its current value.
                    int __val = reader.ReadInt32();
                    obj.failTime = __val;
                }

                break;
                case 4:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    // Same merge pattern as failOutcome, applied to field 4 and successOutcome.
                    global::PlayerSave.QuestOutcome value = obj.successOutcome;
                    {
                        global::ProtoBuf.SubItemToken __token_successOutcome = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::PlayerSave.QuestOutcome __val = ReadQuestOutcome(value, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(__token_successOutcome, reader);

                        if (__val != null)
                        {
                            obj.successOutcome = __val;
                        }


                    }
                    break;
                }

                case 3:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    // The null check leaves the previous fileName in place if ReadString yields
                    // null. An empty string read from the wire is assigned as is.
                    string __val = reader.ReadString();
                    if (__val != null)
                    {
                        obj.fileName = __val;
                    }
                }

                break;
                case 2:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    string __val = reader.ReadString();
                    if (__val != null)
                    {
                        obj.localizedName = __val;
                    }
                }

                break;
                case 1:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    string __val = reader.ReadString();
                    if (__val != null)
                    {
                        obj.questName = __val;
                    }
                }

                break;
            }
        }

        // Reached only when the message had no fields at all, for example a zero-length sub-item
        // or an empty stream. Callers still get a new, noted instance instead of null.
        if (obj == null)
        {
            obj = new global::PlayerSave.QuestData();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }


        return obj;
    }

    /// <summary>
    /// Writes eventType as field 1, then every entry of eventParams as a separate field-2 string,
    /// in list order.
    /// </summary>
    private static void WriteQuestEventData(global::PlayerSave.QuestEventData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::PlayerSave.QuestEventData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestEventData), obj.GetType());
        }

        {
            string __val= obj.eventType;
            // The scalar eventType follows the null-or-empty skip, unlike the list entries below.
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__val, writer);
            }

        }
        {
            global::System.Collections.Generic.List<string> __val = obj.eventParams;
            // List entries have no empty-string check, so an empty parameter keeps its position.
            // ["a", "", "b"] yields three field-2 entries: 12 01 61, 12 00, 12 01 62.
            if (__val != null)
            {
                global::System.Collections.Generic.List<string> __value_l = (global::System.Collections.Generic.List<string>)__val;
                global::System.Collections.Generic.List<string>.Enumerator __value_e = __value_l.GetEnumerator();
            while (__value_e.MoveNext())
            {
                string __val2 = __value_e.Current;
                // Header (2 << 3) | 2 = 0x12 comes before each parameter. Strings need no
                // StartSubItem because the string itself carries the length prefix.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(__val2, writer);
                }



            }

        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Same merge and lazy-creation rules as ReadQuestData. Field 1 is a single string and field 2
    /// is a repeated string.
    /// </summary>
    private static global::PlayerSave.QuestEventData ReadQuestEventData(global::PlayerSave.QuestEventData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestEventData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }



                    // Unknown fields of an event are kept on the event itself, not on the outcome
                    // that contains it.
                    reader.AppendExtensionData(obj);
                    break;
                case 2:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestEventData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    global::System.Collections.Generic.List<string> __val;
                    // When obj already has an eventParams list, the strings read here are added to
                    // its end in wire order.
                    __val = obj.eventParams;
                    if (__val == null)
                    {
                        __val = new global::System.Collections.Generic.List<string>();
                    }

                    int __field_eventParams = reader.FieldNumber;
                    // Each value is read with ReadString directly, with no sub-item, and is added
                    // even if empty. This matches the writer, which emits every entry.
                    do
                    {
                        global::System.Collections.Generic.List<string> __this = __val;
                        string __value2;
                        __value2 = reader.ReadString();
                        __this.Add(__value2);
                    }
                    while (reader.TryReadFieldHeader(__field_eventParams));
                    break;
                }

                case 1:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestEventData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    string __val = reader.ReadString();
                    if (__val != null)
                    {
                        obj.eventType = __val;
                    }
                }

                break;
            }
        }

        // An event message with no fields still produces a non-null QuestEventData, so
        // ReadQuestOutcome always has an element to add.
        if (obj == null)
        {
            obj = new global::PlayerSave.QuestEventData();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }


        return obj;
    }

    /// <summary>
    /// Writes the eleven QuestGoalData fields in ascending order. Strings use the null-or-empty
    /// skip, ints use the zero skip, and the completion outcome is written as a nested message.
    /// </summary>
    private static void WriteQuestGoalData(global::PlayerSave.QuestGoalData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::PlayerSave.QuestGoalData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestGoalData), obj.GetType());
        }

        {
            string __val= obj.goalName;
            // Header 0x0A. A goal with an empty goalName writes no field 1.
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__val, writer);
            }

        }
        {
            string __val= obj.localizedName;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__val, writer);
            }

        }
        {
            string __val= obj.goalShortHand;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__val, writer);
            }

        }
        {
            global::PlayerSave.QuestOutcome __val= obj.goalCompletionOutcome;
            // The nested outcome is bracketed by its own sub-item, just as the success and fail
            // outcomes are in WriteQuestData.
            if (__val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken __token_goalCompletionOutcome = global::ProtoBuf.ProtoWriter.StartSubItem(__val, writer);
                WriteQuestOutcome(__val, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(__token_goalCompletionOutcome, writer);
            }

        }
        {
            string __val= obj.goalTypeName;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__val, writer);
            }

        }
        {
            int __val= obj.goalCompletionRequirement;
            // A requirement of 0 is omitted. After a read, the member then holds whatever the
            // receiving object already had.
            if (__val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, writer);
            }

        }
        {
            string __val= obj.goalHashValue1;
            // goalHashValue1 and goalHashValue2 are plain strings here, fields 7 and 8, with the
            // same null-or-empty skip as the other strings.
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__val, writer);
            }

        }
        {
            string __val= obj.goalHashValue2;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__val, writer);
            }

        }
        {
            int __val= obj.goalValueRangeMin;
            // Min and max are skipped independently. A range 0..5 is written as field 10 only (50
            // 05), and a reader leaves goalValueRangeMin at its existing value.
            if (__val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, writer);
            }

        }
        {
            int __val= obj.goalValueRangeMax;
            if (__val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, writer);
            }

        }
        {
            int __val= obj.goalRevealIndex;
            // Header (11 << 3) | 0 = 0x58. A reveal index of 0 is never written, so a fresh reader
            // object keeps its own initial value for it.
            if (__val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, writer);
            }

        }
        // Stores unknown fields back after the known ones, so field numbers beyond 11 written by
        // other code are kept.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a QuestGoalData. If obj is given, fields present in the data overwrite its members and
    /// absent ones are left as they are.
    /// </summary>
    private static global::PlayerSave.QuestGoalData ReadQuestGoalData(global::PlayerSave.QuestGoalData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // Stops at the end of the sub-item that the caller opened for this goal, so fields of the
        // next goal or of the parent are never consumed here.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }



                    reader.AppendExtensionData(obj);
                    break;
                case 11:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    // Each int case assigns unconditionally, so a field that appears twice ends
                    // with the last value read.
                    int __val = reader.ReadInt32();
                    obj.goalRevealIndex = __val;
                }

                break;
                case 10:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    int __val = reader.ReadInt32();
                    obj.goalValueRangeMax = __val;
                }

                break;
                case 9:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    int __val = reader.ReadInt32();
                    obj.goalValueRangeMin = __val;
                }

                break;
                case 8:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    string __val = reader.ReadString();
                    if (__val != null)
                    {
                        obj.goalHashValue2 = __val;
                    }
                }

                break;
                case 7:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    string __val = reader.ReadString();
                    if (__val != null)
                    {
                        obj.goalHashValue1 = __val;
                    }
                }

                break;
                case 6:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    int __val = reader.ReadInt32();
                    obj.goalCompletionRequirement = __val;
                }

                break;
                case 5:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    string __val = reader.ReadString();
                    if (__val != null)
                    {
                        obj.goalTypeName = __val;
                    }
                }

                break;
                case 4:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    // Passes any existing outcome so its lists are extended and not replaced. The
                    // result of ReadQuestOutcome is never null, so the check below always
                    // succeeds.
                    global::PlayerSave.QuestOutcome value = obj.goalCompletionOutcome;
                    {
                        global::ProtoBuf.SubItemToken __token_goalCompletionOutcome = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::PlayerSave.QuestOutcome __val = ReadQuestOutcome(value, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(__token_goalCompletionOutcome, reader);

                        if (__val != null)
                        {
                            obj.goalCompletionOutcome = __val;
                        }


                    }
                    break;
                }

                case 3:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    string __val = reader.ReadString();
                    if (__val != null)
                    {
                        obj.goalShortHand = __val;
                    }
                }

                break;
                case 2:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    string __val = reader.ReadString();
                    if (__val != null)
                    {
                        obj.localizedName = __val;
                    }
                }

                break;
                case 1:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestGoalData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    string __val = reader.ReadString();
                    if (__val != null)
                    {
                        obj.goalName = __val;
                    }
                }

                break;
            }
        }

        // Covers a zero-length goal entry: ReadQuestData still adds a non-null, default goal to
        // its list.
        if (obj == null)
        {
            obj = new global::PlayerSave.QuestGoalData();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }


        return obj;
    }

    /// <summary>
    /// Writes the three outcome lists as repeated nested messages: rewards as field 1, variable
    /// changes as field 2 and events as field 3. All rewards come before all variable changes,
    /// which come before all events.
    /// </summary>
    private static void WriteQuestOutcome(global::PlayerSave.QuestOutcome obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::PlayerSave.QuestOutcome))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestOutcome), obj.GetType());
        }

        {
            global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData> __val = obj.outcomeRewards;
            // If all three lists are null or empty, nothing is written. The caller's field header
            // with a zero length still reads back as a non-null outcome.
            if (__val != null)
            {
                global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData> __value_l = (global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData>)__val;
                global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData>.Enumerator __value_e = __value_l.GetEnumerator();
            while (__value_e.MoveNext())
            {
                    global::PlayerSave.QuestRewardData __val2 = __value_e.Current;
                    // Each reward gets header 0x0A and its own length-delimited body written by
                    // WriteQuestRewardData.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken __token_outcomeRewards = global::ProtoBuf.ProtoWriter.StartSubItem(__val2, writer);
                    WriteQuestRewardData(__val2, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_outcomeRewards, writer);
                }



            }

        }
        {
            global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData> __val = obj.outcomeVarChanges;
            if (__val != null)
            {
                global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData> __value_l = (global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData>)__val;
                global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData>.Enumerator __value_e = __value_l.GetEnumerator();
            while (__value_e.MoveNext())
            {
                    global::PlayerSave.QuestVarChangeData __val2 = __value_e.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    // Each variable change is framed with header (2 << 3) | 2 = 0x12 and delegated
                    // to WriteQuestVarChangeData in the same way.
                    global::ProtoBuf.SubItemToken __token_outcomeVarChanges = global::ProtoBuf.ProtoWriter.StartSubItem(__val2, writer);
                    WriteQuestVarChangeData(__val2, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_outcomeVarChanges, writer);
                }



            }

        }
        {
            global::System.Collections.Generic.List<global::PlayerSave.QuestEventData> __val = obj.outcomeEvents;
            if (__val != null)
            {
                global::System.Collections.Generic.List<global::PlayerSave.QuestEventData> __value_l = (global::System.Collections.Generic.List<global::PlayerSave.QuestEventData>)__val;
                global::System.Collections.Generic.List<global::PlayerSave.QuestEventData>.Enumerator __value_e = __value_l.GetEnumerator();
            while (__value_e.MoveNext())
            {
                    global::PlayerSave.QuestEventData __val2 = __value_e.Current;
                    // Each event gets header (3 << 3) | 2 = 0x1A. Its parameters are nested inside
                    // the event's own sub-item.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken __token_outcomeEvents = global::ProtoBuf.ProtoWriter.StartSubItem(__val2, writer);
                    WriteQuestEventData(__val2, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_outcomeEvents, writer);
                }



            }

        }
        // Unknown outcome fields go last, after the three lists, whatever their original position.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Merges into obj like the other readers. The three lists may arrive in any order or
    /// interleaved, because each case handles its own field number and re-enters as often as its
    /// field appears.
    /// </summary>
    private static global::PlayerSave.QuestOutcome ReadQuestOutcome(global::PlayerSave.QuestOutcome obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestOutcome();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }



                    reader.AppendExtensionData(obj);
                    break;
                case 3:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestOutcome();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    global::System.Collections.Generic.List<global::PlayerSave.QuestEventData> __val;
                    // When obj already has an outcomeEvents list, decoded events are added to its
                    // end, so merging into a loaded outcome keeps the existing events.
                    __val = obj.outcomeEvents;
                    if (__val == null)
                    {
                        __val = new global::System.Collections.Generic.List<global::PlayerSave.QuestEventData>();
                    }

                    // Consumes consecutive field-3 entries in one pass. A field-3 entry after a
                    // field 1 or 2 comes back through the switch.
                    int __field_outcomeEvents = reader.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::PlayerSave.QuestEventData> __this = __val;
                        global::ProtoBuf.SubItemToken __key2;
                        global::PlayerSave.QuestEventData __value2;
                        __key2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each event is read fresh with null, so parameters never leak from one
                        // event into the next.
                        __value2 = ReadQuestEventData(null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(__key2, reader);
                        __this.Add(__value2);
                    }
                    while (reader.TryReadFieldHeader(__field_outcomeEvents));
                    break;
                }

                case 2:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestOutcome();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData> __val;
                    __val = obj.outcomeVarChanges;
                    if (__val == null)
                    {
                        __val = new global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData>();
                    }

                    int __field_outcomeVarChanges = reader.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::PlayerSave.QuestVarChangeData> __this = __val;
                        global::ProtoBuf.SubItemToken __key2;
                        global::PlayerSave.QuestVarChangeData __value2;
                        __key2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each variable change is read fresh inside its own sub-item by
                        // ReadQuestVarChangeData.
                        __value2 = ReadQuestVarChangeData(null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(__key2, reader);
                        __this.Add(__value2);
                    }
                    while (reader.TryReadFieldHeader(__field_outcomeVarChanges));
                    break;
                }

                case 1:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestOutcome();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData> __val;
                    __val = obj.outcomeRewards;
                    if (__val == null)
                    {
                        __val = new global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData>();
                    }

                    // For entries 1, 1, 1, 3, this loop reads three rewards and hands field 3 back
                    // to the outer switch.
                    int __field_outcomeRewards = reader.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::PlayerSave.QuestRewardData> __this = __val;
                        global::ProtoBuf.SubItemToken __key2;
                        global::PlayerSave.QuestRewardData __value2;
                        __key2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        __value2 = ReadQuestRewardData(null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(__key2, reader);
                        __this.Add(__value2);
                    }
                    while (reader.TryReadFieldHeader(__field_outcomeRewards));
                    break;
                }
            }
        }

        // An outcome message with no fields yields a new, empty QuestOutcome. This guarantees the
        // non-null result the outcome cases rely on.
        if (obj == null)
        {
            obj = new global::PlayerSave.QuestOutcome();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }


        return obj;
    }

    /// <summary>
    /// Writes rewardId as field 1 and rewardAmount as field 2. An amount of 0 is omitted, so a
    /// reward with id "gold" and amount 0 encodes as 0A 04 followed by the four bytes and nothing
    /// else.
    /// </summary>
    private static void WriteQuestRewardData(global::PlayerSave.QuestRewardData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::PlayerSave.QuestRewardData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestRewardData), obj.GetType());
        }

        {
            string __val= obj.rewardId;
            if (__val != null && __val != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__val, writer);
            }

        }
        {
            int __val= obj.rewardAmount;
            // A negative amount is written as a ten-byte varint and read back unchanged by
            // ReadInt32.
            if (__val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, writer);
            }

        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Same merge rules as the other readers. An empty reward sub-message gives a default
    /// QuestRewardData.
    /// </summary>
    private static global::PlayerSave.QuestRewardData ReadQuestRewardData(global::PlayerSave.QuestRewardData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestRewardData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }



                    reader.AppendExtensionData(obj);
                    break;
                case 2:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestRewardData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    // Assigns whatever ReadInt32 returns, including 0 if a writer elsewhere
                    // emitted the field explicitly.
                    int __val = reader.ReadInt32();
                    obj.rewardAmount = __val;
                }

                break;
                case 1:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestRewardData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    string __val = reader.ReadString();
                    // Keeps the existing rewardId if ReadString yields null.
                    if (__val != null)
                    {
                        obj.rewardId = __val;
                    }
                }

                break;
            }
        }

        if (obj == null)
        {
            obj = new global::PlayerSave.QuestRewardData();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }


        return obj;
    }

    /// <summary>
    /// Writes each ActiveQuest as a field-1 sub-message through WriteActiveQuest. With no active
    /// quests, only extension data, if any, is written.
    /// </summary>
    private static void WriteQuestSaveData(global::PlayerSave.QuestSaveData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(global::PlayerSave.QuestSaveData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestSaveData), obj.GetType());
        }

        {
            global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest> __val = obj.activeQuests;
            if (__val != null)
            {
                global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest> __value_l = (global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest>)__val;
                global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest>.Enumerator __value_e = __value_l.GetEnumerator();
            while (__value_e.MoveNext())
            {
                    global::PlayerSave.ActiveQuest __val2 = __value_e.Current;
                    // Header 0x0A before every active quest. Two quests produce two framed
                    // entries, in list order.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken __token_activeQuests = global::ProtoBuf.ProtoWriter.StartSubItem(__val2, writer);
                    WriteActiveQuest(__val2, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_activeQuests, writer);
                }



            }

        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the quest container. Active quests are collected from every field-1 entry, and unknown
    /// fields are kept as extension data.
    /// </summary>
    private static global::PlayerSave.QuestSaveData ReadQuestSaveData(global::PlayerSave.QuestSaveData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestSaveData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }



                    reader.AppendExtensionData(obj);
                    break;
                case 1:
                {
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.QuestSaveData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }

                    global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest> __val;
                    // When obj already has an activeQuests list, the quests read here are added
                    // after the ones already in it.
                    __val = obj.activeQuests;
                    if (__val == null)
                    {
                        __val = new global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest>();
                    }

                    // Consumes adjacent field-1 entries in one pass. Any other field number goes
                    // back to the outer loop.
                    int __field_activeQuests = reader.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::PlayerSave.ActiveQuest> __this = __val;
                        global::ProtoBuf.SubItemToken __key2;
                        global::PlayerSave.ActiveQuest __value2;
                        __key2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each active quest is read into a fresh instance by ReadActiveQuest
                        // inside its own sub-item.
                        __value2 = ReadActiveQuest(null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(__key2, reader);
                        __this.Add(__value2);
                    }
                    while (reader.TryReadFieldHeader(__field_activeQuests));
                    break;
                }
            }
        }

        // An empty stream or sub-item still returns a new QuestSaveData and not null.
        if (obj == null)
        {
            obj = new global::PlayerSave.QuestSaveData();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }


        return obj;
    }
}
