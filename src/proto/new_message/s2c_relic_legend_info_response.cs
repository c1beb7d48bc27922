/*
 * Server-to-client protobuf-net message whose only content is a repeated list of LegendInfo, so an
 * empty list encodes as zero bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto.new_message {
    //"s2c_relic_legend_info_response"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_relic_legend_info_response")]
    public class s2c_relic_legend_info_response : global::ProtoBuf.IExtensible
    {
	    public s2c_relic_legend_info_response() {}
	    
		/// <summary>
		/// Readers append each field 1 record to this list in order; the list itself is never
		/// replaced.
		/// </summary>
		private readonly global::System.Collections.Generic.List<LegendInfo> _leaged_list = new global::System.Collections.Generic.List<LegendInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"leaged_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<LegendInfo> leaged_list
		{
			get { return _leaged_list; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
