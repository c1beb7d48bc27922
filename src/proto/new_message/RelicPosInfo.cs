/*
 * Protobuf-net message pairing a required signed relic_pos with an optional this_id; the change
 * and worship messages carry lists of it.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"RelicPosInfo"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RelicPosInfo")]
    public class RelicPosInfo : global::ProtoBuf.IExtensible
    {
	    public RelicPosInfo() {}
	    
	    private int _relic_pos;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"relic_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int relic_pos
		{
			get { return _relic_pos; }
			set { _relic_pos = value; }
		}
	
	    private uint _this_id = default(uint);
		/// <summary>
		/// this_id is omitted when 0 and reads back as 0, so a slot sent without an id looks the
		/// same as one with id 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint this_id
		{
			get { return _this_id; }
			set { _this_id = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
