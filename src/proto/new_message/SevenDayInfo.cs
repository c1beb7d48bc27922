/*
 * Protobuf-net message holding only a repeated list of unsigned finish values;
 * s2c_seven_days_goal_info_response carries a list of these.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto.new_message {
    //"SevenDayInfo"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SevenDayInfo")]
    public class SevenDayInfo : global::ProtoBuf.IExtensible
    {
	    public SevenDayInfo() {}
	    
		/// <summary>
		/// The list is created once and never replaced; on read, protobuf-net appends each element
		/// to it, and an empty list writes no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _finish = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(1, Name=@"finish", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> finish
		{
			get { return _finish; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
