/*
 * Protobuf-net message with three required fields and two optional ones: a nested HoldInfo and a
 * refresh_time. s2c_relic_legend_info_response returns a list of these.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"LegendInfo"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LegendInfo")]
    public class LegendInfo : global::ProtoBuf.IExtensible
    {
	    public LegendInfo() {}
	    
	    private uint _this_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint this_id
		{
			get { return _this_id; }
			set { _this_id = value; }
		}
	
	    private uint _relic_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"relic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint relic_id
		{
			get { return _relic_id; }
			set { _relic_id = value; }
		}
	
	    private int _state;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
	
	    private global::proto.new_message.HoldInfo _hold_info = null;
		/// <summary>
		/// Left null, hold_info is not written at all; when present it is sent length-delimited
		/// under key byte 0x22 (field 4, wire type 2) and is read back into a new HoldInfo.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hold_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::proto.new_message.HoldInfo hold_info
		{
			get { return _hold_info; }
			set { _hold_info = value; }
		}
		
	    private int _refresh_time = default(int);
		/// <summary>
		/// With IsRequired false and a DefaultValue of 0, a refresh_time of 0 is skipped when
		/// writing and reads back as 0, so 0 and absent cannot be told apart.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int refresh_time
		{
			get { return _refresh_time; }
			set { _refresh_time = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
