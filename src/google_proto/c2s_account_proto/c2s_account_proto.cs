/*
 * Defines the protobuf-net contracts for account registration: the request the client sends and
 * the response the server returns. Fields are matched on the wire by their numbers, not their
 * names, so the numbers must stay in step with the server's definitions. Each class keeps an
 * extension object, so fields it does not declare survive a read followed by a write.
 */
using System;
namespace google_proto.c2s_account_proto
{
    [global::ProtoBuf.ProtoContract(Name="c2s_account_register_request")]
  [Serializable]
    public class c2s_account_register_request : global::ProtoBuf.IExtensible
    {
        public c2s_account_register_request() {}

        private string _name = default(string);
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it holds its default value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _password = default(string);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "password", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }

        private google_proto.message_common.account_type _type = default(google_proto.message_common.account_type);
        /// <summary>
        /// The account_type enum travels as a varint of its numeric value, so its members must keep
        /// the numbers the server expects.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public google_proto.message_common.account_type type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject only when createIfMissing is true. It
        /// holds fields read from the wire that this contract does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name="s2c_account_register_response")]
  [Serializable]
    public class s2c_account_register_response : global::ProtoBuf.IExtensible
    {
        public s2c_account_register_response() {}
        
        private int _register_errorcode = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="register_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int register_errorcode
        {
            get { return _register_errorcode; }
            set { _register_errorcode = value; }
        }

        private ulong _user_id = default(ulong);
        /// <summary>
        /// FixedSize writes this ulong as eight bytes whatever its value. The user_id fields of
        /// c2s_enter_map_request and c2s_quit_map_request are varints instead, so each side must
        /// decode with the matching format.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        /// <summary>
        /// A signed varint. A negative server id would take ten bytes on the wire.
        /// </summary>
        private int _server_id = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int server_id
        {
            get { return _server_id; }
            set { _server_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  

}
