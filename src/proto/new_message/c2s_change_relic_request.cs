/*
 * Client-to-server protobuf-net message naming a city and a list of RelicPosInfo entries;
 * s2c_change_relic_response carries the same two fields after an error_code.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto.new_message {
    //"c2s_change_relic_request"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_change_relic_request")]
    public class c2s_change_relic_request : global::ProtoBuf.IExtensible
    {
	    public c2s_change_relic_request() {}
	    
	    private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
	
		/// <summary>
		/// pos_list is read-only, so callers fill it with Add; each entry is written as its own
		/// length-delimited field 2 record, so an empty list sends only city_id.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RelicPosInfo> _pos_list = new global::System.Collections.Generic.List<RelicPosInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"pos_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RelicPosInfo> pos_list
		{
			get { return _pos_list; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
