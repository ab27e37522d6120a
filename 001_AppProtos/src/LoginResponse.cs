/*
 * Returns the result of a login as a protobuf-net message. It holds a security header, the list of
 * users, a status saying whether a user was created or found, and an optional error.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace AppProtos
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LoginResponse")]
  public class LoginResponse : global::ProtoBuf.IExtensible
  {
    private AppProtos.PayloadSecurity _payloadSecurity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }

    /// <summary>
    /// A read-only list that protobuf-net fills in place. It is never null and may hold zero, one
    /// or several users.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AppProtos.User> _users = new global::System.Collections.Generic.List<AppProtos.User>();
    [global::ProtoBuf.ProtoMember(2, Name = @"users", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AppProtos.User> users
    {
      get { return _users; }
    }

    /// <summary>
    /// NewUserCreated is the default, so that status is never written. A reader with no field 3
    /// reports NewUserCreated, which means an absent status and a new user look the same.
    /// </summary>
    private AppProtos.LoginResponse.Status _status = AppProtos.LoginResponse.Status.NewUserCreated;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AppProtos.LoginResponse.Status.NewUserCreated)]
    public AppProtos.LoginResponse.Status status
    {
      get { return _status; }
      set { _status = value; }
    }

    private AppProtos.Error _error = default;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AppProtos.Error error
    {
      get { return _error; }
      set { _error = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// Wire values start at 1 and no member is assigned 0, so only 1 and 2 are named. A Status
    /// variable left at default(Status) holds an unnamed 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Status")]
    public enum Status
    {
            
      [global::ProtoBuf.ProtoEnum(Name = @"NewUserCreated")]
      NewUserCreated = 1,
            
      [global::ProtoBuf.ProtoEnum(Name = @"ExistingUserFound")]
      ExistingUserFound = 2,
    }

  }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
