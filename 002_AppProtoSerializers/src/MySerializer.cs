/*
 * Writes and reads several request and response messages in the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader, as static helpers inside a TypeModel subclass. Each
 * Write method first rejects any subclass instance, then emits fields in field-number order. It
 * skips null references, empty strings, zeros and the default enum members, and finishes by
 * appending any extension data held on the object. Each Read method loops over field headers and
 * creates the target object on its first field, or at the end if there were no fields, so it never
 * returns null. It merges nested messages into existing values and keeps unknown fields as
 * extension data. Nested messages are wrapped in StartSubItem/EndSubItem pairs around calls to the
 * PayloadSecurity, Error, ZenmetorIdClothing and Feed helpers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using AppProtos;
namespace AppProtoSerializers;

public sealed partial class MySerializer
    : TypeModel
{
	/// <summary>
	/// Emits up to three fields: security (1), error (2) and one length-delimited entry per
	/// clothing item (3), followed by any extension data.
	/// </summary>
	static void WriteFindClothingInfoResponse(FindClothingInfoResponse obj, ProtoWriter writer)
	{
	    // Only the exact type is accepted, because a derived instance would otherwise be written
	    // with just these fields and lose its own. ThrowUnexpectedSubtype raises instead.
	    if (obj.GetType() != typeof(FindClothingInfoResponse))
        {
            ThrowUnexpectedSubtype(typeof(FindClothingInfoResponse), obj.GetType());
        }
		PayloadSecurity security = obj.payloadSecurity;
		if (security != null)
		{
			// WireType.String here means length-delimited. StartSubItem reserves room for the
			// length, and EndSubItem fills it in once WritePayloadSecurity has written the body,
			// so each token must be closed exactly once, in order.
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
			WritePayloadSecurity(security, writer);
			ProtoWriter.EndSubItem(securityToken, writer);
		}
		Error error = obj.error;
		if (error != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken errorToken = ProtoWriter.StartSubItem(error, writer);
			WriteError(error, writer);
			ProtoWriter.EndSubItem(errorToken, writer);
		}
		List<ZenmetorIdClothing> clothings = obj.zenmetorIdClothings;
		if (clothings != null)
		{
			// Every element gets its own field-3 header and sub-item, which is the unpacked
			// encoding for a repeated message field. An empty list writes nothing, and so does a
			// null one.
			List<ZenmetorIdClothing>.Enumerator enumerator = clothings.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ZenmetorIdClothing clothing = enumerator.Current;
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken clothingToken = ProtoWriter.StartSubItem(clothing, writer);
				WriteZenmetorIdClothing(clothing, writer);
				ProtoWriter.EndSubItem(clothingToken, writer);
			}
		}
		// Extension data stored when this object was read is written back here, so fields this
		// code does not know survive a read and write round trip.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads into obj if a caller passes one; otherwise it builds a fresh instance. Fields present
	/// on the wire overwrite or merge into that instance.
	/// </summary>
	static FindClothingInfoResponse ReadFindClothingInfoResponse(FindClothingInfoResponse obj, ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the loop.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
					// The instance is created lazily on the first field and registered with the
					// reader through NoteObject. The same guard repeats in every case and again
					// after the loop.
					if (obj == null)
						ProtoReader.NoteObject(obj = new FindClothingInfoResponse(), reader);
					// The current payloadSecurity is passed in so that a second occurrence of
					// field 1 merges into the first rather than replacing it. The result is
					// assigned only when it is non-null.
					Func<PayloadSecurity, PayloadSecurity> readSecurity = existing => { SubItemToken token = ProtoReader.StartSubItem(reader); PayloadSecurity result = ReadPayloadSecurity(existing, reader); ProtoReader.EndSubItem(token, reader); return result; };
					PayloadSecurity security = readSecurity(obj.payloadSecurity);
					if (security != null) obj.payloadSecurity = security;
					continue;
				case 2:
					if (obj == null)
						ProtoReader.NoteObject(obj = new FindClothingInfoResponse(), reader);
					// Error follows the same merge-then-assign pattern as field 1, inside its own
					// StartSubItem/EndSubItem pair.
					Func<Error, Error> readError = existing => { SubItemToken token = ProtoReader.StartSubItem(reader); Error result = ReadError(existing, reader); ProtoReader.EndSubItem(token, reader); return result; };
					Error error = readError(obj.error);
					if (error != null) obj.error = error;
					continue;
				case 3:
					if (obj == null)
						ProtoReader.NoteObject(obj = new FindClothingInfoResponse(), reader);
					List<ZenmetorIdClothing> clothings = obj.zenmetorIdClothings ?? new List<ZenmetorIdClothing>();
					Func<List<ZenmetorIdClothing>, ZenmetorIdClothing> readClothing = list => { SubItemToken token = ProtoReader.StartSubItem(reader); ZenmetorIdClothing result = ReadZenmetorIdClothing(null, reader); ProtoReader.EndSubItem(token, reader); return result; };
					// The reader's current field number is remembered, and TryReadFieldHeader
					// consumes the next header only if it matches. For example, with fields
					// 3,3,3,2 on the wire, this loop reads three items and leaves field 2 for the
					// outer loop.
					int fieldNumber = reader.FieldNumber; do clothings.Add(readClothing(null)); while (reader.TryReadFieldHeader(fieldNumber));
					continue;
			}
			// Any field number not handled above lands here and is stored as extension data on the
			// object, which the matching Write method appends later.
			if (obj == null)
				ProtoReader.NoteObject(obj = new FindClothingInfoResponse(), reader);
			reader.AppendExtensionData(obj);
		}
		// With empty input the loop never runs, so a default instance is created here and the
		// caller always gets an object back.
		if (obj == null) ProtoReader.NoteObject(obj = new FindClothingInfoResponse(), reader);
		return obj;
    }
	/// <summary>
	/// Writes security as field 1 and each id as a separate field-2 string, followed by any
	/// extension data.
	/// </summary>
	static void WriteFindCurrentClothingRequest(FindCurrentClothingRequest obj, ProtoWriter writer)
	{
	    if (obj.GetType() != typeof(FindCurrentClothingRequest))
        {
            ThrowUnexpectedSubtype(typeof(FindCurrentClothingRequest), obj.GetType());
        }
		PayloadSecurity security = obj.payloadSecurity;
		if (security != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
			WritePayloadSecurity(security, writer);
			ProtoWriter.EndSubItem(securityToken, writer);
		}
		List<string> ids = obj.zenmetorIds;
		if (ids != null)
		{
			// Each string is written unpacked, with its own field-2 header, in list order. A null
			// or empty list writes nothing for field 2.
			List<string>.Enumerator enumerator = ids.GetEnumerator();
			while (enumerator.MoveNext())
			{
				string id = enumerator.Current;
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				ProtoWriter.WriteString(id, writer);
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads the counterpart of WriteFindCurrentClothingRequest, merging security and reading
	/// repeated ids, then keeps unknown fields as extension data.
	/// </summary>
	static FindCurrentClothingRequest ReadFindCurrentClothingRequest(FindCurrentClothingRequest obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
					if (obj == null)
						ProtoReader.NoteObject(obj = new FindCurrentClothingRequest(), reader);
					Func<PayloadSecurity, PayloadSecurity> readSecurity = existing => { SubItemToken token = ProtoReader.StartSubItem(reader); PayloadSecurity result = ReadPayloadSecurity(existing, reader); ProtoReader.EndSubItem(token, reader); return result; };
					PayloadSecurity security = readSecurity(obj.payloadSecurity);
					if (security != null) obj.payloadSecurity = security;
					continue;
				case 2:
					if (obj == null)
						ProtoReader.NoteObject(obj = new FindCurrentClothingRequest(), reader);
					List<string> ids = obj.zenmetorIds ?? new List<string>();
					// Consecutive field-2 entries are read in one pass. TryReadFieldHeader stops
					// at the first header with a different number, and that header is then handled
					// by the outer loop.
					int fieldNumber = reader.FieldNumber; do ids.Add(reader.ReadString()); while (reader.TryReadFieldHeader(fieldNumber));
					continue;
			}
			if (obj == null)
				ProtoReader.NoteObject(obj = new FindCurrentClothingRequest(), reader);
			reader.AppendExtensionData(obj);
		}
		if (obj == null) ProtoReader.NoteObject(obj = new FindCurrentClothingRequest(), reader);
		return obj;
    }
	/// <summary>
	/// Has the same three-field layout as the clothing-info response: security (1), error (2) and
	/// repeated clothing items (3).
	/// </summary>
	static void WriteFindCurrentClothingResponse(FindCurrentClothingResponse obj, ProtoWriter writer)
	{
	    if (obj.GetType() != typeof(FindCurrentClothingResponse))
        {
            ThrowUnexpectedSubtype(typeof(FindCurrentClothingResponse), obj.GetType());
        }
		PayloadSecurity security = obj.payloadSecurity;
		if (security != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
			WritePayloadSecurity(security, writer);
			ProtoWriter.EndSubItem(securityToken, writer);
		}
		Error error = obj.error;
		if (error != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken errorToken = ProtoWriter.StartSubItem(error, writer);
			WriteError(error, writer);
			ProtoWriter.EndSubItem(errorToken, writer);
		}
		List<ZenmetorIdClothing> clothings = obj.zenmetorIdClothings;
		if (clothings != null)
		{
			List<ZenmetorIdClothing>.Enumerator enumerator = clothings.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ZenmetorIdClothing clothing = enumerator.Current;
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken clothingToken = ProtoWriter.StartSubItem(clothing, writer);
				WriteZenmetorIdClothing(clothing, writer);
				ProtoWriter.EndSubItem(clothingToken, writer);
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Mirrors ReadFindClothingInfoResponse field for field, with field 3 read as a run of
	/// ZenmetorIdClothing sub-items.
	/// </summary>
	static FindCurrentClothingResponse ReadFindCurrentClothingResponse(FindCurrentClothingResponse obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
					if (obj == null)
						ProtoReader.NoteObject(obj = new FindCurrentClothingResponse(), reader);
					Func<PayloadSecurity, PayloadSecurity> readSecurity = existing => { SubItemToken token = ProtoReader.StartSubItem(reader); PayloadSecurity result = ReadPayloadSecurity(existing, reader); ProtoReader.EndSubItem(token, reader); return result; };
					PayloadSecurity security = readSecurity(obj.payloadSecurity);
					if (security != null) obj.payloadSecurity = security;
					continue;
				case 2:
					if (obj == null)
						ProtoReader.NoteObject(obj = new FindCurrentClothingResponse(), reader);
					Func<Error, Error> readError = existing => { SubItemToken token = ProtoReader.StartSubItem(reader); Error result = ReadError(existing, reader); ProtoReader.EndSubItem(token, reader); return result; };
					Error error = readError(obj.error);
					if (error != null) obj.error = error;
					continue;
				case 3:
					if (obj == null)
						ProtoReader.NoteObject(obj = new FindCurrentClothingResponse(), reader);
					List<ZenmetorIdClothing> clothings = obj.zenmetorIdClothings ?? new List<ZenmetorIdClothing>();
					Func<List<ZenmetorIdClothing>, ZenmetorIdClothing> readClothing = list => { SubItemToken token = ProtoReader.StartSubItem(reader); ZenmetorIdClothing result = ReadZenmetorIdClothing(null, reader); ProtoReader.EndSubItem(token, reader); return result; };
					int fieldNumber = reader.FieldNumber; do clothings.Add(readClothing(null)); while (reader.TryReadFieldHeader(fieldNumber));
					continue;
			}
			if (obj == null)
				ProtoReader.NoteObject(obj = new FindCurrentClothingResponse(), reader);
			reader.AppendExtensionData(obj);
		}
		if (obj == null) ProtoReader.NoteObject(obj = new FindCurrentClothingResponse(), reader);
		return obj;
    }
    /// <summary>
    /// Writes security (1), zenmetorId (2), id (3) and pageSize (4). Scalar fields holding their
    /// default value are left out.
    /// </summary>
    static void WriteFindFeedPageRequest(FindFeedPageRequest obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(FindFeedPageRequest))
        {
            ThrowUnexpectedSubtype(typeof(FindFeedPageRequest), obj.GetType());
        }
        PayloadSecurity security = obj.payloadSecurity;
        if (security != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
            WritePayloadSecurity(security, writer);
            ProtoWriter.EndSubItem(securityToken, writer);
        }

        string userId = obj.zenmetorId;
        // Both null and empty strings are skipped, so after a round trip a reader cannot tell them
        // apart; either way the field is absent.
        if (userId != null && userId != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(userId, writer);
        }
        string id = obj.id;
        if (id != null && id != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(id, writer);
        }
        int pageSize = obj.pageSize;
        // A pageSize of 0 is not written. On read, the missing field leaves whatever value the new
        // object already had.
        if (pageSize != 0)
        {
            // Int32 is varint-encoded. A negative value takes ten bytes on the wire, while small
            // positive sizes take one.
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(pageSize, writer);
        }

        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the four FindFeedPageRequest fields. Strings are assigned only when non-null, and
    /// pageSize is assigned directly.
    /// </summary>
    static FindFeedPageRequest ReadFindFeedPageRequest(FindFeedPageRequest obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new FindFeedPageRequest(), reader);
                    Func<PayloadSecurity, PayloadSecurity> readSecurity = existing => { SubItemToken token = ProtoReader.StartSubItem(reader); PayloadSecurity result = ReadPayloadSecurity(existing, reader); ProtoReader.EndSubItem(token, reader); return result; };
                    PayloadSecurity security = readSecurity(obj.payloadSecurity);
                    if (security != null) obj.payloadSecurity = security;
                    continue;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new FindFeedPageRequest(), reader);
                    string userId = reader.ReadString();
                    // A null read result leaves the earlier value in place; otherwise the last
                    // occurrence of field 2 wins.
                    if (userId != null) obj.zenmetorId = userId;
                    continue;
                case 3:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new FindFeedPageRequest(), reader);
                    string id = reader.ReadString();
                    if (id != null) obj.id = id;
                    continue;
                case 4:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new FindFeedPageRequest(), reader);
                    int pageSize = reader.ReadInt32();
                    // The value is assigned unconditionally, so if field 4 appears more than once,
                    // the last value read is kept.
                    obj.pageSize = pageSize;
                    continue;
            }
            if (obj == null)
                ProtoReader.NoteObject(obj = new FindFeedPageRequest(), reader);
            reader.AppendExtensionData(obj);
        }
        if (obj == null) ProtoReader.NoteObject(obj = new FindFeedPageRequest(), reader);
        return obj;
	}

	/// <summary>
	/// Writes security (1), error (2), each feed as a field-3 sub-item and pageNo (4), followed by
	/// any extension data.
	/// </summary>
	static void WriteFindFeedPageResponse(FindFeedPageResponse obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(FindFeedPageResponse))
        {
            ThrowUnexpectedSubtype(typeof(FindFeedPageResponse), obj.GetType());
        }
        PayloadSecurity security = obj.payloadSecurity;
        if (security != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
            WritePayloadSecurity(security, writer);
            ProtoWriter.EndSubItem(securityToken, writer);
        }
        Error error = obj.error;
        if (error != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken errorToken = ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoWriter.EndSubItem(errorToken, writer);
        }
        List<Feed> feeds = obj.feeds;
        if (feeds != null)
        {
            // Each Feed is framed on its own with a length prefix through the token pair, so
            // WriteFeed only writes the feed's body.
            List<Feed>.Enumerator enumerator = feeds.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Feed feed = enumerator.Current;
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken feedToken = ProtoWriter.StartSubItem(feed, writer);
                WriteFeed(feed, writer);
                ProtoWriter.EndSubItem(feedToken, writer);
            }
        }
        // A pageNo of 0 is omitted, as with the other int fields in this class.
        int pageNo = obj.pageNo;
        if (pageNo != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(pageNo, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
	
	/// <summary>
	/// Reads the FindFeedPageResponse fields. Feeds are read as repeated sub-items, and pageNo
	/// takes the last value seen.
	/// </summary>
	static FindFeedPageResponse ReadFindFeedPageResponse(FindFeedPageResponse obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new FindFeedPageResponse(), reader);
                    Func<PayloadSecurity, PayloadSecurity> readSecurity = existing => { SubItemToken token = ProtoReader.StartSubItem(reader); PayloadSecurity result = ReadPayloadSecurity(existing, reader); ProtoReader.EndSubItem(token, reader); return result; };
                    PayloadSecurity security = readSecurity(obj.payloadSecurity);
                    if (security != null) obj.payloadSecurity = security;
                    continue;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new FindFeedPageResponse(), reader);
                    Func<Error, Error> readError = existing => { SubItemToken token = ProtoReader.StartSubItem(reader); Error result = ReadError(existing, reader); ProtoReader.EndSubItem(token, reader); return result; };
                    Error error = readError(obj.error);
                    if (error != null) obj.error = error;
                    continue;
                case 3:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new FindFeedPageResponse(), reader);
                    List<Feed> feeds = obj.feeds ?? new List<Feed>();
                    Func<List<Feed>, Feed> readFeed = list => { SubItemToken token = ProtoReader.StartSubItem(reader); Feed result = ReadFeed(null, reader); ProtoReader.EndSubItem(token, reader); return result; };
                    // Consecutive field-3 entries are read in one pass. Each iteration opens and
                    // closes its own sub-item before TryReadFieldHeader checks for another field
                    // 3.
                    int fieldNumber = reader.FieldNumber; do feeds.Add(readFeed(null)); while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                case 4:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new FindFeedPageResponse(), reader);
                    int pageNo = reader.ReadInt32();
                    obj.pageNo = pageNo;
                    continue;
            }
            if (obj == null)
                ProtoReader.NoteObject(obj = new FindFeedPageResponse(), reader);
            reader.AppendExtensionData(obj);
        }
        if (obj == null) ProtoReader.NoteObject(obj = new FindFeedPageResponse(), reader);
        return obj;
    }

	/// <summary>
	/// Writes the paging and filter fields of a feeds query. In this message, pageNo is field 3 and
	/// pageSize is field 4, while FindFeedPageRequest uses field 4 for pageSize and has no pageNo.
	/// </summary>
	static void WriteFindFeedsRequest(FindFeedsRequest obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(FindFeedsRequest))
        {
            ThrowUnexpectedSubtype(typeof(FindFeedsRequest), obj.GetType());
        }
        PayloadSecurity security = obj.payloadSecurity;
        if (security != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
            WritePayloadSecurity(security, writer);
            ProtoWriter.EndSubItem(securityToken, writer);
        }

        string userId = obj.zenmetorId;
        if (userId != null && userId != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(userId, writer);
        }
        int pageNo = obj.pageNo;
        if (pageNo != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(pageNo, writer);
        }

        int pageSize = obj.pageSize;
        if (pageSize != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(pageSize, writer);
        }

        FindFeedsRequest.RequestFeedType feedType = obj.requestFeedType;
        // LATEST is treated as the default for field 5 and is never written. A reader that finds
        // no field 5 keeps the object's initial value.
        if (feedType != FindFeedsRequest.RequestFeedType.LATEST)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            FindFeedsRequest.RequestFeedType feedValue = feedType;
            // Enum members map to explicit wire numbers rather than their CLR values. HOT_BEATS is
            // written as 2, and a value outside the listed members reaches ThrowEnumException
            // instead of being written.
            if (feedValue == FindFeedsRequest.RequestFeedType.LATEST) { ProtoWriter.WriteInt32(1, writer); }
            else if (feedValue == FindFeedsRequest.RequestFeedType.HOT_BEATS) { ProtoWriter.WriteInt32(2, writer); }
            else ProtoWriter.ThrowEnumException(writer, feedValue);
        }

        FindFeedsRequest.HotBeatsFilterType beatsType = obj.hotBeatsFilterType;
        // ALL_TIME is the omitted default for field 6. For example, WEEKLY produces a field-6
        // varint header followed by the value 3.
        if (beatsType != FindFeedsRequest.HotBeatsFilterType.ALL_TIME)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            var beatsValue = beatsType;
            // DAILY through YEARLY map to wire values 2 through 5 in the order listed. An
            // undefined enum value throws through ThrowEnumException.
            if (beatsValue == FindFeedsRequest.HotBeatsFilterType.ALL_TIME) { ProtoWriter.WriteInt32(1, writer); }
            else if (beatsValue == FindFeedsRequest.HotBeatsFilterType.DAILY) { ProtoWriter.WriteInt32(2, writer); }
            else if (beatsValue == FindFeedsRequest.HotBeatsFilterType.WEEKLY) { ProtoWriter.WriteInt32(3, writer); }
            else if (beatsValue == FindFeedsRequest.HotBeatsFilterType.MONTHLY) { ProtoWriter.WriteInt32(4, writer); }
            else if (beatsValue == FindFeedsRequest.HotBeatsFilterType.YEARLY) { ProtoWriter.WriteInt32(5, writer); }
            else ProtoWriter.ThrowEnumException(writer, beatsValue);
        }

        long upTime = obj.upperTime;
        // An upperTime of 0 is not written. Any other value, including a negative one, is written
        // as an Int64 varint in field 7.
        if (upTime != 0L)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt64(upTime, writer);
        }

        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
