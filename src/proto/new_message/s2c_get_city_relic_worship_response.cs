/*
 * Server-to-client protobuf-net message with a required city_id and two repeated RelicPosInfo
 * lists, pos_list under field 2 and disapper_list under field 3. Both lists are built the same
 * way, and only their field numbers tell them apart on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto.new_message {
    //"s2c_get_city_relic_worship_response"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_city_relic_worship_response")]
    public class s2c_get_city_relic_worship_response : global::ProtoBuf.IExtensible
    {
	    public s2c_get_city_relic_worship_response() {}
	    
	    private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
	
		private readonly global::System.Collections.Generic.List<RelicPosInfo> _pos_list = new global::System.Collections.Generic.List<RelicPosInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"pos_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RelicPosInfo> pos_list
		{
			get { return _pos_list; }
		}
	
		/// <summary>
		/// Like pos_list, this list is created once and appended to on read; records for fields 2
		/// and 3 may interleave in the input, and each goes to its own list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RelicPosInfo> _disapper_list = new global::System.Collections.Generic.List<RelicPosInfo>();
		[global::ProtoBuf.ProtoMember(3, Name=@"disapper_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RelicPosInfo> disapper_list
		{
			get { return _disapper_list; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
