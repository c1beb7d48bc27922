/*
 * Protobuf-net message carrying three required varint fields: an unsigned this_id, an unsigned
 * relic_id and a signed end_time. s2c_get_city_relic_info_response holds a list of these.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"CityRelicInfo"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityRelicInfo")]
    public class CityRelicInfo : global::ProtoBuf.IExtensible
    {
	    public CityRelicInfo() {}
	    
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
	
	    /// <summary>
	    /// end_time is a signed int sent as a plain varint, so a negative value takes ten bytes on
	    /// the wire, while small non-negative values stay short.
	    /// </summary>
	    private int _end_time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}
    
        /// <summary>
        /// Returning null gives protobuf-net nowhere to keep fields this class does not declare, so
        /// they are dropped on read and not sent again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
