/*
 * Saves the state of the WordDef mini-game under protobuf-net tags 1 to 5: a nested
 * BaseMiniGameState, the game words, the current word index, per-player entries and a list of
 * definitions. All three lists are getter-only and are filled in place on load. The class does not
 * link them: curWordIndex is not checked against gameWords, and gameWords and gameWordDefinitions
 * may differ in length.
 */
namespace PlayerSave
{
  using global::System;
  using global::System.Collections.Generic;
  using global::ProtoBuf;

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WordDefMiniGameState")]
  public class WordDefMiniGameState : global::ProtoBuf.IExtensible
  {
    public WordDefMiniGameState() {}

    /// <summary>
    /// Starts as null. With DefaultValue(null), a null reference is not written, and if tag 1 is
    /// absent on load the field stays null, so readers must check it before use.
    /// </summary>
    private BaseMiniGameState _baseMiniGameState = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"baseMiniGameState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BaseMiniGameState baseMiniGameState
    {
      get { return _baseMiniGameState; }
      set { _baseMiniGameState = value; }
    }
    private readonly global::System.Collections.Generic.List<string> _gameWords = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"gameWords", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> gameWords
    {
      get { return _gameWords; }
    }

    private int _curWordIndex = default(int);
    /// <summary>
    /// A curWordIndex of 0 is omitted on write and loads as 0. A negative index would be written as
    /// a ten-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"curWordIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curWordIndex
    {
      get { return _curWordIndex; }
      set { _curWordIndex = value; }
    }
    /// <summary>
    /// Stores each WordDefPlayerInfo as a nested message. Nothing prevents two entries with the
    /// same zenmetorID.
    /// </summary>
    private readonly global::System.Collections.Generic.List<WordDefPlayerInfo> _wordDefPlayersInfo = new global::System.Collections.Generic.List<WordDefPlayerInfo>();
    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"wordDefPlayersInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<WordDefPlayerInfo> wordDefPlayersInfo
    {
      get { return _wordDefPlayersInfo; }
    }
    private readonly global::System.Collections.Generic.List<string> _gameWordDefinitions = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"gameWordDefinitions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> gameWordDefinitions
    {
      get { return _gameWordDefinitions; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
