/*
 * Asks for RealRap records by id: a zenmetorId at tag 2 plus any number of realRapIds at tag 3,
 * wrapped with payload security at tag 1.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindRealRapRequest")]
    public partial class FindRealRapRequest : global::ProtoBuf.IExtensible
    {
        private AppProtos.PayloadSecurity _payloadSecurity = default(AppProtos.PayloadSecurity);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(AppProtos.PayloadSecurity))]
        public AppProtos.PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private string _zenmetorId = string.Empty;
        /// <summary>
        /// An empty zenmetorId equals the DefaultValue and is left off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zenmetorId
        {
            get { return _zenmetorId; }
            set { _zenmetorId = value; }
        }
        /// <summary>
        /// Each id is sent as its own tag-3 string, in list order, and an empty list sends none.
        /// The list is created with the object and cannot be replaced, so callers add to it instead
        /// of assigning.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _realRapIds = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(3, Name = @"realRapIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> realRapIds
        {
            get { return _realRapIds; }
        }

        /// <summary>
        /// Unknown tags read from the wire are kept here and written back on the next
        /// serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
