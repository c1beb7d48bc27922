/*
 * Server-to-client protobuf-net message with four required fields: a signed error_code, the
 * city_id, a signed reward_type and a signed reward_count. city_id and reward_type have the same
 * names and types as in c2s_get_relic_worship_reward_request, but they sit at fields 2 and 3
 * rather than 1 and 2.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"s2c_get_relic_worship_reward_response"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_relic_worship_reward_response")]
    public class s2c_get_relic_worship_reward_response : global::ProtoBuf.IExtensible
    {
	    public s2c_get_relic_worship_reward_response() {}
	    
	    private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
	
	    private uint _city_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
	
	    private int _reward_type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reward_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reward_type
		{
			get { return _reward_type; }
			set { _reward_type = value; }
		}
	
	    private int _reward_count;
		/// <summary>
		/// reward_count is a signed varint; a count of 1 encodes as 0x20 0x01, while a negative
		/// count takes ten bytes after the key.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"reward_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reward_count
		{
			get { return _reward_count; }
			set { _reward_count = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
