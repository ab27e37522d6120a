/*
 * Declares the protobuf-net message types for a set of saved state. Each class holds no logic:
 * public properties are mapped to numbered protobuf fields by ProtoMember attributes, and
 * protobuf-net reads those attributes by reflection to write and read the objects. Nesting comes
 * from members typed as other classes here or as lists of them. ContactsLists holds
 * ContactDefinition lists, CribPlayerSaveData holds CribLocationData which holds CribItemData, and
 * the Int...Pair classes store keyed values as repeated key/value messages. Every class implements
 * IExtensible, so fields with undeclared tags are kept per instance and written back out. Tag
 * numbers, not property names, identify data on the wire, so existing stored data loads only while
 * they stay unchanged.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
/// <summary>
/// A flat record of one finished project: strings, ints, floats, a long and a repeated string list
/// under tags 1 to 11. Each scalar member is optional and carries a DefaultValue equal to its field
/// initializer. That match lets protobuf-net skip default values on write and still produce the
/// same value on read.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CompletedProject")]
  public class CompletedProject : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Starts as the empty string rather than null, so a new or freshly read instance does not
    /// expose null here. protobuf-net writes nothing for a null string, so a null assigned before
    /// saving comes back as "" after a round trip.
    /// </summary>
    private string _projectDefName = "";
    /// <summary>
    /// Tag 1 is this property's identity in stored data. Renaming the property does not affect
    /// stored bytes. Renumbering it makes old data under tag 1 unknown to this class, and that data
    /// then lands in the extension object instead of the property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"projectDefName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string projectDefName
    {
      get { return _projectDefName; }
      set { _projectDefName = value; }
    }


    private string _projectTweetInstant = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"projectTweetInstant", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string projectTweetInstant
    {
      get { return _projectTweetInstant; }
      set { _projectTweetInstant = value; }
    }

    private string _projectTweetDelay = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"projectTweetDelay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string projectTweetDelay
    {
      get { return _projectTweetDelay; }
      set { _projectTweetDelay = value; }
    }

    /// <summary>
    /// Zero is both the initializer and the DefaultValue, so an ID of 0 is never written and cannot
    /// be told apart on read from an ID that was never set. TwosComplement means a plain varint:
    /// 150 takes two bytes, while any negative value such as -1 is sign-extended to 64 bits and
    /// takes ten.
    /// </summary>
    private int _projectUniqueID = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"projectUniqueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int projectUniqueID
    {
      get { return _projectUniqueID; }
      set { _projectUniqueID = value; }
    }

    /// <summary>
    /// FixedSize makes this a 32-bit fixed field, so every non-zero rating costs four bytes plus
    /// the tag whatever its magnitude. A rating of 0.0 equals the DefaultValue and is omitted.
    /// </summary>
    private float _projectRating = default(float);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"projectRating", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float projectRating
    {
      get { return _projectRating; }
      set { _projectRating = value; }
    }

    private int _projectSongID = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"projectSongID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int projectSongID
    {
      get { return _projectSongID; }
      set { _projectSongID = value; }
    }

    private float _projectSongWeight = default(float);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"projectSongWeight", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float projectSongWeight
    {
      get { return _projectSongWeight; }
      set { _projectSongWeight = value; }
    }

    /// <summary>
    /// Written as a varint of the full 64-bit value. Small positive numbers stay short, but a value
    /// such as 1,000,000,000,000 needs 40 bits and so six bytes, and any negative value needs ten.
    /// </summary>
    private long _reviewTime = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"reviewTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reviewTime
    {
      get { return _reviewTime; }
      set { _reviewTime = value; }
    }

    /// <summary>
    /// The list is created once and exposed without a setter, so protobuf-net fills it by calling
    /// Add on this same instance. Deserializing into an object that already has entries therefore
    /// appends to them rather than replacing them. An empty list writes nothing, and order is kept
    /// on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _projectGuests = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(9, Name=@"projectGuests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> projectGuests
    {
      get { return _projectGuests; }
    }

    private int _usedConsumable = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"usedConsumable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int usedConsumable
    {
      get { return _usedConsumable; }
      set { _usedConsumable = value; }
    }

    private float _relationshipBonus = default(float);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"relationshipBonus", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float relationshipBonus
    {
      get { return _relationshipBonus; }
      set { _relationshipBonus = value; }
    }
    /// <summary>
    /// Created lazily by Extensible.GetExtensionObject, and only when asked with createIfMissing
    /// true. It holds any fields read from data whose tags this class does not declare, so those
    /// fields survive a load-and-save cycle unchanged.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through the IExtensible interface, which is
    /// how protobuf-net calls it. Passing the field by ref lets the helper store a newly created
    /// extension into this instance.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One contact entry made of an int index, two flags, an int value and a uint. It is the element
  /// type of both contact lists in ContactsLists, so a change to its fields changes what both lists
  /// store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ContactDefinition")]
  public class ContactDefinition : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Index 0 is the default and is not written. A contact at index 0 and a contact with no index
    /// recorded therefore load identically.
    /// </summary>
    private int _npcIndex = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"npcIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int npcIndex
    {
      get { return _npcIndex; }
      set { _npcIndex = value; }
    }

    /// <summary>
    /// Booleans go on the wire as a varint 0 or 1. False equals the DefaultValue and is omitted, so
    /// only a true value takes space.
    /// </summary>
    private bool _isRomantic = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isRomantic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isRomantic
    {
      get { return _isRomantic; }
      set { _isRomantic = value; }
    }

    private int _relationshipValue = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"relationshipValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int relationshipValue
    {
      get { return _relationshipValue; }
      set { _relationshipValue = value; }
    }

    private bool _broken = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"broken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool broken
    {
      get { return _broken; }
      set { _broken = value; }
    }

    /// <summary>
    /// For an unsigned value, TwosComplement is a plain unsigned varint. For example, 300 is
    /// written as the two bytes 0xAC 0x02, and any value at or above 2^28 takes the maximum of five
    /// bytes.
    /// </summary>
    private uint _lastInvite = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastInvite", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lastInvite
    {
      get { return _lastInvite; }
      set { _lastInvite = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds two int counters, two lists of ContactDefinition and a further int under tag 5. Nothing
  /// here ties contactCount or contactsListSize to the real list lengths, so any such rule has to
  /// be kept by the code that fills this object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ContactsLists")]
  public class ContactsLists : global::ProtoBuf.IExtensible
  {

    private int _contactsListSize = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"contactsListSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int contactsListSize
    {
      get { return _contactsListSize; }
      set { _contactsListSize = value; }
    }

    private int _contactCount = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"contactCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int contactCount
    {
      get { return _contactCount; }
      set { _contactCount = value; }
    }

    /// <summary>
    /// A repeated message field: each element is written as its own length-delimited
    /// ContactDefinition under tag 3, in list order. Reading appends through the getter, as with
    /// the other get-only lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ContactDefinition> _currentContacts = new global::System.Collections.Generic.List<ContactDefinition>();
    [global::ProtoBuf.ProtoMember(3, Name=@"currentContacts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ContactDefinition> currentContacts
    {
      get { return _currentContacts; }
    }

    /// <summary>
    /// This list uses a separate tag from currentContacts, so the list an entry sits in decides
    /// which field it is saved under. The same ContactDefinition instance placed in both lists
    /// would be written twice and read back as two distinct objects, because no reference identity
    /// is kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ContactDefinition> _deletedContacts = new global::System.Collections.Generic.List<ContactDefinition>();
    [global::ProtoBuf.ProtoMember(4, Name=@"deletedContacts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ContactDefinition> deletedContacts
    {
      get { return _deletedContacts; }
    }

    private int _boughtContactSlots = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"boughtContactSlots", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boughtContactSlots
    {
      get { return _boughtContactSlots; }
      set { _boughtContactSlots = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The leaf of the crib hierarchy: two uint fields and an optional nested posXY message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CribItemData")]
  public class CribItemData : global::ProtoBuf.IExtensible
  {

    private uint _itemId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }

    private uint _facing = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"facing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint facing
    {
      get { return _facing; }
      set { _facing = value; }
    }

    /// <summary>
    /// Unlike the string fields, this starts as null and has DefaultValue(null). When unset,
    /// nothing is written for tag 3, and data without tag 3 leaves it null on read, so a reader
    /// must check for null before use.
    /// </summary>
    private Vector2 _posXY = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posXY", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Vector2 posXY
    {
      get { return _posXY; }
      set { _posXY = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a uint id with the items under it. CribPlayerSaveData nests a list of these, which gives
  /// a two-level structure: cribs, then the items in each crib.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CribLocationData")]
  public class CribLocationData : global::ProtoBuf.IExtensible
  {

    private uint _locationId = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"locationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint locationId
    {
      get { return _locationId; }
      set { _locationId = value; }
    }

    /// <summary>
    /// Items come back in the order they were added. Duplicate entries are kept as separate
    /// elements, since nothing here checks for them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CribItemData> _items = new global::System.Collections.Generic.List<CribItemData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CribItemData> items
    {
      get { return _items; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The top of the crib hierarchy. Its only declared field is the repeated cribs list, so an
  /// instance with no cribs and no extension data serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CribPlayerSaveData")]
  public class CribPlayerSaveData : global::ProtoBuf.IExtensible
  {

    private readonly global::System.Collections.Generic.List<CribLocationData> _cribs = new global::System.Collections.Generic.List<CribLocationData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"cribs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CribLocationData> cribs
    {
      get { return _cribs; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single customization entry: an int index, three strings, a uint and a list of Vector2
  /// values. It is reused as the value type by IntCustomizationPair, IntListCustomizationPair and
  /// ListCustomizations, so its tags shape all three.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Customization")]
  public class Customization : global::ProtoBuf.IExtensible
  {
    private int _customizationIndex = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"customizationIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int customizationIndex
    {
      get { return _customizationIndex; }
      set { _customizationIndex = value; }
    }

    /// <summary>
    /// The verbatim literal @"" is the same empty string as "" in the other classes, so the
    /// initializer and DefaultValue still match and an empty name is skipped on write.
    /// </summary>
    private string _customizationName = @"";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"customizationName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string customizationName
    {
      get { return _customizationName; }
      set { _customizationName = value; }
    }

    private string _slotName = @"";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"slotName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string slotName
    {
      get { return _slotName; }
      set { _slotName = value; }
    }

    private string _colorName = @"";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"colorName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string colorName
    {
      get { return _colorName; }
      set { _colorName = value; }
    }

    /// <summary>
    /// Stored as an unsigned varint, so a value with its top bit set (0x80000000 or above) takes
    /// five bytes, while small values take one or two.
    /// </summary>
    private uint _color = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint color
    {
      get { return _color; }
      set { _color = value; }
    }

    /// <summary>
    /// Repeated Vector2 messages under tag 6. Like the other get-only lists, they are filled by
    /// appending through the getter on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Vector2> _pivotOverrides = new global::System.Collections.Generic.List<Vector2>();
    [global::ProtoBuf.ProtoMember(6, Name=@"pivotOverrides", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Vector2> pivotOverrides
    {
      get { return _pivotOverrides; }
    }
    /// <summary>
    /// The same lazy extension storage as the other classes, written with full global::
    /// qualification; the behaviour does not differ.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// A wrapper whose single field is a repeated StoredFurnitureItem list under tag 1, which gives
  /// that list a message of its own.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "FurnitureInventoryData")]
  public class FurnitureInventoryData : global::ProtoBuf.IExtensible
  {

    private readonly global::System.Collections.Generic.List<StoredFurnitureItem> _storage = new global::System.Collections.Generic.List<StoredFurnitureItem>();
    [global::ProtoBuf.ProtoMember(1, Name = @"storage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<StoredFurnitureItem> storage
    {
      get { return _storage; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Mostly strings plus two ints. Each string defaults to "" and is omitted when empty, so an
  /// empty string and an absent field load identically.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GameManagerSave")]
  public class GameManagerSave : global::ProtoBuf.IExtensible
  {

    private string _lastLocation = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lastLocation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lastLocation
    {
      get { return _lastLocation; }
      set { _lastLocation = value; }
    }

    private string _previousLocation = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"previousLocation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string previousLocation
    {
      get { return _previousLocation; }
      set { _previousLocation = value; }
    }

    private string _previousScene = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"previousScene", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string previousScene
    {
      get { return _previousScene; }
      set { _previousScene = value; }
    }

    private int _lastProjectID = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lastProjectID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastProjectID
    {
      get { return _lastProjectID; }
      set { _lastProjectID = value; }
    }

    private string _quickChatExitLocation = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"quickChatExitLocation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string quickChatExitLocation
    {
      get { return _quickChatExitLocation; }
      set { _quickChatExitLocation = value; }
    }

    private string _visitCribChatExitLocation = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"visitCribChatExitLocation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string visitCribChatExitLocation
    {
      get { return _visitCribChatExitLocation; }
      set { _visitCribChatExitLocation = value; }
    }

    /// <summary>
    /// Zero is skipped on write. A negative priority would take ten bytes on the wire, because
    /// TwosComplement sign-extends negatives instead of zigzag-encoding them.
    /// </summary>
    private int _lastRunningScriptPriority = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"lastRunningScriptPriority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastRunningScriptPriority
    {
      get { return _lastRunningScriptPriority; }
      set { _lastRunningScriptPriority = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A record of a string identifier, a repeated string list and an int under tags 1 to 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GiftToSend")]
  public class GiftToSend : global::ProtoBuf.IExtensible
  {

    private string _targetZenmetorId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetZenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string targetZenmetorId
    {
      get { return _targetZenmetorId; }
      set { _targetZenmetorId = value; }
    }

    /// <summary>
    /// Each key is written as its own length-prefixed UTF-8 string under tag 2, in list order. An
    /// empty list adds nothing to the output.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _customizationKeys = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"customizationKeys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> customizationKeys
    {
      get { return _customizationKeys; }
    }

    private int _stylePoints = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stylePoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int stylePoints
    {
      get { return _stylePoints; }
      set { _stylePoints = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two independent flags. An instance with both flags false produces zero bytes of its own,
  /// because each false value matches its DefaultValue.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="HudCanvasGroupState")]
  public class HudCanvasGroupState : global::ProtoBuf.IExtensible
  {

    private bool _IsEnabled = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"IsEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool IsEnabled
    {
      get { return _IsEnabled; }
      set { _IsEnabled = value; }
    }

    private bool _IsVisible = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"IsVisible", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool IsVisible
    {
      get { return _IsVisible; }
      set { _IsVisible = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A key/value pair that lets a keyed collection be stored as a repeated message, since these
  /// contracts declare no map fields. Nothing here enforces unique keys, so two pairs with the same
  /// key both survive a round trip, and the code reading them must decide which one wins.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="IntCustomizationPair")]
  public class IntCustomizationPair : global::ProtoBuf.IExtensible
  {

    private int _key = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key
    {
      get { return _key; }
      set { _key = value; }
    }

    /// <summary>
    /// A nested message that stays null when tag 2 is absent, as posXY does. A pair read without
    /// tag 2 has a key but no value.
    /// </summary>
    private Customization _value = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Customization value
    {
      get { return _value; }
      set { _value = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Both halves are varints. For example, key 3 with value 0 writes only the key field as the two
  /// bytes 0x08 0x03, because the zero value matches its DefaultValue and is skipped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="IntIntPair")]
  public class IntIntPair : global::ProtoBuf.IExtensible
  {

    private int _key = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key
    {
      get { return _key; }
      set { _key = value; }
    }

    private int _value = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Maps a key to a list rather than a single Customization. The list is get-only, so reading
  /// appends into it, and a pair whose list is empty carries only its key.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="IntListCustomizationPair")]
  public class IntListCustomizationPair : global::ProtoBuf.IExtensible
  {

    private int _key = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key
    {
      get { return _key; }
      set { _key = value; }
    }

    private readonly global::System.Collections.Generic.List<Customization> _value = new global::System.Collections.Generic.List<Customization>();
    [global::ProtoBuf.ProtoMember(2, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Customization> value
    {
      get { return _value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The same shape with a 64-bit value. For example, key 0 with value 1 writes only the value
  /// field as 0x10 0x01, since the zero key is omitted.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="IntLongPair")]
  public class IntLongPair : global::ProtoBuf.IExtensible
  {

    private int _key = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key
    {
      get { return _key; }
      set { _key = value; }
    }

    private long _value = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long value
    {
      get { return _value; }
      set { _value = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Both halves are optional. A pair with key 0 and value "" writes no bytes at all, and it reads
  /// back as exactly those defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="IntStringPair")]
  public class IntStringPair : global::ProtoBuf.IExtensible
  {

    private int _key = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key
    {
      get { return _key; }
      set { _key = value; }
    }

    private string _value = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string value
    {
      get { return _value; }
      set { _value = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Binds an int key to a nested TaskSaveData message, which stays null when tag 2 is missing from
  /// the data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="IntTaskSaveDataPair")]
  public class IntTaskSaveDataPair : global::ProtoBuf.IExtensible
  {

    private int _key = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key
    {
      get { return _key; }
      set { _key = value; }
    }

    private TaskSaveData _value = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TaskSaveData value
    {
      get { return _value; }
      set { _value = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A record of a guest placement: two strings, two ints and a bool under tags 1 to 5. Each one is
  /// skipped on write when it equals its default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="InvitedGuest")]
  public class InvitedGuest : global::ProtoBuf.IExtensible
  {

    private string _entityName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entityName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string entityName
    {
      get { return _entityName; }
      set { _entityName = value; }
    }

    private int _location = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int location
    {
      get { return _location; }
      set { _location = value; }
    }

    private string _anchor = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"anchor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string anchor
    {
      get { return _anchor; }
      set { _anchor = value; }
    }

    private int _projectId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"projectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int projectId
    {
      get { return _projectId; }
      set { _projectId = value; }
    }

    /// <summary>
    /// Only true is written. A guest loaded from data without tag 5 has hasTalked false.
    /// </summary>
    private bool _hasTalked = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hasTalked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool hasTalked
    {
      get { return _hasTalked; }
      set { _hasTalked = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single-field wrapper that gives a Customization list a message of its own. With no
  /// customizations and no extension data, the message has no content.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ListCustomizations")]
  public class ListCustomizations : global::ProtoBuf.IExtensible
  {

    private readonly global::System.Collections.Generic.List<Customization> _customizations = new global::System.Collections.Generic.List<Customization>();
    [global::ProtoBuf.ProtoMember(1, Name=@"customizations", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Customization> customizations
    {
      get { return _customizations; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
