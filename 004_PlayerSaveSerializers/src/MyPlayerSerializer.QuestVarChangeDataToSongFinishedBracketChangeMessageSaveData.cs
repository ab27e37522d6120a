/*
 * Converts player-save records to and from the protocol buffer wire format, using pairs of static
 * Write and Read methods on a ProtoWriter or ProtoReader. A Write method checks the instance's
 * exact runtime type, emits each field whose value differs from its default as a field header plus
 * value, and ends by re-emitting stored unknown fields. A Read method loops over field headers
 * until the reader reports the end, creates the object on the first field, and stores unrecognised
 * fields as extension data. Nested records, such as sections inside a group and timers inside a
 * script manager, are framed as length-delimited sub-items by the outer method, which then calls
 * the inner type's method. The field numbers and wire types a Write method emits must match the
 * case labels of the Read method for the same type, or saved bytes are misread.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PlayerSave;

namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes the name as field 1 and the value as field 2; with both at their defaults the output
    /// holds only extension data, if any.
    /// </summary>
    private static void WriteQuestVarChangeData(PlayerSave.QuestVarChangeData instance, ProtoBuf.ProtoWriter dest)
	{
		// The exact-type check rejects a derived instance, because only the declared type's fields
		// are written here. A null instance throws from GetType before any bytes are written.
		if(instance.GetType() != typeof(PlayerSave.QuestVarChangeData)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.QuestVarChangeData), instance.GetType());
		string varvariableName = instance.variableName;
		// Null and empty strings are both skipped, so a reader cannot tell them apart. The field
		// keeps whatever value a new instance starts with.
		if(varvariableName != null && varvariableName != "")
		{
			// Field 1 with the length-delimited wire type gives the tag byte (1 << 3) | 2 = 0x0A,
			// followed by the UTF-8 byte length and the bytes.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(varvariableName, dest);
		}
		int varvariableValue = instance.variableValue;
		if(varvariableValue != 0)
		{
			// The tag byte for field 2 as a varint is 0x10. A negative value such as -1 is
			// sign-extended to ten varint bytes, so a small negative value costs more than a small
			// positive one.
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(varvariableValue, dest);
		}
		// Re-emits fields this type has no case for, as kept by the reader's default branch, so
		// they survive a load and save round trip.
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

    /// <summary>
    /// Fills the given instance, or a new one when null is passed, from the fields up to the end of
    /// the current message or sub-item. A field that appears twice is assigned twice, so the last
    /// occurrence wins.
    /// </summary>
    private static PlayerSave.QuestVarChangeData ReadQuestVarChangeData(PlayerSave.QuestVarChangeData instance, ProtoBuf.ProtoReader source)
	{
    	int num;
	    // ReadFieldHeader returns 0 at the end of the data or of the enclosing sub-item, which
	    // ends the loop. Valid field numbers are positive, so every real header enters the switch.
	    while ((num = source.ReadFieldHeader()) > 0)
		    switch(num)
		    {
			    case 1: {
			    	// The object is created only when the first field arrives, and it is
			    	// registered with the reader through NoteObject as it is built.
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.QuestVarChangeData(), source);
			    	}
			    	string varvariableName = source.ReadString();
			    	if(varvariableName != null)
			    	instance.variableName = varvariableName;
			    	break;
			    }
			    case 2: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.QuestVarChangeData(), source);
			    	}
			    	int varvariableValue = source.ReadInt32();
			    	instance.variableValue = varvariableValue;
			    	break;
			    }
			    // Field numbers other than 1 and 2 are stored in the instance's extension data
			    // rather than discarded. The writer's AppendExtensionData later re-emits them.
			    default: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.QuestVarChangeData(), source);
			    	}
			    	source.AppendExtensionData(instance);
			    	break;
			    }
		    }
		// A message with no fields, for example a zero-length sub-item, still yields a new object,
		// so this method never returns null.
		if (instance == null) {
			ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.QuestVarChangeData(), source);
		}
		return instance;
	}

    /// <summary>
    /// Writes title, mixtape mode and theme, and the all-lyrics-random flag as single fields, and
    /// two string lists as repeated fields 2 and 6.
    /// </summary>
    private static void WriteRapData(PlayerSave.RapData instance, ProtoBuf.ProtoWriter dest)
	{
		if(instance.GetType() != typeof(PlayerSave.RapData)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.RapData), instance.GetType());
		string vartitle = instance.title;
		if(vartitle != null && vartitle != "")
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(vartitle, dest);
		}
		// Lists are written unpacked: three lines produce three separate field-2 headers, each
		// followed by one string. A null or empty list writes nothing, so the two cases look the
		// same to a reader.
		List<string> varlines = instance.lines;
		if(varlines != null)
		{
			foreach(string varvarlinesi in varlines)
				{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(varvarlinesi, dest);
				}
		}
		string varmixtapeMode = instance.mixtapeMode;
		if(varmixtapeMode != null && varmixtapeMode != "")
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(varmixtapeMode, dest);
		}
		bool varallLyricsRandom = instance.allLyricsRandom;
		// False is the default and is omitted. True is written as the tag byte 0x20 followed by
		// the varint byte 1.
		if(varallLyricsRandom != false)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteBoolean(varallLyricsRandom, dest);
		}
		string varmixtapeTheme = instance.mixtapeTheme;
		if(varmixtapeTheme != null && varmixtapeTheme != "")
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(varmixtapeTheme, dest);
		}
		List<string> varraplibWordChoices = instance.raplibWordChoices;
		if(varraplibWordChoices != null)
		{
			foreach(string varvarraplibWordChoicesi in varraplibWordChoices)
				{
				// Each word choice gets its own header, with the tag byte (6 << 3) | 2 = 0x32.
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(varvarraplibWordChoicesi, dest);
				}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

    /// <summary>
    /// Reads the fields in any order. Each repeated list field is consumed as a run of consecutive
    /// entries with the same field number.
    /// </summary>
    private static PlayerSave.RapData ReadRapData(PlayerSave.RapData instance, ProtoBuf.ProtoReader source)
	{
    	int num;
	    while ((num = source.ReadFieldHeader()) > 0)
		    switch(num)
		    {
			    case 1: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RapData(), source);
			    	}
			    	string vartitle = source.ReadString();
			    	if(vartitle != null)
			    	instance.title = vartitle;
			    	break;
			    }
			    case 2: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RapData(), source);
			    	}
			    	List<string> varlines = instance.lines;
			    	if (varlines == null) varlines = new List<string>();
			    	// FieldNumber holds the number of the header just read. It is kept so the loop
			    	// continues only while the following headers repeat that number.
			    	int nb_varlines = source.FieldNumber;
			    	string varvarlinesi;
			    	// A do-while is used because the first element's header was already consumed
			    	// by the outer loop.
			    	do {
			    		varvarlinesi = source.ReadString();
			    		varlines.Add(varvarlinesi);
			    	} while (source.TryReadFieldHeader(nb_varlines));
			    	break;
			    }
			    case 3: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RapData(), source);
			    	}
			    	string varmixtapeMode = source.ReadString();
			    	if(varmixtapeMode != null)
			    	instance.mixtapeMode = varmixtapeMode;
			    	break;
			    }
			    case 4: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RapData(), source);
			    	}
			    	bool varallLyricsRandom = source.ReadBoolean();
			    	instance.allLyricsRandom = varallLyricsRandom;
			    	break;
			    }
			    case 5: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RapData(), source);
			    	}
			    	string varmixtapeTheme = source.ReadString();
			    	if(varmixtapeTheme != null)
			    	instance.mixtapeTheme = varmixtapeTheme;
			    	break;
			    }
			    case 6: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RapData(), source);
			    	}
			    	List<string> varraplibWordChoices = instance.raplibWordChoices;
			    	if (varraplibWordChoices == null) varraplibWordChoices = new List<string>();
			    	int nb_varraplibWordChoices = source.FieldNumber;
			    	string varvarraplibWordChoicesi;
			    	do {
			    		varvarraplibWordChoicesi = source.ReadString();
			    		varraplibWordChoices.Add(varvarraplibWordChoicesi);
			    	} while (source.TryReadFieldHeader(nb_varraplibWordChoices));
			    	break;
			    }
			    default: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RapData(), source);
			    	}
			    	source.AppendExtensionData(instance);
			    	break;
			    }
		    }
		if (instance == null) {
			ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RapData(), source);
		}
		return instance;
	}

    /// <summary>
    /// Writes the next-allowed rate time as a 64-bit varint, the last known version string, and two
    /// flags, using fields 1 to 4.
    /// </summary>
    private static void WriteRateMeData(PlayerSave.RateMeData instance, ProtoBuf.ProtoWriter dest)
	{
		if(instance.GetType() != typeof(PlayerSave.RateMeData)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.RateMeData), instance.GetType());
		long varnextCanRateMeTime = instance.nextCanRateMeTime;
		// Zero counts as the default and is omitted, so a reader finds no field 1 and leaves the
		// value a new instance starts with.
		if(varnextCanRateMeTime != (long)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			// Example: 1000 follows the tag byte 0x08 as the varint bytes 0xE8 0x07, which carry
			// the low seven bits first.
			ProtoBuf.ProtoWriter.WriteInt64(varnextCanRateMeTime, dest);
		}
		string varlastKnownVersion = instance.lastKnownVersion;
		if(varlastKnownVersion != null && varlastKnownVersion != "")
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(varlastKnownVersion, dest);
		}
		bool vardidRateMe = instance.didRateMe;
		if(vardidRateMe != false)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteBoolean(vardidRateMe, dest);
		}
		bool vardoRateMe = instance.doRateMe;
		if(vardoRateMe != false)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteBoolean(vardoRateMe, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

    private static PlayerSave.RateMeData ReadRateMeData(PlayerSave.RateMeData instance, ProtoBuf.ProtoReader source)
	{
    	int num;
	    while ((num = source.ReadFieldHeader()) > 0)
		    switch(num)
		    {
			    case 1: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RateMeData(), source);
			    	}
			    	// ReadInt64 decodes the varint written by WriteInt64, so negative values also
			    	// round-trip, using ten bytes on the wire.
			    	long varnextCanRateMeTime = source.ReadInt64();
			    	instance.nextCanRateMeTime = varnextCanRateMeTime;
			    	break;
			    }
			    case 2: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RateMeData(), source);
			    	}
			    	string varlastKnownVersion = source.ReadString();
			    	if(varlastKnownVersion != null)
			    	instance.lastKnownVersion = varlastKnownVersion;
			    	break;
			    }
			    case 3: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RateMeData(), source);
			    	}
			    	bool vardidRateMe = source.ReadBoolean();
			    	instance.didRateMe = vardidRateMe;
			    	break;
			    }
			    case 4: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RateMeData(), source);
			    	}
			    	bool vardoRateMe = source.ReadBoolean();
			    	instance.doRateMe = vardoRateMe;
			    	break;
			    }
			    default: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RateMeData(), source);
			    	}
			    	source.AppendExtensionData(instance);
			    	break;
			    }
		    }
		if (instance == null) {
			ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RateMeData(), source);
		}
		return instance;
	}

    /// <summary>
    /// Writes a hash as field 1 and the row list as repeated field 2. The rows go out unpacked,
    /// while the reader also accepts the packed form.
    /// </summary>
    private static void WriteRecentNonPromoCSV(PlayerSave.RecentNonPromoCSV instance, ProtoBuf.ProtoWriter dest)
	{
		if(instance.GetType() != typeof(PlayerSave.RecentNonPromoCSV)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.RecentNonPromoCSV), instance.GetType());
		int varcsvHash = instance.csvHash;
		if(varcsvHash != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(varcsvHash, dest);
		}
		List<int> varrows = instance.rows;
		if(varrows != null)
		{
			// Rows [3, 5] produce the bytes 0x10 0x03 0x10 0x05: a separate header before each
			// value.
			foreach(int varvarrowsi in varrows)
				{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(varvarrowsi, dest);
				}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

    /// <summary>
    /// Accepts field 2 in either the unpacked or the packed encoding, choosing by the wire type of
    /// the header just read.
    /// </summary>
    private static PlayerSave.RecentNonPromoCSV ReadRecentNonPromoCSV(PlayerSave.RecentNonPromoCSV instance, ProtoBuf.ProtoReader source)
	{
    	int num;
	    while ((num = source.ReadFieldHeader()) > 0)
		    switch(num)
		    {
			    case 1: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RecentNonPromoCSV(), source);
			    	}
			    	int varcsvHash = source.ReadInt32();
			    	instance.csvHash = varcsvHash;
			    	break;
			    }
			    case 2: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RecentNonPromoCSV(), source);
			    	}
			    	List<int> varrows = instance.rows;
			    	if (varrows == null) varrows = new List<int>();
			    	// A length-delimited field 2 means the rows were packed: one header, one
			    	// length, then varints back to back. For example, 0x12 0x02 0x03 0x05 yields
			    	// rows 3 and 5.
			    	if (source.WireType == ProtoBuf.WireType.String)
			    	{
			    		// StartSubItem reads the packed length and bounds the reader to it, so
			    		// HasSubValue turns false after the last varint. EndSubItem then returns
			    		// the reader to the outer message.
			    		SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
			    		while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
			    		varrows.Add(source.ReadInt32());
			    		ProtoBuf.ProtoReader.EndSubItem(token, source);
			    	}
			    	else
			    	{
			    		// Otherwise each row carries its own varint header and is read as a run of
			    		// consecutive field-2 entries, as in the string lists.
			    		int nb_varrows = source.FieldNumber;
			    		int varvarrowsi;
			    		do {
			    			varvarrowsi = source.ReadInt32();
			    			varrows.Add(varvarrowsi);
			    		} while (source.TryReadFieldHeader(nb_varrows));
			    	}
			    	break;
			    }
			    default: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RecentNonPromoCSV(), source);
			    	}
			    	source.AppendExtensionData(instance);
			    	break;
			    }
		    }
		if (instance == null) {
			ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.RecentNonPromoCSV(), source);
		}
		return instance;
	}

    /// <summary>
    /// Writes the group name as field 1 and each section as a nested field-2 message whose body
    /// comes from WriteSaveSection.
    /// </summary>
    private static void WriteSaveGroup(PlayerSave.SaveGroup instance, ProtoBuf.ProtoWriter dest)
	{
		if(instance.GetType() != typeof(PlayerSave.SaveGroup)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.SaveGroup), instance.GetType());
		string vargroupName = instance.groupName;
		if(vargroupName != null && vargroupName != "")
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(vargroupName, dest);
		}
		List<PlayerSave.SaveSection> varsections = instance.sections;
		if(varsections != null)
		{
			foreach(PlayerSave.SaveSection varvarsectionsi in varsections)
				{
				// The header comes first, then StartSubItem reserves room for the length prefix,
				// WriteSaveSection writes the body, and EndSubItem fills in the length once the
				// size is known. Without this pairing, the section bytes would have no length
				// prefix a reader could use to frame them.
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				SubItemToken sub = ProtoBuf.ProtoWriter.StartSubItem(varvarsectionsi, dest);
				WriteSaveSection(varvarsectionsi, dest);
				ProtoBuf.ProtoWriter.EndSubItem(sub, dest);
				}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

    /// <summary>
    /// Reads the group name and a list of nested sections, each built by ReadSaveSection inside its
    /// own length-delimited region.
    /// </summary>
    private static PlayerSave.SaveGroup ReadSaveGroup(PlayerSave.SaveGroup instance, ProtoBuf.ProtoReader source)
	{
    	int num;
	    while ((num = source.ReadFieldHeader()) > 0)
		    switch(num)
		    {
			    case 1: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.SaveGroup(), source);
			    	}
			    	string vargroupName = source.ReadString();
			    	if(vargroupName != null)
			    	instance.groupName = vargroupName;
			    	break;
			    }
			    case 2: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.SaveGroup(), source);
			    	}
			    	List<PlayerSave.SaveSection> varsections = instance.sections;
			    	if (varsections == null) varsections = new List<PlayerSave.SaveSection>();
			    	int nb_varsections = source.FieldNumber;
			    	do {
			    		PlayerSave.SaveSection varvarsectionsi = default(PlayerSave.SaveSection);
			    		{
			    		// StartSubItem reads the length prefix and limits the reader to it.
			    		// ReadSaveSection's loop therefore stops at the end of this section
			    		// instead of consuming the group's later fields.
			    		SubItemToken sub = ProtoBuf.ProtoReader.StartSubItem(source);
			    		// Passing null makes ReadSaveSection build a fresh section for every
			    		// entry, so no two entries share an object.
			    		varvarsectionsi = (PlayerSave.SaveSection)ReadSaveSection(null, source);
			    		ProtoBuf.ProtoReader.EndSubItem(sub, source);
			    		}
			    		varsections.Add(varvarsectionsi);
			    	} while (source.TryReadFieldHeader(nb_varsections));
			    	break;
			    }
			    default: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.SaveGroup(), source);
			    	}
			    	source.AppendExtensionData(instance);
			    	break;
			    }
		    }
		if (instance == null) {
			ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.SaveGroup(), source);
		}
		return instance;
	}

    /// <summary>
    /// Writes a section's type id as field 1 and its component bytes as field 2. The bytes are
    /// copied as they are, without being interpreted here.
    /// </summary>
    private static void WriteSaveSection(PlayerSave.SaveSection instance, ProtoBuf.ProtoWriter dest)
	{
		if(instance.GetType() != typeof(PlayerSave.SaveSection)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.SaveSection), instance.GetType());
		int vartypeId = instance.typeId;
		if(vartypeId != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(vartypeId, dest);
		}
		byte[] varcomponentData = instance.componentData;
		// Unlike the strings, an empty array is still written, as the tag 0x12 and length 0,
		// because only null is skipped.
		if(varcomponentData != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteBytes(varcomponentData, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

    /// <summary>
    /// Reads a section's type id and component bytes. It is called by ReadSaveGroup inside a
    /// sub-item, so its loop ends at that section's boundary.
    /// </summary>
    private static PlayerSave.SaveSection ReadSaveSection(PlayerSave.SaveSection instance, ProtoBuf.ProtoReader source)
	{
    	int num;
	    while ((num = source.ReadFieldHeader()) > 0)
		    switch(num)
		    {
			    case 1: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.SaveSection(), source);
			    	}
			    	int vartypeId = source.ReadInt32();
			    	instance.typeId = vartypeId;
			    	break;
			    }
			    case 2: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.SaveSection(), source);
			    	}
			    	// AppendBytes joins newly read bytes onto any array already present. If field
			    	// 2 occurs twice, 3 bytes then 2 bytes give one 5-byte array; for a new
			    	// instance it starts from no array.
			    	byte[] varcomponentData = ProtoBuf.ProtoReader.AppendBytes(instance.componentData, source);
			    	if(varcomponentData != null)
			    	instance.componentData = varcomponentData;
			    	break;
			    }
			    default: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.SaveSection(), source);
			    	}
			    	source.AppendExtensionData(instance);
			    	break;
			    }
		    }
		if (instance == null) {
			ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.SaveSection(), source);
		}
		return instance;
	}

    /// <summary>
    /// Writes each timer as a nested field-1 message and the priority as a field-2 varint.
    /// </summary>
    private static void WriteScriptManagerData(PlayerSave.ScriptManagerData instance, ProtoBuf.ProtoWriter dest)
	{
		if(instance.GetType() != typeof(PlayerSave.ScriptManagerData)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.ScriptManagerData), instance.GetType());
		List<PlayerSave.ScriptTimerInfo> vartimers = instance.timers;
		if(vartimers != null)
		{
			foreach(PlayerSave.ScriptTimerInfo varvartimersi in vartimers)
				{
				// Each timer is its own length-delimited field-1 entry, framed by StartSubItem and
				// EndSubItem around WriteScriptTimerInfo, in the same way as sections in a group.
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				SubItemToken sub = ProtoBuf.ProtoWriter.StartSubItem(varvartimersi, dest);
				WriteScriptTimerInfo(varvartimersi, dest);
				ProtoBuf.ProtoWriter.EndSubItem(sub, dest);
				}
		}
		int varpriority = instance.priority;
		if(varpriority != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(varpriority, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

    /// <summary>
    /// Reads a run of nested timers for field 1 and the priority for field 2. Unknown fields go to
    /// extension data.
    /// </summary>
    private static PlayerSave.ScriptManagerData ReadScriptManagerData(PlayerSave.ScriptManagerData instance, ProtoBuf.ProtoReader source)
	{
    	int num;
	    while ((num = source.ReadFieldHeader()) > 0)
		    switch(num)
		    {
			    case 1: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.ScriptManagerData(), source);
			    	}
			    	List<PlayerSave.ScriptTimerInfo> vartimers = instance.timers;
			    	if (vartimers == null) vartimers = new List<PlayerSave.ScriptTimerInfo>();
			    	// Records field 1 so that consecutive timer entries are read in one loop, and
			    	// any other header returns control to the outer switch.
			    	int nb_vartimers = source.FieldNumber;
			    	do {
			    		PlayerSave.ScriptTimerInfo varvartimersi = default(PlayerSave.ScriptTimerInfo);
			    		{
			    		// Bounds the reader to this timer's length so ReadScriptTimerInfo stops at
			    		// its end; passing null gives each timer a new object.
			    		SubItemToken sub = ProtoBuf.ProtoReader.StartSubItem(source);
			    		varvartimersi = (PlayerSave.ScriptTimerInfo)ReadScriptTimerInfo(null, source);
			    		ProtoBuf.ProtoReader.EndSubItem(sub, source);
			    		}
			    		vartimers.Add(varvartimersi);
			    	} while (source.TryReadFieldHeader(nb_vartimers));
			    	break;
			    }
			    case 2: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.ScriptManagerData(), source);
			    	}
			    	int varpriority = source.ReadInt32();
			    	instance.priority = varpriority;
			    	break;
			    }
			    default: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.ScriptManagerData(), source);
			    	}
			    	source.AppendExtensionData(instance);
			    	break;
			    }
		    }
		if (instance == null) {
			ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.ScriptManagerData(), source);
		}
		return instance;
	}

    /// <summary>
    /// Writes the timer id as a string in field 1 and the finish time as an unsigned varint in
    /// field 2. Both are skipped at their defaults.
    /// </summary>
    private static void WriteScriptTimerInfo(PlayerSave.ScriptTimerInfo instance, ProtoBuf.ProtoWriter dest)
	{
		if(instance.GetType() != typeof(PlayerSave.ScriptTimerInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.ScriptTimerInfo), instance.GetType());
		string vartimerId = instance.timerId;
		if(vartimerId != null && vartimerId != "")
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(vartimerId, dest);
		}
		uint varfinishTime = instance.finishTime;
		if(varfinishTime != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			// The value is encoded unsigned, so 3000000000 takes five varint bytes instead of
			// being treated as negative.
			ProtoBuf.ProtoWriter.WriteUInt32(varfinishTime, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

    private static PlayerSave.ScriptTimerInfo ReadScriptTimerInfo(PlayerSave.ScriptTimerInfo instance, ProtoBuf.ProtoReader source)
	{
    	int num;
	    while ((num = source.ReadFieldHeader()) > 0)
		    switch(num)
		    {
			    case 1: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.ScriptTimerInfo(), source);
			    	}
			    	string vartimerId = source.ReadString();
			    	if(vartimerId != null)
			    	instance.timerId = vartimerId;
			    	break;
			    }
			    case 2: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.ScriptTimerInfo(), source);
			    	}
			    	// ReadUInt32 is the counterpart of WriteUInt32, so the full unsigned range
			    	// reads back unchanged.
			    	uint varfinishTime = source.ReadUInt32();
			    	instance.finishTime = varfinishTime;
			    	break;
			    }
			    default: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.ScriptTimerInfo(), source);
			    	}
			    	source.AppendExtensionData(instance);
			    	break;
			    }
		    }
		if (instance == null) {
			ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.ScriptTimerInfo(), source);
		}
		return instance;
	}

    /// <summary>
    /// The zenmetorID is field 1 and the customization keys are repeated field 2, one entry per
    /// key.
    /// </summary>
    private static void WriteSentGifts(PlayerSave.SentGifts instance, ProtoBuf.ProtoWriter dest)
	{
		if(instance.GetType() != typeof(PlayerSave.SentGifts)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.SentGifts), instance.GetType());
		string vargluID = instance.zenmetorID;
		// Null and empty are both omitted, so after a read the field keeps the value a new
		// instance starts with.
		if(vargluID != null && vargluID != "")
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(vargluID, dest);
		}
		List<string> varcustomizationKeys = instance.customizationKeys;
		if(varcustomizationKeys != null)
		{
			foreach(string varvarcustomizationKeysi in varcustomizationKeys)
				{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(varvarcustomizationKeysi, dest);
				}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

    /// <summary>
    /// Reads the id from field 1 and collects consecutive field-2 entries as customization keys.
    /// Any other field goes to extension data.
    /// </summary>
    private static PlayerSave.SentGifts ReadSentGifts(PlayerSave.SentGifts instance, ProtoBuf.ProtoReader source)
	{
    	int num;
	    while ((num = source.ReadFieldHeader()) > 0)
		    switch(num)
		    {
			    case 1: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.SentGifts(), source);
			    	}
			    	string vargluID = source.ReadString();
			    	if(vargluID != null)
			    	instance.zenmetorID = vargluID;
			    	break;
			    }
			    case 2: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.SentGifts(), source);
			    	}
			    	List<string> varcustomizationKeys = instance.customizationKeys;
			    	if (varcustomizationKeys == null) varcustomizationKeys = new List<string>();
			    	// Keeps the current field number so the loop below reads consecutive key
			    	// entries, and stops at the first header with a different number.
			    	int nb_varcustomizationKeys = source.FieldNumber;
			    	string varvarcustomizationKeysi;
			    	do {
			    		varvarcustomizationKeysi = source.ReadString();
			    		varcustomizationKeys.Add(varvarcustomizationKeysi);
			    	} while (source.TryReadFieldHeader(nb_varcustomizationKeys));
			    	break;
			    }
			    default: {
			    	if (instance == null) {
			    		ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.SentGifts(), source);
			    	}
			    	source.AppendExtensionData(instance);
			    	break;
			    }
		    }
		if (instance == null) {
			ProtoBuf.ProtoReader.NoteObject(instance = new PlayerSave.SentGifts(), source);
		}
		return instance;
	}

    /// <summary>
    /// Writes album id, creation time as a 64-bit varint, two ranks, an acknowledged flag and a
    /// song count as fields 1 to 6, each omitted at its default.
    /// </summary>
    private static void WriteSongFinishedBracketChangeMessageSaveData(PlayerSave.SongFinishedBracketChangeMessageSaveData instance, ProtoBuf.ProtoWriter dest)
	{
		if(instance.GetType() != typeof(PlayerSave.SongFinishedBracketChangeMessageSaveData)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.SongFinishedBracketChangeMessageSaveData), instance.GetType());
		string varalbumID = instance.albumID;
		if(varalbumID != null && varalbumID != "")
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(varalbumID, dest);
		}
		long vardateCreated = instance.dateCreated;
		// A zero creation time is treated as the default and leaves field 2 out of the bytes
		// entirely.
		if(vardateCreated != (long)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(vardateCreated, dest);
		}
		int varfinalBracketRank = instance.finalBracketRank;
		if(varfinalBracketRank != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(varfinalBracketRank, dest);
		}
		int varfinalGlobalRank = instance.finalGlobalRank;
		if(varfinalGlobalRank != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(varfinalGlobalRank, dest);
		}
		bool varacknowledged = instance.acknowledged;
		// Only true is written, as the tag byte 0x28 and the value 1. False leaves field 5 absent.
		if(varacknowledged != false)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteBoolean(varacknowledged, dest);
		}
		int varbracketSongCount = instance.bracketSongCount;
		if(varbracketSongCount != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(varbracketSongCount, dest);
		}
		// Placed last, after the known fields, like every writer here, so stored unknown fields
		// follow fields 1 to 6 in the output.
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	
}
