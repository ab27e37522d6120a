/*
 * Holds one leaderboard row as a protobuf-net message: album id, score, rank and vote count, as
 * optional fields numbered 1 to 4. A field equal to its default (an empty string or zero) is left
 * off the wire, so an empty id or a zero score adds no bytes.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace AppProtos
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LeaderboardEntry")]
  public class LeaderboardEntry : global::ProtoBuf.IExtensible
  {
    private string _albumId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"albumId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string albumId
    {
      get { return _albumId; }
      set { _albumId = value; }
    }

    /// <summary>
    /// Field number 2 is what identifies score on the wire. Renumbering it, or reusing the number,
    /// breaks decoding of data written with the old layout.
    /// </summary>
    private double _score = default;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double score
    {
      get { return _score; }
      set { _score = value; }
    }

    private int _rank = default;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }

    private int _voteCounter = default;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"voteCounter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int voteCounter
    {
      get { return _voteCounter; }
      set { _voteCounter = value; }
    }

    /// <summary>
    /// Keeps any fields this contract does not declare when an instance is read, so they are
    /// written out again instead of being lost.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
