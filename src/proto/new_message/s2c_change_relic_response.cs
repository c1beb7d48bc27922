/*
 * Server-to-client protobuf-net message holding a signed error_code, the city_id and a list of
 * RelicPosInfo; its city_id and pos_list sit at field numbers 2 and 3, one higher than in
 * c2s_change_relic_request.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto.new_message {
    //"s2c_change_relic_response"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_change_relic_response")]
    public class s2c_change_relic_response : global::ProtoBuf.IExtensible
    {
	    public s2c_change_relic_response() {}
	    
	    private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
	
	    private uint _city_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
	
		/// <summary>
		/// The read-only pos_list starts empty, and protobuf-net appends one RelicPosInfo per field
		/// 3 record on read, keeping wire order; with no entries, the message holds only fields 1
		/// and 2.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RelicPosInfo> _pos_list = new global::System.Collections.Generic.List<RelicPosInfo>();
		[global::ProtoBuf.ProtoMember(3, Name=@"pos_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RelicPosInfo> pos_list
		{
			get { return _pos_list; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
