/*
 * Client-to-server protobuf-net message with no fields, so its encoding is empty;
 * s2c_seven_days_goal_info_response carries loginDays and a list of SevenDayInfo.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"c2s_seven_days_goal_info_request"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_seven_days_goal_info_request")]
    public class c2s_seven_days_goal_info_request : global::ProtoBuf.IExtensible
    {
	    public c2s_seven_days_goal_info_request() {}
	    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
