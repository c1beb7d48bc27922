/*
 * Client-to-server protobuf-net message with one required unsigned payid, a field that
 * s2c_buy_gift_response_notify also carries.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"c2s_buy_gift_request"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_buy_gift_request")]
    public class c2s_buy_gift_request : global::ProtoBuf.IExtensible
    {
	    public c2s_buy_gift_request() {}
	    
	    private uint _payid;
		/// <summary>
		/// Field 1 as a varint uses key byte 0x08; a payid of 300 then follows as 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"payid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint payid
		{
			get { return _payid; }
			set { _payid = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
