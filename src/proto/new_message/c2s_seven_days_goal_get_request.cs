/*
 * Client-to-server protobuf-net message with a required unsigned day and goal;
 * s2c_seven_days_goal_get_response carries the same pair after an error_code.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"c2s_seven_days_goal_get_request"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_seven_days_goal_get_request")]
    public class c2s_seven_days_goal_get_request : global::ProtoBuf.IExtensible
    {
	    public c2s_seven_days_goal_get_request() {}
	    
	    private uint _day;
		/// <summary>
		/// Both fields are written even when 0; day 1 and goal 2 encode as 0x08 0x01 0x10 0x02, and
		/// since both are unsigned, neither can hold a negative value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint day
		{
			get { return _day; }
			set { _day = value; }
		}
	
	    private uint _goal;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"goal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint goal
		{
			get { return _goal; }
			set { _goal = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
