/*
 * Server-to-client protobuf-net message with two required unsigned fields, error_id and then
 * payid, the field c2s_buy_gift_request also sends.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"s2c_buy_gift_response_notify"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_buy_gift_response_notify")]
    public class s2c_buy_gift_response_notify : global::ProtoBuf.IExtensible
    {
	    public s2c_buy_gift_response_notify() {}
	    
	    private uint _error_id;
		/// <summary>
		/// error_id is unsigned here, while the relic, reward and goal responses use a signed int
		/// error_code, so no negative code fits in this field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
	
	    private uint _payid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"payid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint payid
		{
			get { return _payid; }
			set { _payid = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
