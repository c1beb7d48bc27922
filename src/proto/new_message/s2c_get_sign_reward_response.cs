/*
 * Server-to-client protobuf-net message with eight required signed ints: an error_code, the index
 * and sign_opt pair also sent in c2s_get_sign_reward_request, and five sign fields that match
 * s2c_sign_info_response by name and type.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"s2c_get_sign_reward_response"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_sign_reward_response")]
    public class s2c_get_sign_reward_response : global::ProtoBuf.IExtensible
    {
	    public s2c_get_sign_reward_response() {}
	    
	    private int _error_code;
		/// <summary>
		/// Every field is required and so always written; with all eight at 0, the message is
		/// sixteen bytes, one key byte and one value byte per field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
	
	    private int _index;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
	
	    private int _sign_opt;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sign_opt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sign_opt
		{
			get { return _sign_opt; }
			set { _sign_opt = value; }
		}
	
	    private int _sign_index;
		/// <summary>
		/// sign_index, sign_today, csign_index, csign_count and next_sign_time sit at fields 4 to 8
		/// here but at 1 to 5 in s2c_sign_info_response, so reading one message's bytes as the
		/// other puts values into the wrong properties.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sign_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sign_index
		{
			get { return _sign_index; }
			set { _sign_index = value; }
		}
	
	    private int _sign_today;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"sign_today", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sign_today
		{
			get { return _sign_today; }
			set { _sign_today = value; }
		}
	
	    private int _csign_index;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"csign_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int csign_index
		{
			get { return _csign_index; }
			set { _csign_index = value; }
		}
	
	    private int _csign_count;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"csign_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int csign_count
		{
			get { return _csign_count; }
			set { _csign_count = value; }
		}
	
	    private int _next_sign_time;
		/// <summary>
		/// next_sign_time is a signed 32-bit int, so it cannot hold values above 2147483647.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"next_sign_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int next_sign_time
		{
			get { return _next_sign_time; }
			set { _next_sign_time = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
