/*
 * Server-to-client protobuf-net message with five required signed ints: sign_index, sign_today,
 * csign_index, csign_count and next_sign_time. s2c_get_sign_reward_response carries the same five
 * at fields 4 to 8.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"s2c_sign_info_response"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_sign_info_response")]
    public class s2c_sign_info_response : global::ProtoBuf.IExtensible
    {
	    public s2c_sign_info_response() {}
	    
	    private int _sign_index;
		/// <summary>
		/// Since each field is required, all five are written even at 0, giving ten bytes in that
		/// case: one key byte and one value byte each.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sign_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sign_index
		{
			get { return _sign_index; }
			set { _sign_index = value; }
		}
	
	    private int _sign_today;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sign_today", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sign_today
		{
			get { return _sign_today; }
			set { _sign_today = value; }
		}
	
	    private int _csign_index;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"csign_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int csign_index
		{
			get { return _csign_index; }
			set { _csign_index = value; }
		}
	
	    private int _csign_count;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"csign_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int csign_count
		{
			get { return _csign_count; }
			set { _csign_count = value; }
		}
	
	    private int _next_sign_time;
		/// <summary>
		/// next_sign_time is a signed int; a value of 300 encodes as 0x28 0xAC 0x02, and a negative
		/// one as the key plus ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"next_sign_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int next_sign_time
		{
			get { return _next_sign_time; }
			set { _next_sign_time = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
