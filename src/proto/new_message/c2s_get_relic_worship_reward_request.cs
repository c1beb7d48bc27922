/*
 * Client-to-server protobuf-net message with a required city_id and a required signed reward_type;
 * s2c_get_relic_worship_reward_response carries both next to an error_code and a reward_count.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"c2s_get_relic_worship_reward_request"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_relic_worship_reward_request")]
    public class c2s_get_relic_worship_reward_request : global::ProtoBuf.IExtensible
    {
	    public c2s_get_relic_worship_reward_request() {}
	    
	    private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
	
	    private int _reward_type;
		/// <summary>
		/// reward_type is a signed varint under key byte 0x10; a value from 0 to 127 takes one
		/// byte, and -1 takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reward_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reward_type
		{
			get { return _reward_type; }
			set { _reward_type = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
