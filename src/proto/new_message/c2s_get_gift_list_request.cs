/*
 * Client-to-server protobuf-net message with one required unsigned user_id;
 * s2c_get_gift_list_response_notify, named alike, has no user_id field.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"c2s_get_gift_list_request"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_gift_list_request")]
    public class c2s_get_gift_list_request : global::ProtoBuf.IExtensible
    {
	    public c2s_get_gift_list_request() {}
	    
	    private uint _user_id;
		/// <summary>
		/// user_id is 32-bit unsigned; values up to 127 take one byte after the key byte 0x08.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
