/*
 * Server-to-client protobuf-net message with a required unsigned error_id, a repeated list of
 * unsigned gift ids, and a required unsigned leftTime.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto.new_message {
    //"s2c_get_gift_list_response_notify"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_gift_list_response_notify")]
    public class s2c_get_gift_list_response_notify : global::ProtoBuf.IExtensible
    {
	    public s2c_get_gift_list_response_notify() {}
	    
	    private uint _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
	
		private readonly global::System.Collections.Generic.List<uint> _giftIDlist = new global::System.Collections.Generic.List<uint>();
		/// <summary>
		/// giftIDlist is not packed, so each id is written with its own key byte 0x10; ids 5 and
		/// 300 encode as 0x10 0x05 0x10 0xAC 0x02. An empty list adds nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"giftIDlist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> giftIDlist
		{
			get { return _giftIDlist; }
		}
	
	    private uint _leftTime;
		/// <summary>
		/// leftTime is unsigned, so it cannot go below 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint leftTime
		{
			get { return _leftTime; }
			set { _leftTime = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
