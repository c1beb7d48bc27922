/*
 * Client-to-server protobuf-net message carrying one required city_id;
 * s2c_get_city_relic_info_response carries a city_id beside its relic list.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"c2s_get_city_relic_info_request"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_city_relic_info_request")]
    public class c2s_get_city_relic_info_request : global::ProtoBuf.IExtensible
    {
	    public c2s_get_city_relic_info_request() {}
	    
	    private uint _city_id;
		/// <summary>
		/// As a required field, a city_id of 0 is still written, as the two bytes 0x08 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
