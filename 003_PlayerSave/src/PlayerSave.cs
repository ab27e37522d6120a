/*
 * Defines protobuf-net data contracts for saved state: song records with optional rap text,
 * rating-prompt fields, script timers, tasks, store views, furniture stock, gifts, and vote and
 * bracket notices. Each class is a plain bag of properties. The ProtoMember numbers, not the
 * names, decide the binary layout, so a number must never be changed or reused once data has been
 * written with it. Classes nest: SongInfo holds a RapData, SaveGroup holds SaveSections,
 * ScriptManagerData holds ScriptTimerInfo entries, and TaskManagerSaveData holds ActiveCategory
 * entries. Scalars equal to their DefaultValue are not written, and reading fills only the fields
 * present, so absent fields keep their initializer values.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace PlayerSave {
  #region Messages

  /// <summary>
  /// Rap text for one song, nested in SongInfo as field 13. Repeated strings keep their order on
  /// the wire, so lines[0] is still lines[0] after a round trip.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RapData")]
  public class RapData : global::ProtoBuf.IExtensible
  {
    public RapData() {}
    
    /// <summary>
    /// Starts as the empty string. Because of DefaultValue(""), an empty title writes no bytes, and
    /// a title missing from the input leaves this initializer in place, so a loaded object has an
    /// empty title rather than null.
    /// </summary>
    private string _title = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    /// <summary>
    /// The list is created once and exposed without a setter, so protobuf-net adds decoded items to
    /// this same instance and it is never null. Merging into an object that already has lines
    /// appends the decoded lines after the existing ones instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _lines = new global::System.Collections.Generic.List<string>();
    /// <summary>
    /// Each element is written as its own field-2 entry. An empty list writes nothing and reads
    /// back empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"lines", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> lines
    {
      get { return _lines; }
    }

    private string _mixtapeMode = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mixtapeMode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mixtapeMode
    {
      get { return _mixtapeMode; }
      set { _mixtapeMode = value; }
    }
    /// <summary>
    /// False is the declared default, so only true produces bytes. A saved false and an absent
    /// field both read back as false.
    /// </summary>
    private bool _allLyricsRandom = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"allLyricsRandom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool allLyricsRandom
    {
      get { return _allLyricsRandom; }
      set { _allLyricsRandom = value; }
    }
    private string _mixtapeTheme = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mixtapeTheme", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mixtapeTheme
    {
      get { return _mixtapeTheme; }
      set { _mixtapeTheme = value; }
    }
    /// <summary>
    /// Follows the same rules as lines: getter-only, never null, filled in wire order, and appended
    /// to when merging into an existing object.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _raplibWordChoices = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(6, Name=@"raplibWordChoices", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> raplibWordChoices
    {
      get { return _raplibWordChoices; }
    }

    /// <summary>
    /// Stores fields that this class does not declare, captured during reading. If data written by
    /// a contract with more members is read and written again, those unknown fields are carried
    /// along instead of dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this. With createIfMissing false, the result can be null when nothing
    /// unknown was read. With true, the helper creates the store and keeps it in extensionObject
    /// through the ref argument.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A standalone message with a long value, a version string and two flags. None of the shown
  /// classes nests it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RateMeData")]
  public class RateMeData : global::ProtoBuf.IExtensible
  {
    public RateMeData() {}
    
    private long _nextCanRateMeTime = default(long);
    /// <summary>
    /// TwosComplement writes the long as a plain varint. Small positive values take a few bytes,
    /// but any negative value takes ten. Zero is the default and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nextCanRateMeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long nextCanRateMeTime
    {
      get { return _nextCanRateMeTime; }
      set { _nextCanRateMeTime = value; }
    }
    /// <summary>
    /// Empty until assigned. It is stored as a length-prefixed UTF-8 string, and no comparison or
    /// parsing of it happens in this class.
    /// </summary>
    private string _lastKnownVersion = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastKnownVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lastKnownVersion
    {
      get { return _lastKnownVersion; }
      set { _lastKnownVersion = value; }
    }
    /// <summary>
    /// didRateMe and doRateMe are separate fields 3 and 4, each defaulting to false. Any
    /// combination of the two survives a round trip, and nothing here ties one to the other.
    /// </summary>
    private bool _didRateMe = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"didRateMe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool didRateMe
    {
      get { return _didRateMe; }
      set { _didRateMe = value; }
    }
    private bool _doRateMe = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"doRateMe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool doRateMe
    {
      get { return _doRateMe; }
      set { _doRateMe = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs an int hash with a list of row numbers. This class never computes the hash; it only
  /// stores whatever value callers assign.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecentNonPromoCSV")]
  public class RecentNonPromoCSV : global::ProtoBuf.IExtensible
  {
    public RecentNonPromoCSV() {}
    
    private int _csvHash = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"csvHash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int csvHash
    {
      get { return _csvHash; }
      set { _csvHash = value; }
    }
    /// <summary>
    /// Getter-only and never null, like the other lists in this file.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _rows = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// This list is not marked Packed, so each row carries its own tag. For example, rows [3, 7] is
    /// written as tag, 3, tag, 7, which is four bytes. The lists in StoreSaveData use the packed
    /// form instead.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"rows", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> rows
    {
      get { return _rows; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A named container of SaveSection entries. Each section is written in list order as a
  /// length-prefixed nested message under field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SaveGroup")]
  public class SaveGroup : global::ProtoBuf.IExtensible
  {
    public SaveGroup() {}
    
    private string _groupName = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string groupName
    {
      get { return _groupName; }
      set { _groupName = value; }
    }
    /// <summary>
    /// Never null. Sections read back in the order they were written, and merging into an existing
    /// group appends them after its current sections.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SaveSection> _sections = new global::System.Collections.Generic.List<SaveSection>();
    [global::ProtoBuf.ProtoMember(2, Name=@"sections", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SaveSection> sections
    {
      get { return _sections; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs an int type id with a raw byte payload. The contract stores the bytes as given and never
  /// parses them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SaveSection")]
  public class SaveSection : global::ProtoBuf.IExtensible
  {
    public SaveSection() {}
    
    /// <summary>
    /// Zero is the default and is not written, so a section with typeId 0 and a section with no
    /// typeId field read back the same.
    /// </summary>
    private int _typeId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int typeId
    {
      get { return _typeId; }
      set { _typeId = value; }
    }
    /// <summary>
    /// Null by default, and a null payload writes nothing. Reading a section without field 2
    /// therefore leaves componentData null, and callers need to check before reading its length.
    /// </summary>
    private byte[] _componentData = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"componentData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] componentData
    {
      get { return _componentData; }
      set { _componentData = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a list of timer entries plus an int priority.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScriptManagerData")]
  public class ScriptManagerData : global::ProtoBuf.IExtensible
  {
    public ScriptManagerData() {}
    
    /// <summary>
    /// Each ScriptTimerInfo is written as its own nested message in list order. The list is never
    /// null and is appended to on merge.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ScriptTimerInfo> _timers = new global::System.Collections.Generic.List<ScriptTimerInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"timers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ScriptTimerInfo> timers
    {
      get { return _timers; }
    }

    /// <summary>
    /// A varint on the wire. Zero is the default and is skipped, and a negative priority costs ten
    /// bytes.
    /// </summary>
    private int _priority = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int priority
    {
      get { return _priority; }
      set { _priority = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One timer, keyed by a string id, with an unsigned finish value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScriptTimerInfo")]
  public class ScriptTimerInfo : global::ProtoBuf.IExtensible
  {
    public ScriptTimerInfo() {}
    
    /// <summary>
    /// Nothing here enforces that ids are unique within a ScriptManagerData list, so two entries
    /// with the same timerId can both be stored and read back.
    /// </summary>
    private string _timerId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"timerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string timerId
    {
      get { return _timerId; }
      set { _timerId = value; }
    }
    private uint _finishTime = default(uint);
    /// <summary>
    /// A uint written as a varint. Values up to 127 take one byte, and the largest value,
    /// 4294967295, takes five. Zero is not written, so finishTime 0 and a missing field are
    /// indistinguishable after reading.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"finishTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint finishTime
    {
      get { return _finishTime; }
      set { _finishTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs the zenmetorID string with a list of key strings.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SentGifts")]
  public class SentGifts : global::ProtoBuf.IExtensible
  {
    public SentGifts() {}
    
    private string _zenmetorID = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"zenmetorID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorID
    {
      get { return _zenmetorID; }
      set { _zenmetorID = value; }
    }
    /// <summary>
    /// Never null. Keys keep their order, duplicates are stored as separate entries, and merging
    /// appends.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _customizationKeys = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"customizationKeys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> customizationKeys
    {
      get { return _customizationKeys; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A record of one finished bracket result for an album: a creation value, two ranks, a song
  /// count and an acknowledged flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SongFinishedBracketChangeMessageSaveData")]
  public class SongFinishedBracketChangeMessageSaveData : global::ProtoBuf.IExtensible
  {
    public SongFinishedBracketChangeMessageSaveData() {}
    
    private string _albumID = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"albumID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string albumID
    {
      get { return _albumID; }
      set { _albumID = value; }
    }
    private long _dateCreated = default(long);
    /// <summary>
    /// A long written as a varint. The unit is not fixed by this class; it stores whatever callers
    /// put in.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated
    {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    private int _finalBracketRank = default(int);
    /// <summary>
    /// finalBracketRank and finalGlobalRank are plain ints. A rank of 0 equals the default and is
    /// not written, so after loading it cannot be told apart from a rank that was never set. A
    /// negative rank takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"finalBracketRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int finalBracketRank
    {
      get { return _finalBracketRank; }
      set { _finalBracketRank = value; }
    }
    private int _finalGlobalRank = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"finalGlobalRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int finalGlobalRank
    {
      get { return _finalGlobalRank; }
      set { _finalGlobalRank = value; }
    }
    private bool _acknowledged = default(bool);
    /// <summary>
    /// Defaults to false, so only an acknowledged record writes field 5.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"acknowledged", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool acknowledged
    {
      get { return _acknowledged; }
      set { _acknowledged = value; }
    }
    private int _bracketSongCount = default(int);
    /// <summary>
    /// Stored independently of the ranks; nothing here checks that finalBracketRank is within
    /// bracketSongCount.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bracketSongCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bracketSongCount
    {
      get { return _bracketSongCount; }
      set { _bracketSongCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The largest message in this file, with fourteen fields. Field numbers run from 1 to 14 in
  /// declaration order, and readers match values by those numbers, so reordering the properties in
  /// source does not change the layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SongInfo")]
  public class SongInfo : global::ProtoBuf.IExtensible
  {
    public SongInfo() {}
    
    private string _songName = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"songName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string songName
    {
      get { return _songName; }
      set { _songName = value; }
    }
    private string _songDescription1 = string.Empty;
    /// <summary>
    /// songDescription1 and songDescription2 are two separate strings, fields 2 and 3. Either can
    /// be empty, and an empty one writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"songDescription1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string songDescription1
    {
      get { return _songDescription1; }
      set { _songDescription1 = value; }
    }
    private string _songDescription2 = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"songDescription2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string songDescription2
    {
      get { return _songDescription2; }
      set { _songDescription2 = value; }
    }
    private int _songSales = default(int);
    /// <summary>
    /// A plain int. Values above 2147483647 cannot be held here, while serverSideVoterSales uses a
    /// long.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"songSales", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int songSales
    {
      get { return _songSales; }
      set { _songSales = value; }
    }
    private bool _isGeneric = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isGeneric", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isGeneric
    {
      get { return _isGeneric; }
      set { _isGeneric = value; }
    }
    /// <summary>
    /// isGeneric and isFinished default to false and are written only when true.
    /// </summary>
    private bool _isFinished = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isFinished", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isFinished
    {
      get { return _isFinished; }
      set { _isFinished = value; }
    }
    /// <summary>
    /// Never null, and each PromoProject is written as a nested message in list order. Merging into
    /// an existing SongInfo appends to the cycle rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PromoProject> _projectCycle = new global::System.Collections.Generic.List<PromoProject>();
    [global::ProtoBuf.ProtoMember(7, Name=@"projectCycle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PromoProject> projectCycle
    {
      get { return _projectCycle; }
    }

    private string _albumID = string.Empty;
    /// <summary>
    /// A plain string. Nothing here links it to the albumID fields of the two message classes
    /// below.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"albumID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string albumID
    {
      get { return _albumID; }
      set { _albumID = value; }
    }
    private int _bracketWeight = default(int);
    /// <summary>
    /// Zero is the default and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"bracketWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bracketWeight
    {
      get { return _bracketWeight; }
      set { _bracketWeight = value; }
    }
    private string _bracketKey = string.Empty;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"bracketKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string bracketKey
    {
      get { return _bracketKey; }
      set { _bracketKey = value; }
    }
    private long _serverSideVoterSales = default(long);
    /// <summary>
    /// A long written as a varint. Any negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"serverSideVoterSales", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long serverSideVoterSales
    {
      get { return _serverSideVoterSales; }
      set { _serverSideVoterSales = value; }
    }
    private string _globalKey = string.Empty;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"globalKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string globalKey
    {
      get { return _globalKey; }
      set { _globalKey = value; }
    }
    private PlayerSave.RapData _rap = null;
    /// <summary>
    /// Null by default. A song without rap data writes no field 13 and reads back with rap null, so
    /// callers must check for null. When it is set, the whole RapData is written as one
    /// length-prefixed nested message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"rap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PlayerSave.RapData rap
    {
      get { return _rap; }
      set { _rap = value; }
    }
    private int _startingProject = default(int);
    /// <summary>
    /// An int index or count stored as given; nothing here checks it against projectCycle.Count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"startingProject", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int startingProject
    {
      get { return _startingProject; }
      set { _startingProject = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A notice about votes on one album, with a creation value, vote counts, sales from votes, and
  /// acknowledged and expired flags.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SongVoteReceivedMessage")]
  public class SongVoteReceivedMessage : global::ProtoBuf.IExtensible
  {
    public SongVoteReceivedMessage() {}
    
    private string _albumID = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"albumID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string albumID
    {
      get { return _albumID; }
      set { _albumID = value; }
    }
    private long _dateCreated = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated
    {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    private int _newVotes = default(int);
    /// <summary>
    /// newVotes and currentVotes are independent ints. No code here adds one into the other or
    /// checks that they agree.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"newVotes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int newVotes
    {
      get { return _newVotes; }
      set { _newVotes = value; }
    }
    private int _currentVotes = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"currentVotes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentVotes
    {
      get { return _currentVotes; }
      set { _currentVotes = value; }
    }
    private bool _acknowledged = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"acknowledged", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool acknowledged
    {
      get { return _acknowledged; }
      set { _acknowledged = value; }
    }
    private long _currentServerSalesFromVotes = default(long);
    /// <summary>
    /// A long. Zero is the default and is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"currentServerSalesFromVotes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long currentServerSalesFromVotes
    {
      get { return _currentServerSalesFromVotes; }
      set { _currentServerSalesFromVotes = value; }
    }
    private bool _songExpired = default(bool);
    /// <summary>
    /// Defaults to false and is independent of acknowledged, so all four combinations of the two
    /// flags round-trip.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"songExpired", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool songExpired
    {
      get { return _songExpired; }
      set { _songExpired = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One stored furniture entry: an unsigned id and an unsigned quantity.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoredFurnitureItem")]
  public class StoredFurnitureItem : global::ProtoBuf.IExtensible
  {
    public StoredFurnitureItem() {}
    
    private uint _id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _quantity = default(uint);
    /// <summary>
    /// Being a uint, quantity cannot hold a negative count. Unchecked C# arithmetic that drops
    /// below zero wraps to a large value, which this property would then store as-is. A quantity of
    /// 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint quantity
    {
      get { return _quantity; }
      set { _quantity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two lists of int ids, both written in packed form.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoreSaveData")]
  public class StoreSaveData : global::ProtoBuf.IExtensible
  {
    public StoreSaveData() {}
    
    private readonly global::System.Collections.Generic.List<int> _seenCribItems = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Packed puts all elements in one length-prefixed block under a single tag. For example, [3,
    /// 7, 300] becomes one tag byte, one length byte, and then 1 + 1 + 2 value bytes, six bytes in
    /// total, where the unpacked form would take seven. Duplicate ids are kept as separate
    /// elements.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"seenCribItems", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public global::System.Collections.Generic.List<int> seenCribItems
    {
      get { return _seenCribItems; }
    }

    private readonly global::System.Collections.Generic.List<int> _seenClothingItems = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Packed in the same way as seenCribItems. An empty list writes no tag at all and reads back
    /// empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"seenClothingItems", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public global::System.Collections.Generic.List<int> seenClothingItems
    {
      get { return _seenClothingItems; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single string key with a string value. Nothing here forbids an empty key, and an empty key
  /// or value writes nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StringStringPair")]
  public class StringStringPair : global::ProtoBuf.IExtensible
  {
    public StringStringPair() {}
    
    private string _key = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }
    private string _value = string.Empty;
    /// <summary>
    /// Inside the setter below, value is the incoming argument, so _value = value assigns the new
    /// string; this.value would name the property itself.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string value
    {
      get { return _value; }
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a list of ActiveCategory entries as field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskManagerSaveData")]
  public class TaskManagerSaveData : global::ProtoBuf.IExtensible
  {
    public TaskManagerSaveData() {}
    
    /// <summary>
    /// Never null. Categories keep their list order, and merging appends.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActiveCategory> _activeCategories = new global::System.Collections.Generic.List<ActiveCategory>();
    [global::ProtoBuf.ProtoMember(1, Name=@"activeCategories", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActiveCategory> activeCategories
    {
      get { return _activeCategories; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// State for one task: a click count, an unsigned cooldown and two flags.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskSaveData")]
  public class TaskSaveData : global::ProtoBuf.IExtensible
  {
    public TaskSaveData() {}
    
    private int _totalClicks = default(int);
    /// <summary>
    /// A plain int. Zero is not written, and negative counts cost ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"totalClicks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalClicks
    {
      get { return _totalClicks; }
      set { _totalClicks = value; }
    }
    private uint _cooldownLeft = default(uint);
    /// <summary>
    /// A uint, so it cannot go below zero. An unchecked decrement past zero wraps to 4294967295
    /// rather than stopping at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cooldownLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cooldownLeft
    {
      get { return _cooldownLeft; }
      set { _cooldownLeft = value; }
    }
    private bool _isActive = default(bool);
    /// <summary>
    /// isActive and isDisabled are separate fields 3 and 4. Both can be true at once, since nothing
    /// in this class relates them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isActive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isActive
    {
      get { return _isActive; }
      set { _isActive = value; }
    }
    private bool _isDisabled = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isDisabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isDisabled
    {
      get { return _isDisabled; }
      set { _isDisabled = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
}
