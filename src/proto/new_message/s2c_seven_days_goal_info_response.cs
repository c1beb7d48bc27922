/*
 * Server-to-client protobuf-net message with a required unsigned loginDays and a repeated list of
 * SevenDayInfo, each of which holds its own list of unsigned finish values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto.new_message {
    //"s2c_seven_days_goal_info_response"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_seven_days_goal_info_response")]
    public class s2c_seven_days_goal_info_response : global::ProtoBuf.IExtensible
    {
	    public s2c_seven_days_goal_info_response() {}
	    
	    private uint _loginDays;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"loginDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint loginDays
		{
			get { return _loginDays; }
			set { _loginDays = value; }
		}
	
		/// <summary>
		/// Each SevenDayInfo goes out as a separate length-delimited field 2 record with key byte
		/// 0x12; reading appends them in wire order, so list position follows the order in which
		/// the sender added them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SevenDayInfo> _goal_list = new global::System.Collections.Generic.List<SevenDayInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"goal_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SevenDayInfo> goal_list
		{
			get { return _goal_list; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
