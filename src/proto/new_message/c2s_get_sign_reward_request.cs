/*
 * Client-to-server protobuf-net message with two required signed ints, index and sign_opt;
 * s2c_get_sign_reward_response carries the same pair as fields 2 and 3 rather than 1 and 2.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"c2s_get_sign_reward_request"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_sign_reward_request")]
    public class c2s_get_sign_reward_request : global::ProtoBuf.IExtensible
    {
	    public c2s_get_sign_reward_request() {}
	    
	    private int _index;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
	
	    private int _sign_opt;
		/// <summary>
		/// Both fields are always written, so even index 0 and sign_opt 0 produce four bytes: 0x08
		/// 0x00 0x10 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sign_opt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sign_opt
		{
			get { return _sign_opt; }
			set { _sign_opt = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
