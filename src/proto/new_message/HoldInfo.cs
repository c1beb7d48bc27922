/*
 * Protobuf-net message of six required fields: a kingdom, a player id and name, a league id and
 * tag, and an end time. LegendInfo embeds it as its optional hold_info.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"HoldInfo"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HoldInfo")]
    public class HoldInfo : global::ProtoBuf.IExtensible
    {
	    public HoldInfo() {}
	    
	    private int _hold_kingdom;
		/// <summary>
		/// Because IsRequired is true, the field is written even when it holds 0, so the receiver
		/// always sees it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"hold_kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hold_kingdom
		{
			get { return _hold_kingdom; }
			set { _hold_kingdom = value; }
		}
	
	    /// <summary>
	    /// player_id is a 64-bit unsigned varint; values below 128 fit in one byte, and the largest
	    /// values need ten.
	    /// </summary>
	    private ulong _player_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}
	
	    /// <summary>
	    /// Strings are written as UTF-8 with a length prefix; field 3 with that wire type gives the
	    /// key byte 0x1A.
	    /// </summary>
	    private string _player_name;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string player_name
		{
			get { return _player_name; }
			set { _player_name = value; }
		}
	
	    private uint _league_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint league_id
		{
			get { return _league_id; }
			set { _league_id = value; }
		}
	
	    private string _league_tag;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string league_tag
		{
			get { return _league_tag; }
			set { _league_tag = value; }
		}
	
	    private int _end_time;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
