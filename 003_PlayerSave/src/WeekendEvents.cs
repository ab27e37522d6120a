/*
 * Groups the saved weekend events: a currentEvent string under tag 1 and a repeated list of
 * WeekendEvent messages under tag 2. Nothing here ties currentEvent to the name of any entry, so
 * it can be empty or name an event that is not in the list.
 */
namespace PlayerSave
{
  using global::System;
  using global::System.Collections.Generic;
  using global::ProtoBuf;

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WeekendEvents")]
  public class WeekendEvents : global::ProtoBuf.IExtensible
  {
    public WeekendEvents() {}

    private string _currentEvent = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"currentEvent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string currentEvent
    {
      get { return _currentEvent; }
      set { _currentEvent = value; }
    }
    /// <summary>
    /// Each entry is written as a nested message. The getter-only list is filled in place on load,
    /// in the order the entries appear in the stream, and after anything already in it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<WeekendEvent> _events = new global::System.Collections.Generic.List<WeekendEvent>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"events", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<WeekendEvent> events
    {
      get { return _events; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
