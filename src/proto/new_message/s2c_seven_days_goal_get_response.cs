/*
 * Server-to-client protobuf-net message with three required fields: a signed error_code and the
 * unsigned day and goal. day and goal match c2s_seven_days_goal_get_request by name and type, but
 * they sit at fields 2 and 3 instead of 1 and 2.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"s2c_seven_days_goal_get_response"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_seven_days_goal_get_response")]
    public class s2c_seven_days_goal_get_response : global::ProtoBuf.IExtensible
    {
	    public s2c_seven_days_goal_get_response() {}
	    
	    private int _error_code;
		/// <summary>
		/// error_code is signed, so a negative code is written as a ten-byte varint after the key
		/// byte 0x08.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
	
	    private uint _day;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint day
		{
			get { return _day; }
			set { _day = value; }
		}
	
	    private uint _goal;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"goal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint goal
		{
			get { return _goal; }
			set { _goal = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
