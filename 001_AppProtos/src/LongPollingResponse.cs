/*
 * Holds one reply to a long-polling call as a protobuf-net message. It has a security header, an
 * optional error, a timeout flag and thirteen repeated notification lists in fields 4 through 16.
 * Lists of types named NotificationServer come first, then those named NotificationUser. Each list
 * is created with the response and has only a getter, so a reader always gets a list, which is
 * empty when its field was absent.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace AppProtos
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LongPollingResponse")]
  public class LongPollingResponse : global::ProtoBuf.IExtensible
  {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    private AppProtos.Error _error;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error
    {
        get { return _error; }
        set { _error = value; }
    }

    /// <summary>
    /// False by default and then not written. Only a reply with timeout set to true carries field
    /// 3.
    /// </summary>
    private bool _timeout = default;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"timeout", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool timeout
    {
      get { return _timeout; }
      set { _timeout = value; }
    }

    /// <summary>
    /// Repeated field 4. protobuf-net appends each decoded element to this existing list. Decoding
    /// into an instance that already holds items keeps the old items and adds the new ones after
    /// them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationServerGeneral> _notificationServerGenerals = new global::System.Collections.Generic.List<AppProtos.NotificationServerGeneral>();
    [global::ProtoBuf.ProtoMember(4, Name = @"notificationServerGenerals", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationServerGeneral> notificationServerGenerals
    {
      get { return _notificationServerGenerals; }
    }

    /// <summary>
    /// The gift, event and specific lists below follow the same pattern: one field number each,
    /// read-only, filled in place, and written only when non-empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationServerGift> _notificationServerGifts = new global::System.Collections.Generic.List<AppProtos.NotificationServerGift>();
    [global::ProtoBuf.ProtoMember(5, Name = @"notificationServerGifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationServerGift> notificationServerGifts
    {
      get { return _notificationServerGifts; }
    }

    private readonly global::System.Collections.Generic.List<AppProtos.NotificationServerEvent> _notificationServerEvents = new global::System.Collections.Generic.List<AppProtos.NotificationServerEvent>();
    [global::ProtoBuf.ProtoMember(6, Name = @"notificationServerEvents", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationServerEvent> notificationServerEvents
    {
      get { return _notificationServerEvents; }
    }

    /// <summary>
    /// Each list is written as repeated, non-packed message entries, one length-prefixed record per
    /// element. Three specific notifications produce three field-7 records.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationServerSpecific> _notificationServerSpecifics = new global::System.Collections.Generic.List<AppProtos.NotificationServerSpecific>();
    [global::ProtoBuf.ProtoMember(7, Name = @"notificationServerSpecifics", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationServerSpecific> notificationServerSpecifics
    {
      get { return _notificationServerSpecifics; }
    }

    private readonly global::System.Collections.Generic.List<AppProtos.NotificationServerSpecificGift> _notificationServerSpecificGifts = new global::System.Collections.Generic.List<AppProtos.NotificationServerSpecificGift>();
    [global::ProtoBuf.ProtoMember(8, Name = @"notificationServerSpecificGifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationServerSpecificGift> notificationServerSpecificGifts
    {
      get { return _notificationServerSpecificGifts; }
    }

    /// <summary>
    /// notificationServerSpecificGemses is the wire name of field 9. protobuf-net matches fields by
    /// number, so renaming the property keeps binary compatibility. The Name value still appears in
    /// any .proto schema that protobuf-net emits for this class.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationServerSpecificGems> _notificationServerSpecificGemses = new global::System.Collections.Generic.List<AppProtos.NotificationServerSpecificGems>();
    [global::ProtoBuf.ProtoMember(9, Name = @"notificationServerSpecificGemses", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationServerSpecificGems> notificationServerSpecificGemses
    {
      get { return _notificationServerSpecificGemses; }
    }

    /// <summary>
    /// From field 10 on, the lists carry types named NotificationUser, one field per kind, numbered
    /// 10 to 16.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserGiftGive> _notificationUserGiftGives = new global::System.Collections.Generic.List<AppProtos.NotificationUserGiftGive>();
    [global::ProtoBuf.ProtoMember(10, Name = @"notificationUserGiftGives", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserGiftGive> notificationUserGiftGives
    {
      get { return _notificationUserGiftGives; }
    }

    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserFriendInvite> _notificationUserFriendInvites = new global::System.Collections.Generic.List<AppProtos.NotificationUserFriendInvite>();
    [global::ProtoBuf.ProtoMember(11, Name = @"notificationUserFriendInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserFriendInvite> notificationUserFriendInvites
    {
      get { return _notificationUserFriendInvites; }
    }

    /// <summary>
    /// Order within each list is the order received on the wire. The contract neither sorts nor
    /// deduplicates entries, so two identical guild applications stay as two elements.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserGuildApply> _notificationUserGuildApplies = new global::System.Collections.Generic.List<AppProtos.NotificationUserGuildApply>();
    [global::ProtoBuf.ProtoMember(12, Name = @"notificationUserGuildApplies", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserGuildApply> notificationUserGuildApplies
    {
      get { return _notificationUserGuildApplies; }
    }

    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserGuildInvite> _notificationUserGuildInvites = new global::System.Collections.Generic.List<AppProtos.NotificationUserGuildInvite>();
    [global::ProtoBuf.ProtoMember(13, Name = @"notificationUserGuildInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserGuildInvite> notificationUserGuildInvites
    {
      get { return _notificationUserGuildInvites; }
    }

    /// <summary>
    /// Field numbers 4 to 16 are contiguous here. A new notification kind needs an unused number,
    /// because reusing one would make old data decode into the wrong list type or fail.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserPartyInvite> _notificationUserPartyInvites = new global::System.Collections.Generic.List<AppProtos.NotificationUserPartyInvite>();
    [global::ProtoBuf.ProtoMember(14, Name = @"notificationUserPartyInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserPartyInvite> notificationUserPartyInvites
    {
      get { return _notificationUserPartyInvites; }
    }

    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserAlbumBroadcast> _notificationUserAlbumBroadcasts = new global::System.Collections.Generic.List<AppProtos.NotificationUserAlbumBroadcast>();
    [global::ProtoBuf.ProtoMember(15, Name = @"notificationUserAlbumBroadcasts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserAlbumBroadcast> notificationUserAlbumBroadcasts
    {
      get { return _notificationUserAlbumBroadcasts; }
    }

    /// <summary>
    /// Private messages use field 16, the first number whose key needs two bytes on the wire. Keys
    /// for fields up to 15 fit in one byte.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.NotificationUserPrivateMsg> _notificationUserPrivateMsgs = new global::System.Collections.Generic.List<AppProtos.NotificationUserPrivateMsg>();
    [global::ProtoBuf.ProtoMember(16, Name = @"notificationUserPrivateMsgs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.NotificationUserPrivateMsg> notificationUserPrivateMsgs
    {
      get { return _notificationUserPrivateMsgs; }
    }

    /// <summary>
    /// Collects any fields beyond those declared, such as a notification list this contract lacks,
    /// so they survive a read and rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
