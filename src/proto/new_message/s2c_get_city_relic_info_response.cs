/*
 * Server-to-client protobuf-net message with a required city_id and a repeated list of
 * CityRelicInfo, each giving this_id, relic_id and end_time.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto.new_message {
    //"s2c_get_city_relic_info_response"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_city_relic_info_response")]
    public class s2c_get_city_relic_info_response : global::ProtoBuf.IExtensible
    {
	    public s2c_get_city_relic_info_response() {}
	    
	    private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
	
		/// <summary>
		/// Each CityRelicInfo is written as a separate field 2 record, with key byte 0x12 and a
		/// length prefix; reading appends them in order to this never-replaced list, so an empty
		/// list sends only city_id.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CityRelicInfo> _relic_list = new global::System.Collections.Generic.List<CityRelicInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"relic_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CityRelicInfo> relic_list
		{
			get { return _relic_list; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
