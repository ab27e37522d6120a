#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace PlayerSave
{

    /// <summary>
    /// Wraps a repeated list of ListCustomizations under tag 1, which adds one more level of
    /// nesting. NPCOwnedCustomizationsList holds a list of these in turn, so an owned-customization
    /// save is three list levels deep.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListListCustomizations")]
  public class ListListCustomizations : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and created up front, so it is never null and protobuf-net fills it in
    /// place on load. Deserializing into an object that already has entries appends to them instead
    /// of replacing them, so code that reloads into a live object should call Clear first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSave.ListCustomizations> _customizationsLists = new global::System.Collections.Generic.List<PlayerSave.ListCustomizations>();
    /// <summary>
    /// This is a repeated message field on tag 1. Each element is written as its own
    /// length-delimited record with the key byte 0x0A, which is (1 &lt;&lt; 3) | 2. An empty list
    /// writes nothing at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"customizationsLists", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.ListCustomizations> customizationsLists
    {
      get { return _customizationsLists; }
    }

    /// <summary>
    /// Holds any fields read from the stream whose tags this class does not declare, so a save
    /// written with extra members keeps them through a load and a rewrite. It stays null until
    /// protobuf-net meets such a field.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation that protobuf-net calls. Extensible.GetExtensionObject
    /// creates the store through the ref field only when createIfMissing is true; otherwise an
    /// untouched object yields null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Score entry for one mini-game participant, keyed by zenmetorID.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MiniGamePlayerInfo")]
  public class MiniGamePlayerInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts as the empty string, which matches the DefaultValue below. A participant with no id
    /// is therefore not written at all and loads back as empty rather than null.
    /// </summary>
    private string _zenmetorID = string.Empty;
    /// <summary>
    /// IsRequired = false together with DefaultValue makes protobuf-net omit the member whenever it
    /// equals the default. After loading, an omitted field and an empty one cannot be told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"zenmetorID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorID
    {
      get { return _zenmetorID; }
      set { _zenmetorID = value; }
    }
    private int _score = default(int);
    /// <summary>
    /// TwosComplement writes the int as a plain varint. A score of 300 takes two bytes (0xAC 0x02),
    /// but any negative score is sign-extended to 64 bits and always costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// One project in progress, stored inside TelrotecProjectSaveData.projectList; tag numbers 1 to
    /// 10 are the wire identity of each field, so they must not be renumbered or reused once saves
    /// exist.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TelrotecProjectInstance")]
  public class TelrotecProjectInstance : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Zero is the default and is never written, so a project whose id is 0 is stored with no id
    /// field at all. Readers see 0 in either case.
    /// </summary>
    private int _projectID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"projectID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int projectID
    {
      get { return _projectID; }
      set { _projectID = value; }
    }
    /// <summary>
    /// A scene left empty is skipped on write and comes back as the empty-string initializer.
    /// </summary>
    private string _scene = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"scene", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string scene
    {
      get { return _scene; }
      set { _scene = value; }
    }
    /// <summary>
    /// An unsigned varint takes one to five bytes, for example 5 bytes for any value of 2^28 or
    /// more. Values above int.MaxValue still round-trip because the member is uint, and 0 is
    /// omitted like every other default.
    /// </summary>
    private uint _startTime = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    /// <summary>
    /// Like the other signed ints here, progress uses a plain varint, so a negative progress takes
    /// ten bytes while small positive values take one or two.
    /// </summary>
    private int _progress = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int progress
    {
      get { return _progress; }
      set { _progress = value; }
    }
    /// <summary>
    /// priority is an unconstrained int: the contract accepts and round-trips any value, including
    /// negatives.
    /// </summary>
    private int _priority = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int priority
    {
      get { return _priority; }
      set { _priority = value; }
    }
    /// <summary>
    /// Holds repeated ProjectTaskMarker messages under tag 6. The property is get-only, so code
    /// changes the markers through Add, Remove or Clear rather than by assigning a new list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSave.ProjectTaskMarker> _markers = new global::System.Collections.Generic.List<PlayerSave.ProjectTaskMarker>();
    [global::ProtoBuf.ProtoMember(6, Name=@"markers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.ProjectTaskMarker> markers
    {
      get { return _markers; }
    }

    /// <summary>
    /// Encoded the same way as startTime, as an unsigned varint with 0 omitted. The contract does
    /// not relate the two times to each other.
    /// </summary>
    private uint _trendingStartTime = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"trendingStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint trendingStartTime
    {
      get { return _trendingStartTime; }
      set { _trendingStartTime = value; }
    }
    /// <summary>
    /// A signed int with default 0, so a project with no energy spent adds no bytes for this field.
    /// </summary>
    private int _energySpent = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"energySpent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energySpent
    {
      get { return _energySpent; }
      set { _energySpent = value; }
    }
    /// <summary>
    /// A bool is a one-byte varint. False equals the default and is left out, so only true leaves a
    /// trace in the stream.
    /// </summary>
    private bool _styleBonus = default(bool);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"styleBonus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool styleBonus
    {
      get { return _styleBonus; }
      set { _styleBonus = value; }
    }
    private int _songSales = default(int);
    /// <summary>
    /// Tag 10 still fits the one-byte key form, which covers tags up to 15: (10 &lt;&lt; 3) | 0
    /// gives 80. A field added at tag 16 or above would need a two-byte key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"songSales", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int songSales
    {
      get { return _songSales; }
      set { _songSales = value; }
    }
    /// <summary>
    /// Unknown-field store for this record, filled lazily as in the other contracts.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Container for the project records. projectList holds the TelrotecProjectInstance entries,
    /// and activeId is a separate int; nothing here checks that activeId matches any projectID in
    /// the list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TelrotecProjectSaveData")]
  public class TelrotecProjectSaveData : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Elements are written in list order and read back in the same order, so positions in
    /// projectList survive a save.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSave.TelrotecProjectInstance> _projectList = new global::System.Collections.Generic.List<PlayerSave.TelrotecProjectInstance>();
    [global::ProtoBuf.ProtoMember(1, Name=@"projectList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.TelrotecProjectInstance> projectList
    {
      get { return _projectList; }
    }

    /// <summary>
    /// The default of 0 is omitted on write, so an activeId of 0 and a save with no activeId load
    /// identically.
    /// </summary>
    private int _activeId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activeId
    {
      get { return _activeId; }
      set { _activeId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// One quest, holding its start time and the per-objective records in objectives.
    /// TelrotecQuestSaveData.questList collects these.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TelrotecQuestInstance")]
  public class TelrotecQuestInstance : global::ProtoBuf.IExtensible
  {
    private int _questID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"questID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int questID
    {
      get { return _questID; }
      set { _questID = value; }
    }
    /// <summary>
    /// An unsigned varint of one to five bytes, stored the same way as the project start times; 0
    /// is not written.
    /// </summary>
    private uint _startTime = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    /// <summary>
    /// Repeated TelrotecQuestObjectiveInstance messages under tag 3. The list is get-only and never
    /// null, and loading into an existing quest appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSave.TelrotecQuestObjectiveInstance> _objectives = new global::System.Collections.Generic.List<PlayerSave.TelrotecQuestObjectiveInstance>();
    [global::ProtoBuf.ProtoMember(3, Name=@"objectives", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.TelrotecQuestObjectiveInstance> objectives
    {
      get { return _objectives; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Leaf of the quest tree. No enum constrains status in this contract, so any int value is
    /// written and read back unchanged.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TelrotecQuestObjectiveInstance")]
  public class TelrotecQuestObjectiveInstance : global::ProtoBuf.IExtensible
  {
    private int _objectiveID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"objectiveID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int objectiveID
    {
      get { return _objectiveID; }
      set { _objectiveID = value; }
    }
    private uint _startTime = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    /// <summary>
    /// A negative status costs ten bytes under TwosComplement, while 0 costs none because it is the
    /// default.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Top-level container for quests. Its single member on tag 1 is the repeated questList; any
    /// other tags found in a save go to the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TelrotecQuestSaveData")]
  public class TelrotecQuestSaveData : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// The list keeps insertion order across a save and a load, and each element is a separate
    /// length-delimited record keyed 0x0A.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSave.TelrotecQuestInstance> _questList = new global::System.Collections.Generic.List<PlayerSave.TelrotecQuestInstance>();
    [global::ProtoBuf.ProtoMember(1, Name=@"questList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.TelrotecQuestInstance> questList
    {
      get { return _questList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Record made of a scene name, a CSV string, a row number and two lists of IntIntPair. The
    /// contract stores CSV as one opaque string and does not parse it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NonPromoProcedural")]
  public class NonPromoProcedural : global::ProtoBuf.IExtensible
  {
    private string _scene = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"scene", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string scene
    {
      get { return _scene; }
      set { _scene = value; }
    }
    /// <summary>
    /// The string is written as UTF-8 with a length prefix, so its size in the save grows with the
    /// text. An empty value is skipped.
    /// </summary>
    private string _CSV = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"CSV", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string CSV
    {
      get { return _CSV; }
      set { _CSV = value; }
    }
    /// <summary>
    /// A signed int with default 0; a row of 0 is not written.
    /// </summary>
    private int _row = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"row", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int row
    {
      get { return _row; }
      set { _row = value; }
    }
    /// <summary>
    /// Repeated IntIntPair messages under tag 4. The list is get-only and is filled in place when
    /// the record loads.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSave.IntIntPair> _projectIDs = new global::System.Collections.Generic.List<PlayerSave.IntIntPair>();
    [global::ProtoBuf.ProtoMember(4, Name=@"projectIDs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.IntIntPair> projectIDs
    {
      get { return _projectIDs; }
    }

    /// <summary>
    /// Tag 5 keeps this list apart from projectIDs even though both hold IntIntPair. Swapping the
    /// two tags would silently load each list into the other.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSave.IntIntPair> _questIDs = new global::System.Collections.Generic.List<PlayerSave.IntIntPair>();
    [global::ProtoBuf.ProtoMember(5, Name=@"questIDs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.IntIntPair> questIDs
    {
      get { return _questIDs; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Holds one ListCustomizations per entry in npcList. NPCDefinitionList and NPCDetailsList use
    /// the same member name and tag with different element types, so only the declared type decides
    /// how the bytes at tag 1 are read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NPCCustomizationsList")]
  public class NPCCustomizationsList : global::ProtoBuf.IExtensible
  {

    private readonly global::System.Collections.Generic.List<PlayerSave.ListCustomizations> _npcList = new global::System.Collections.Generic.List<PlayerSave.ListCustomizations>();
    [global::ProtoBuf.ProtoMember(1, Name=@"npcList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.ListCustomizations> npcList
    {
      get { return _npcList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// One NPC's stored identity and stats, with tags 1 to 9. Like every contract here, these tags
    /// must stay fixed once saves exist.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NPCDefinition")]
  public class NPCDefinition : global::ProtoBuf.IExtensible
  {
    private string _firstName = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"firstName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string firstName
    {
      get { return _firstName; }
      set { _firstName = value; }
    }
    private string _lastName = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lastName
    {
      get { return _lastName; }
      set { _lastName = value; }
    }
    /// <summary>
    /// False is the default and is not written, so only NPCs with isMale set to true carry this
    /// field.
    /// </summary>
    private bool _isMale = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isMale", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isMale
    {
      get { return _isMale; }
      set { _isMale = value; }
    }
    /// <summary>
    /// profession is a plain int with no enum in the contract, so any value round-trips.
    /// </summary>
    private int _profession = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int profession
    {
      get { return _profession; }
      set { _profession = value; }
    }
    private float _fame = default(float);
    /// <summary>
    /// FixedSize stores the float as four bytes with wire type 5, giving the key (5 &lt;&lt; 3) | 5
    /// = 45. A fame of 0 equals the default and is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fame", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float fame
    {
      get { return _fame; }
      set { _fame = value; }
    }
    /// <summary>
    /// A signed int stored as a varint; the default 0 is omitted.
    /// </summary>
    private int _coupleValue = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"coupleValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int coupleValue
    {
      get { return _coupleValue; }
      set { _coupleValue = value; }
    }
    /// <summary>
    /// partner is an int with default 0, so 0 is not written. Nothing in this contract states which
    /// value means no partner.
    /// </summary>
    private int _partner = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"partner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int partner
    {
      get { return _partner; }
      set { _partner = value; }
    }
    /// <summary>
    /// style is another unconstrained int, omitted when 0.
    /// </summary>
    private int _style = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"style", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int style
    {
      get { return _style; }
      set { _style = value; }
    }
    /// <summary>
    /// index is data inside the message, not the position in NPCDefinitionList.npcList. The
    /// contract does not keep the two in step.
    /// </summary>
    private int _index = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Wrapper whose only member is the repeated NPCDefinition list on tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NPCDefinitionList")]
  public class NPCDefinitionList : global::ProtoBuf.IExtensible
  {

    private readonly global::System.Collections.Generic.List<PlayerSave.NPCDefinition> _npcList = new global::System.Collections.Generic.List<PlayerSave.NPCDefinition>();
    [global::ProtoBuf.ProtoMember(1, Name=@"npcList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.NPCDefinition> npcList
    {
      get { return _npcList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Per-NPC extra data made of a personality string and two float values. Each float is stored
    /// in fixed four-byte form.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NPCDetails")]
  public class NPCDetails : global::ProtoBuf.IExtensible
  {
    private string _personality = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"personality", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string personality
    {
      get { return _personality; }
      set { _personality = value; }
    }
    private float _fameLeech = default(float);
    /// <summary>
    /// Written as a four-byte float under the key (2 &lt;&lt; 3) | 5 = 21, and skipped when it
    /// equals 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fameLeech", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float fameLeech
    {
      get { return _fameLeech; }
      set { _fameLeech = value; }
    }
    private float _fameBucket = default(float);
    /// <summary>
    /// Same fixed four-byte encoding on tag 3, with key 29.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fameBucket", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float fameBucket
    {
      get { return _fameBucket; }
      set { _fameBucket = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Wrapper for the NPCDetails list on tag 1, using the same member name as the other NPC list
    /// wrappers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NPCDetailsList")]
  public class NPCDetailsList : global::ProtoBuf.IExtensible
  {

    private readonly global::System.Collections.Generic.List<PlayerSave.NPCDetails> _npcList = new global::System.Collections.Generic.List<PlayerSave.NPCDetails>();
    [global::ProtoBuf.ProtoMember(1, Name=@"npcList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.NPCDetails> npcList
    {
      get { return _npcList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Each entry is a ListListCustomizations, which wraps a list of ListCustomizations. The result
    /// is a list of lists of lists.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NPCOwnedCustomizationsList")]
  public class NPCOwnedCustomizationsList : global::ProtoBuf.IExtensible
  {

    private readonly global::System.Collections.Generic.List<PlayerSave.ListListCustomizations> _npcList = new global::System.Collections.Generic.List<PlayerSave.ListListCustomizations>();
    [global::ProtoBuf.ProtoMember(1, Name=@"npcList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.ListListCustomizations> npcList
    {
      get { return _npcList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// One limited-time sale. Its name, start and end times and purchase state are stored as
    /// independent fields, and the contract does not check that they agree with each other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneTimeSale")]
  public class OneTimeSale : global::ProtoBuf.IExtensible
  {
    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private long _startTime = default(long);
    /// <summary>
    /// These times are 64-bit longs, unlike the uint start times in the project and quest records.
    /// A positive value up to 2^35 - 1 fits in five varint bytes, larger ones need more, and a
    /// negative one takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private bool _purchased = default(bool);
    /// <summary>
    /// False is skipped on write, so an unpurchased sale adds no bytes for this field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"purchased", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool purchased
    {
      get { return _purchased; }
      set { _purchased = value; }
    }
    private long _purchaseTime = default(long);
    /// <summary>
    /// Omitted while 0, so a sale that was never bought normally carries no purchaseTime.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"purchaseTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long purchaseTime
    {
      get { return _purchaseTime; }
      set { _purchaseTime = value; }
    }
    private long _endTime = default(long);
    /// <summary>
    /// Encoded like startTime, as a signed 64-bit varint with 0 left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Holds the list of OneTimeSale records plus one string. The two members sit on separate tags
    /// and are read independently.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneTimeSales")]
  public class OneTimeSales : global::ProtoBuf.IExtensible
  {

    private readonly global::System.Collections.Generic.List<PlayerSave.OneTimeSale> _oneTimeSales = new global::System.Collections.Generic.List<PlayerSave.OneTimeSale>();
    [global::ProtoBuf.ProtoMember(1, Name=@"oneTimeSales", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.OneTimeSale> oneTimeSales
    {
      get { return _oneTimeSales; }
    }

    /// <summary>
    /// An empty string is the default, so nothing is written until a value is set.
    /// </summary>
    private string _lastUnlockedSpecialVideo = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastUnlockedSpecialVideo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lastUnlockedSpecialVideo
    {
      get { return _lastUnlockedSpecialVideo; }
      set { _lastUnlockedSpecialVideo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// A player's clothing record: a first name, the equipped pairs on tag 2, four lists of
    /// IntListCustomizationPair and a 64-bit time.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerClothingData")]
  public class PlayerClothingData : global::ProtoBuf.IExtensible
  {
    private string _firstName = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"firstName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string firstName
    {
      get { return _firstName; }
      set { _firstName = value; }
    }
    /// <summary>
    /// Holds IntCustomizationPair entries at tag 2. PlayerCurrentClothing keeps the same element
    /// type at tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSave.IntCustomizationPair> _playerCustomizations = new global::System.Collections.Generic.List<PlayerSave.IntCustomizationPair>();
    [global::ProtoBuf.ProtoMember(2, Name=@"playerCustomizations", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.IntCustomizationPair> playerCustomizations
    {
      get { return _playerCustomizations; }
    }

    /// <summary>
    /// ownedCustomizations and the three lists after it share one element type, so only their tags
    /// 3 to 6 keep them apart in the stream.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSave.IntListCustomizationPair> _ownedCustomizations = new global::System.Collections.Generic.List<PlayerSave.IntListCustomizationPair>();
    [global::ProtoBuf.ProtoMember(3, Name=@"ownedCustomizations", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.IntListCustomizationPair> ownedCustomizations
    {
      get { return _ownedCustomizations; }
    }

    /// <summary>
    /// Tag 4. Reordering these list tags would load owned colors into another list without any
    /// error.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSave.IntListCustomizationPair> _ownedColors = new global::System.Collections.Generic.List<PlayerSave.IntListCustomizationPair>();
    [global::ProtoBuf.ProtoMember(4, Name=@"ownedColors", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.IntListCustomizationPair> ownedColors
    {
      get { return _ownedColors; }
    }

    /// <summary>
    /// Tag 5. Like every list here it is never null and is appended to on load.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSave.IntListCustomizationPair> _availableCustomizations = new global::System.Collections.Generic.List<PlayerSave.IntListCustomizationPair>();
    [global::ProtoBuf.ProtoMember(5, Name=@"availableCustomizations", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.IntListCustomizationPair> availableCustomizations
    {
      get { return _availableCustomizations; }
    }

    /// <summary>
    /// Tag 6, the last of the four IntListCustomizationPair lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSave.IntListCustomizationPair> _availableColors = new global::System.Collections.Generic.List<PlayerSave.IntListCustomizationPair>();
    [global::ProtoBuf.ProtoMember(6, Name=@"availableColors", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.IntListCustomizationPair> availableColors
    {
      get { return _availableColors; }
    }

    private long _lastDressedTime = default(long);
    /// <summary>
    /// A signed 64-bit varint; 0 is omitted, so a record that was never dressed carries no time.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"lastDressedTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long lastDressedTime
    {
      get { return _lastDressedTime; }
      set { _lastDressedTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

    /// <summary>
    /// Carries only the equipped list, at tag 1, whereas PlayerClothingData keeps the same list
    /// type at tag 2. The two messages therefore cannot be read as each other even when their
    /// content matches.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerCurrentClothing")]
  public class PlayerCurrentClothing : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// A get-only list filled in place; an empty list writes no bytes, so an empty
    /// PlayerCurrentClothing serializes to zero bytes unless the extension object holds fields.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlayerSave.IntCustomizationPair> _playerCustomizations = new global::System.Collections.Generic.List<PlayerSave.IntCustomizationPair>();
    [global::ProtoBuf.ProtoMember(1, Name=@"playerCustomizations", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerSave.IntCustomizationPair> playerCustomizations
    {
      get { return _playerCustomizations; }
    }

    /// <summary>
    /// Unknown-field store, created on first need like the others in this namespace.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
