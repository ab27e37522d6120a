/*
 * Reads and writes player save records (brands, completed projects, contacts, crib items and crib
 * locations) in the protocol buffers wire format, using protobuf-net's ProtoWriter and ProtoReader
 * inside a TypeModel. Each Write method emits only the members that differ from their defaults, in
 * ascending field-number order. Each Read method loops over field headers in whatever order they
 * arrive and fills a target instance. Nested records are framed with StartSubItem and EndSubItem
 * on both sides, with a parent calling its child's Write or Read between the two, so those pairs
 * must stay matched for the length prefixes to line up. Read methods take either an existing
 * instance to merge into or null, create and register an instance with NoteObject when needed, and
 * pass unrecognised fields to the extension-data calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using PlayerSave;
using ProtoBuf;
using ProtoBuf.Meta;
using Object = System.Object;
using String = System.String;
using Type = System.Type;
using Version = System.Version;
namespace PlayerSaveSerializers
{
    public sealed partial class MyPlayerSerializer : TypeModel
    {
/// <summary>
/// Writes a Brands record as repeated field 1, one length-delimited BrandsData message per list
/// entry, followed by any retained unknown fields. The header for field 1 with wire type String is
/// (1 &lt;&lt; 3) | 2 = 10, so each entry starts with the byte 10, then its length, then its body.
/// </summary>
private static void WriteBrands(Brands value, ProtoWriter writer)
{
    // Only the exact type is accepted. A subclass makes ThrowUnexpectedSubtype throw, because this
    // method writes only the Brands members and ReadBrands always builds a plain Brands.
    if ((object)value.GetType() != typeof(Brands))
    {
        TypeModel.ThrowUnexpectedSubtype(typeof(Brands), value.GetType());
    }
    List<BrandsData> brands = value.brands;
    // A null list writes nothing, and an empty list also writes nothing because the loop has no
    // entries, so the two cannot be told apart on the wire.
    if (brands != default(List<BrandsData>))
    {
        List<BrandsData> list = brands;
        foreach (BrandsData item in list)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // StartSubItem reserves a length prefix that EndSubItem fills in once the nested body
            // has been written. The token ties the pair together, so every StartSubItem must reach
            // its EndSubItem, even when the nested writer adds no fields and the length is zero.
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            WriteBrandsData(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    // Re-emits any fields that the reader kept through reader.AppendExtensionData, so fields this
    // model does not know can survive a load followed by a save.
    ProtoWriter.AppendExtensionData(value, writer);
}
/// <summary>
/// Reads fields until ReadFieldHeader returns 0, which marks the end of the enclosing sub-item or
/// of the stream. value may be null or an existing Brands to merge into, and the method always
/// returns a non-null instance.
/// </summary>
private static Brands ReadBrands(Brands value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
        if(field == 1)
        {
            Brands target = value;
            // The instance is created lazily, the first time a field needs it. NoteObject
            // registers it with the reader straight after construction, before any nested item is
            // read, as protobuf-net's object tracking expects.
            if (target == default(Brands))
            {
                target = new Brands();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            List<BrandsData> brands = value.brands;
            if (brands == default(List<BrandsData>))
            {
                brands = new List<BrandsData>();
            }
            // Keeps the current field number so the do-while can consume back-to-back entries of
            // the same repeated field without returning to the outer loop. TryReadFieldHeader only
            // advances when the next header carries this number. Entries of field 1 that are
            // separated by other fields are picked up by a later pass through this branch.
            int fieldNumber = reader.FieldNumber;
            do
            {
                List<BrandsData> list = brands;
                SubItemToken token = ProtoReader.StartSubItem(reader);
                // Passing null makes ReadBrandsData build a fresh BrandsData for every entry, so
                // separate entries never merge into one object.
                BrandsData read = ReadBrandsData(default(BrandsData), reader);
                ProtoReader.EndSubItem(token, reader);
                BrandsData item = read;
                list.Add(item);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            // continue skips the extension-data handling below, which is reserved for field
            // numbers that no branch claimed.
            continue;
        }
        // Any other field number ends up here. The target is created if needed, and the unread
        // field is handed to AppendExtensionData, which consumes it so the loop can move on to the
        // next header.
        Brands extensionTarget = value;
        if (extensionTarget == default(Brands))
        {
            extensionTarget = new Brands();
            ProtoReader.NoteObject(extensionTarget, reader);
        }
        value = extensionTarget;
        reader.AppendExtensionData(value);
    }
    Brands created = value;
    // Reached with a null value only when no field was read at all, as in an empty sub-item. That
    // case still yields a default Brands rather than null.
    if (created == default(Brands))
    {
        created = new Brands();
        ProtoReader.NoteObject(created, reader);
    }
    return created;
}
/// <summary>
/// Writes brandId as string field 1, and firstShowing and lastShowing as int64 varints in fields 2
/// and 3. Zero longs are skipped. A negative long such as -1 takes ten bytes, because int64 varints
/// are not zigzag encoded.
/// </summary>
private static void WriteBrandsData(BrandsData value, ProtoWriter writer)
{
    if ((object)value.GetType() != typeof(BrandsData))
    {
        TypeModel.ThrowUnexpectedSubtype(typeof(BrandsData), value.GetType());
    }
    string brandId = value.brandId;
    // Null and empty strings are both left out, so after a read the target keeps whatever brandId
    // its constructor or an earlier merge gave it.
    if (brandId != default(string))
    {
        if(brandId != String.Empty)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(brandId, writer);
        }
    }
    long firstShowing = value.firstShowing;
    if (firstShowing != default(long))
    {
        // The header for field 2 as a Variant is (2 << 3) | 0 = 16, followed by the varint. For
        // example, firstShowing = 300 becomes the bytes 0xAC 0x02 after the header.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt64(firstShowing, writer);
    }
    long lastShowing = value.lastShowing;
    if (lastShowing != default(long))
    {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt64(lastShowing, writer);
    }
    ProtoWriter.AppendExtensionData(value, writer);
}
/// <summary>
/// Fields may arrive in any order, and any of them may be missing. When a scalar field appears
/// twice, the later value overwrites the earlier one, as protocol buffers merging requires.
/// </summary>
private static BrandsData ReadBrandsData(BrandsData value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
        if(field == 1)
        {
            BrandsData target = value;
            if (target == default(BrandsData))
            {
                target = new BrandsData();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            string read = reader.ReadString();
            string item = read;
            // Keeps the current brandId when the reader yields null, so merging into an existing
            // instance never clears an id.
            if(item != default(string)) {
                value.brandId = item;
            }
            continue;
        }
        else if(field == 2)
        {
            BrandsData target = value;
            if (target == default(BrandsData))
            {
                target = new BrandsData();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            long read = reader.ReadInt64();
            value.firstShowing = read;
            continue;
        }
        else if(field == 3)
        {
            BrandsData target = value;
            if (target == default(BrandsData))
            {
                target = new BrandsData();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            long read = reader.ReadInt64();
            value.lastShowing = read;
            continue;
        }
        BrandsData extensionTarget = value;
        if (extensionTarget == default(BrandsData))
        {
            extensionTarget = new BrandsData();
            ProtoReader.NoteObject(extensionTarget, reader);
        }
        value = extensionTarget;
        reader.AppendExtensionData(value);
    }
    BrandsData created = value;
    if (created == default(BrandsData))
    {
        created = new BrandsData();
        ProtoReader.NoteObject(created, reader);
    }
    return created;
}
/// <summary>
/// Writes CompletedProject fields 1 to 11 in order: three strings, the int and float ids and
/// scores, the long reviewTime, the repeated guest strings, usedConsumable and relationshipBonus.
/// Floats use Fixed32, which is four bytes after the header. For example, field 5 gets the header
/// byte (5 &lt;&lt; 3) | 5 = 45.
/// </summary>
private static void WriteCompletedProject(CompletedProject value, ProtoWriter writer)
{
    if ((object)value.GetType() != typeof(CompletedProject))
    {
        TypeModel.ThrowUnexpectedSubtype(typeof(CompletedProject), value.GetType());
    }
    string defName = value.projectDefName;
    if (defName != default(string))
    {
        if(defName != String.Empty)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(defName, writer);
        }
    }
    string tweetInstant = value.projectTweetInstant;
    if (tweetInstant != default(string))
    {
        if(tweetInstant != String.Empty)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(tweetInstant, writer);
        }
    }
    string tweetDelay = value.projectTweetDelay;
    if (tweetDelay != default(string))
    {
        if(tweetDelay != String.Empty)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(tweetDelay, writer);
        }
    }
    int uniqueId = value.projectUniqueID;
    if (uniqueId != default(int))
    {
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(uniqueId, writer);
    }
    float rating = value.projectRating;
    // The comparison with 0 skips both 0.0f and -0.0f, since they compare equal, so -0.0f is not
    // preserved. NaN compares unequal to everything, so a NaN rating is written.
    if (rating != default(float))
    {
        ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(rating, writer);
    }
    int songId = value.projectSongID;
    if (songId != default(int))
    {
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(songId, writer);
    }
    float songWeight = value.projectSongWeight;
    if (songWeight != default(float))
    {
        ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(songWeight, writer);
    }
    long reviewTime = value.reviewTime;
    if (reviewTime != default(long))
    {
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt64(reviewTime, writer);
    }
    List<string> guests = value.projectGuests;
    if (guests != default(List<string>))
    {
        List<string> guestList = guests;
        // Each guest is written as its own field 9 entry in list order. Writing the strings one by
        // one rather than as a single block keeps the order, and an empty list produces no field 9
        // at all.
        foreach (string guest in guestList)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            ProtoWriter.WriteString(guest, writer);
        }
    }
    int usedConsumable = value.usedConsumable;
    if (usedConsumable != default(int))
    {
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteInt32(usedConsumable, writer);
    }
    float relationshipBonus = value.relationshipBonus;
    if (relationshipBonus != default(float))
    {
        ProtoWriter.WriteFieldHeader(11, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(relationshipBonus, writer);
    }
    ProtoWriter.AppendExtensionData(value, writer);
}
/// <summary>
/// Handles field numbers 1 to 11 as WriteCompletedProject writes them. Every other number,
/// including any above 11, goes to extension data. A header for a known number with a different
/// wire type than expected is still read with the method in that branch.
/// </summary>
private static CompletedProject ReadCompletedProject(CompletedProject value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
        if(field == 1)
        {
            CompletedProject target = value;
            if (target == default(CompletedProject))
            {
                target = new CompletedProject();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            string read = reader.ReadString();
            string item = read;
            if(item != default(string)) {
                value.projectDefName = item;
            }
            continue;
        }
        else if(field == 2)
        {
            CompletedProject target = value;
            if (target == default(CompletedProject))
            {
                target = new CompletedProject();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            string read = reader.ReadString();
            string item = read;
            if(item != default(string)) {
                value.projectTweetInstant = item;
            }
            continue;
        }
        else if(field == 3)
        {
            CompletedProject target = value;
            if (target == default(CompletedProject))
            {
                target = new CompletedProject();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            string read = reader.ReadString();
            string item = read;
            if(item != default(string)) {
                value.projectTweetDelay = item;
            }
            continue;
        }
        else if(field == 4)
        {
            CompletedProject target = value;
            if (target == default(CompletedProject))
            {
                target = new CompletedProject();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            int read = reader.ReadInt32();
            value.projectUniqueID = read;
            continue;
        }
        else if(field == 5)
        {
            CompletedProject target = value;
            if (target == default(CompletedProject))
            {
                target = new CompletedProject();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            float read = reader.ReadSingle();
            value.projectRating = read;
            continue;
        }
        else if(field == 6)
        {
            CompletedProject target = value;
            if (target == default(CompletedProject))
            {
                target = new CompletedProject();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            int read = reader.ReadInt32();
            value.projectSongID = read;
            continue;
        }
        else if(field == 7)
        {
            CompletedProject target = value;
            if (target == default(CompletedProject))
            {
                target = new CompletedProject();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            float read = reader.ReadSingle();
            value.projectSongWeight = read;
            continue;
        }
        else if(field == 8)
        {
            CompletedProject target = value;
            if (target == default(CompletedProject))
            {
                target = new CompletedProject();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            long read = reader.ReadInt64();
            value.reviewTime = read;
            continue;
        }
        else if(field == 9)
        {
            CompletedProject target = value;
            if (target == default(CompletedProject))
            {
                target = new CompletedProject();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            List<string> guests = value.projectGuests;
            if (guests == default(List<string>))
            {
                guests = new List<string>();
            }
            // Consecutive field 9 strings are consumed in a single pass and appended in wire
            // order. The list is fetched once per run of entries, not once per string.
            int fieldNumber = reader.FieldNumber;
            do
            {
                string guest = reader.ReadString();
                guests.Add(guest);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            continue;
        }
        else if(field == 10)
        {
            CompletedProject target = value;
            if (target == default(CompletedProject))
            {
                target = new CompletedProject();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            int read = reader.ReadInt32();
            value.usedConsumable = read;
            continue;
        }
        else if(field == 11)
        {
            CompletedProject target = value;
            if (target == default(CompletedProject))
            {
                target = new CompletedProject();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            float read = reader.ReadSingle();
            value.relationshipBonus = read;
            continue;
        }
        CompletedProject extensionTarget = value;
        if (extensionTarget == default(CompletedProject))
        {
            extensionTarget = new CompletedProject();
            ProtoReader.NoteObject(extensionTarget, reader);
        }
        value = extensionTarget;
        reader.AppendExtensionData(value);
    }
    CompletedProject created = value;
    if (created == default(CompletedProject))
    {
        created = new CompletedProject();
        ProtoReader.NoteObject(created, reader);
    }
    return created;
}
/// <summary>
/// Writes ContactDefinition fields 1 to 5. The ints and bools are varints, and lastInvite is a
/// uint32. A bool is written only when it is true, as a single byte 1 after its header. A negative
/// npcIndex or relationshipValue takes ten bytes, because WriteInt32 sign-extends negatives to 64
/// bits.
/// </summary>
private static void WriteContactDefinition(ContactDefinition value, ProtoWriter writer)
{
    if ((object)value.GetType() != typeof(ContactDefinition))
    {
        TypeModel.ThrowUnexpectedSubtype(typeof(ContactDefinition), value.GetType());
    }
    int npcIndex = value.npcIndex;
    if (npcIndex != default(int))
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(npcIndex, writer);
    }
    bool isRomantic = value.isRomantic;
    if (isRomantic != default(bool))
    {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(isRomantic, writer);
    }
    int relationshipValue = value.relationshipValue;
    if (relationshipValue != default(int))
    {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(relationshipValue, writer);
    }
    bool broken = value.broken;
    if (broken != default(bool))
    {
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(broken, writer);
    }
    // WriteUInt32 encodes values above int.MaxValue as positive varints. For example, 3000000000
    // takes five bytes and reads back unchanged through ReadUInt32.
    uint lastInvite = value.lastInvite;
    if (lastInvite != default(uint))
    {
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(lastInvite, writer);
    }
    ProtoWriter.AppendExtensionData(value, writer);
}
/// <summary>
/// Reads ContactDefinition fields 1 to 5 into value, creating it on first need. Fields that are
/// absent keep the values of the instance passed in, or those of a new instance.
/// </summary>
private static ContactDefinition ReadContactDefinition(ContactDefinition value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
        if(field == 1)
        {
            ContactDefinition target = value;
            if (target == default(ContactDefinition))
            {
                target = new ContactDefinition();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            int read = reader.ReadInt32();
            value.npcIndex = read;
            continue;
        }
        else if(field == 2)
        {
            ContactDefinition target = value;
            if (target == default(ContactDefinition))
            {
                target = new ContactDefinition();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            bool read = reader.ReadBoolean();
            value.isRomantic = read;
            continue;
        }
        else if(field == 3)
        {
            ContactDefinition target = value;
            if (target == default(ContactDefinition))
            {
                target = new ContactDefinition();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            int read = reader.ReadInt32();
            value.relationshipValue = read;
            continue;
        }
        else if(field == 4)
        {
            ContactDefinition target = value;
            if (target == default(ContactDefinition))
            {
                target = new ContactDefinition();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            bool read = reader.ReadBoolean();
            value.broken = read;
            continue;
        }
        else if(field == 5)
        {
            ContactDefinition target = value;
            if (target == default(ContactDefinition))
            {
                target = new ContactDefinition();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            uint read = reader.ReadUInt32();
            value.lastInvite = read;
            continue;
        }
        ContactDefinition extensionTarget = value;
        if (extensionTarget == default(ContactDefinition))
        {
            extensionTarget = new ContactDefinition();
            ProtoReader.NoteObject(extensionTarget, reader);
        }
        value = extensionTarget;
        reader.AppendExtensionData(value);
    }
    ContactDefinition created = value;
    if (created == default(ContactDefinition))
    {
        created = new ContactDefinition();
        ProtoReader.NoteObject(created, reader);
    }
    return created;
}
/// <summary>
/// Writes two counters in fields 1 and 2, then the current and deleted contacts as repeated
/// sub-messages 3 and 4 that share WriteContactDefinition, then boughtContactSlots in field 5. The
/// counters are written as stored, and nothing here checks them against the list lengths.
/// </summary>
private static void WriteContactsLists(ContactsLists value, ProtoWriter writer)
{
    if ((object)value.GetType() != typeof(ContactsLists))
    {
        TypeModel.ThrowUnexpectedSubtype(typeof(ContactsLists), value.GetType());
    }
    int listSize = value.contactsListSize;
    if (listSize != default(int))
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(listSize, writer);
    }
    int contactCount = value.contactCount;
    if (contactCount != default(int))
    {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(contactCount, writer);
    }
    List<ContactDefinition> current = value.currentContacts;
    if (current != default(List<ContactDefinition>))
    {
        List<ContactDefinition> currentList = current;
        foreach (ContactDefinition contact in currentList)
        {
            // Current and deleted contacts differ only in their field number, 3 or 4. The number
            // alone is what lets the reader put each entry back into the right list.
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(contact, writer);
            WriteContactDefinition(contact, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    List<ContactDefinition> deleted = value.deletedContacts;
    if (deleted != default(List<ContactDefinition>))
    {
        List<ContactDefinition> deletedList = deleted;
        foreach (ContactDefinition contact in deletedList)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(contact, writer);
            WriteContactDefinition(contact, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    int boughtSlots = value.boughtContactSlots;
    if (boughtSlots != default(int))
    {
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(boughtSlots, writer);
    }
    ProtoWriter.AppendExtensionData(value, writer);
}
/// <summary>
/// Reads ContactsLists fields 1 to 5. Both list branches call ReadContactDefinition with null, so
/// each incoming contact becomes a new object rather than being merged into one already held by
/// value.
/// </summary>
private static ContactsLists ReadContactsLists(ContactsLists value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
        if(field == 1)
        {
            ContactsLists target = value;
            if (target == default(ContactsLists))
            {
                target = new ContactsLists();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            int read = reader.ReadInt32();
            value.contactsListSize = read;
            continue;
        }
        else if(field == 2)
        {
            ContactsLists target = value;
            if (target == default(ContactsLists))
            {
                target = new ContactsLists();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            int read = reader.ReadInt32();
            value.contactCount = read;
            continue;
        }
        else if(field == 3)
        {
            ContactsLists target = value;
            if (target == default(ContactsLists))
            {
                target = new ContactsLists();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            List<ContactDefinition> contacts = value.currentContacts;
            if (contacts == default(List<ContactDefinition>))
            {
                contacts = new List<ContactDefinition>();
            }
            // The same run-of-entries loop as in ReadBrands. Because TryReadFieldHeader(3) stops
            // at the first field 4 header, deleted contacts are never taken into the current list.
            int fieldNumber = reader.FieldNumber;
            do
            {
                List<ContactDefinition> list = contacts;
                SubItemToken token = ProtoReader.StartSubItem(reader);
                ContactDefinition read = ReadContactDefinition(default(ContactDefinition), reader);
                ProtoReader.EndSubItem(token, reader);
                ContactDefinition item = read;
                list.Add(item);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            continue;
        }
        else if(field == 4)
        {
            ContactsLists target = value;
            if (target == default(ContactsLists))
            {
                target = new ContactsLists();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            List<ContactDefinition> contacts = value.deletedContacts;
            if (contacts == default(List<ContactDefinition>))
            {
                contacts = new List<ContactDefinition>();
            }
            int fieldNumber = reader.FieldNumber;
            do
            {
                List<ContactDefinition> list = contacts;
                SubItemToken token = ProtoReader.StartSubItem(reader);
                ContactDefinition read = ReadContactDefinition(default(ContactDefinition), reader);
                ProtoReader.EndSubItem(token, reader);
                ContactDefinition item = read;
                list.Add(item);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            continue;
        }
        else if(field == 5)
        {
            ContactsLists target = value;
            if (target == default(ContactsLists))
            {
                target = new ContactsLists();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            int read = reader.ReadInt32();
            value.boughtContactSlots = read;
            continue;
        }
        ContactsLists extensionTarget = value;
        if (extensionTarget == default(ContactsLists))
        {
            extensionTarget = new ContactsLists();
            ProtoReader.NoteObject(extensionTarget, reader);
        }
        value = extensionTarget;
        reader.AppendExtensionData(value);
    }
    ContactsLists created = value;
    if (created == default(ContactsLists))
    {
        created = new ContactsLists();
        ProtoReader.NoteObject(created, reader);
    }
    return created;
}
/// <summary>
/// Writes itemId and facing as uint32 varints in fields 1 and 2, and posXY as nested message 3
/// through WriteVector2.
/// </summary>
private static void WriteCribItemData(CribItemData value, ProtoWriter writer)
{
    if ((object)value.GetType() != typeof(CribItemData))
    {
        TypeModel.ThrowUnexpectedSubtype(typeof(CribItemData), value.GetType());
    }
    uint itemId = value.itemId;
    if (itemId != default(uint))
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(itemId, writer);
    }
    uint facing = value.facing;
    if (facing != default(uint))
    {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(facing, writer);
    }
    Vector2 position = value.posXY;
    // The cast to object lets the null check compile whether Vector2 is a class or a struct. For a
    // struct the boxed value is never null, so the position is always written.
    if ((object)position != null)
    {
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(position, writer);
        WriteVector2(position, writer);
        ProtoWriter.EndSubItem(token, writer);
    }
    ProtoWriter.AppendExtensionData(value, writer);
}
private static CribItemData ReadCribItemData(CribItemData value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
        if(field == 1)
        {
            CribItemData target = value;
            if (target == default(CribItemData))
            {
                target = new CribItemData();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            uint read = reader.ReadUInt32();
            value.itemId = read;
            continue;
        }
        else if(field == 2)
        {
            CribItemData target = value;
            if (target == default(CribItemData))
            {
                target = new CribItemData();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            uint read = reader.ReadUInt32();
            value.facing = read;
            continue;
        }
        else if(field == 3)
        {
            CribItemData target = value;
            if (target == default(CribItemData))
            {
                target = new CribItemData();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            // Unlike the list entries, the existing posXY is passed to ReadVector2, so incoming
            // coordinates merge into the current value. The result replaces posXY only when it is
            // non-null.
            Vector2 existing = value.posXY;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            Vector2 read = ReadVector2(existing, reader);
            ProtoReader.EndSubItem(token, reader);
            Vector2 item = read;
            if((object)item != null) {
                value.posXY = item;
            }
            continue;
        }
        CribItemData extensionTarget = value;
        if (extensionTarget == default(CribItemData))
        {
            extensionTarget = new CribItemData();
            ProtoReader.NoteObject(extensionTarget, reader);
        }
        value = extensionTarget;
        reader.AppendExtensionData(value);
    }
    CribItemData created = value;
    if (created == default(CribItemData))
    {
        created = new CribItemData();
        ProtoReader.NoteObject(created, reader);
    }
    return created;
}
/// <summary>
/// Writes locationId as a uint32 in field 1, and each CribItemData as a separate length-delimited
/// field 2 entry, in list order.
/// </summary>
private static void WriteCribLocationData(CribLocationData value, ProtoWriter writer)
{
    if ((object)value.GetType() != typeof(CribLocationData))
    {
        TypeModel.ThrowUnexpectedSubtype(typeof(CribLocationData), value.GetType());
    }
    uint locationId = value.locationId;
    if (locationId != default(uint))
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(locationId, writer);
    }
    List<CribItemData> items = value.items;
    if (items != default(List<CribItemData>))
    {
        List<CribItemData> list = items;
        foreach (CribItemData item in list)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            WriteCribItemData(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    ProtoWriter.AppendExtensionData(value, writer);
}
/// <summary>
/// Reads locationId and the repeated items. Each item is read with ReadCribItemData(null), so every
/// entry starts from a new CribItemData before its position is read.
/// </summary>
private static CribLocationData ReadCribLocationData(CribLocationData value, ProtoReader reader)
{
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
        if(field == 1)
        {
            CribLocationData target = value;
            if (target == default(CribLocationData))
            {
                target = new CribLocationData();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            uint read = reader.ReadUInt32();
            value.locationId = read;
            continue;
        }
        else if(field == 2)
        {
            CribLocationData target = value;
            if (target == default(CribLocationData))
            {
                target = new CribLocationData();
                ProtoReader.NoteObject(target, reader);
            }
            value = target;
            List<CribItemData> items = value.items;
            if (items == default(List<CribItemData>))
            {
                items = new List<CribItemData>();
            }
            // Entries of field 2 are read until a different field number or the end of the
            // enclosing sub-item. An empty item message still produces a default CribItemData
            // entry.
            int fieldNumber = reader.FieldNumber;
            do
            {
                List<CribItemData> list = items;
                SubItemToken token = ProtoReader.StartSubItem(reader);
                CribItemData read = ReadCribItemData(default(CribItemData), reader);
                ProtoReader.EndSubItem(token, reader);
                CribItemData item = read;
                list.Add(item);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            continue;
        }
        CribLocationData extensionTarget = value;
        if (extensionTarget == default(CribLocationData))
        {
            extensionTarget = new CribLocationData();
            ProtoReader.NoteObject(extensionTarget, reader);
        }
        value = extensionTarget;
        reader.AppendExtensionData(value);
    }
    CribLocationData created = value;
    if (created == default(CribLocationData))
    {
        created = new CribLocationData();
        ProtoReader.NoteObject(created, reader);
    }
    return created;
}
/// <summary>
/// Writes the CribPlayerSaveData root as repeated field 1, one sub-message per location. A single
/// call walks three levels of nesting, location then item then position, each framed by its own
/// StartSubItem and EndSubItem.
/// </summary>
private static void WriteCribPlayerSaveData(CribPlayerSaveData value, ProtoWriter writer)
{
    if ((object)value.GetType() != typeof(CribPlayerSaveData))
    {
        TypeModel.ThrowUnexpectedSubtype(typeof(CribPlayerSaveData), value.GetType());
    }
    List<CribLocationData> cribs = value.cribs;
    if (cribs != default(List<CribLocationData>))
    {
        List<CribLocationData> list = cribs;
        foreach (CribLocationData item in list)
        {
            // Every location is opened as a length-delimited sub-item before WriteCribLocationData
            // runs, so the nested item and position lengths are computed inside this outer frame.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            WriteCribLocationData(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    // Unknown fields kept on the root are written after all the locations, matching where the
    // other Write methods place their extension data.
    ProtoWriter.AppendExtensionData(value, writer);
}
    }
}
