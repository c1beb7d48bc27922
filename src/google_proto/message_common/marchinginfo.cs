/*
 * Holds the state of one march as a single protobuf-net message. It carries a type and a 64-bit
 * id, two coordinate pairs, the armies as a repeated armyprop list, two time values, and the
 * owner's name, id and league strings. Scalars are required fields written as plain varints,
 * strings are written as length-prefixed UTF-8, and the army list is written as one
 * length-delimited sub-message entry per element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace google_proto.message_common
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="marchinginfo")]
	public class marchinginfo : IExtensible
	{
		private int _marching_type;
		/// <summary>
		/// TwosComplement means a plain varint rather than zigzag encoding, so a negative int such
		/// as -1 takes ten bytes on the wire while small positive values take one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="marching_type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int marching_type
		{
			get { return _marching_type; }
			set { _marching_type = value; }
		}

		private long _marching_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="marching_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long marching_id
		{
			get { return _marching_id; }
			set { _marching_id = value; }
		}

		private int _resorce_x;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="resorce_x", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int resorce_x
		{
			get { return _resorce_x; }
			set { _resorce_x = value; }
		}

		private int _resorce_y;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="resorce_y", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int resorce_y
		{
			get { return _resorce_y; }
			set { _resorce_y = value; }
		}

		private int _target_x;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="target_x", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_x
		{
			get { return _target_x; }
			set { _target_x = value; }
		}

		private int _target_y;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="target_y", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_y
		{
			get { return _target_y; }
			set { _target_y = value; }
		}

		/// <summary>
		/// The list is readonly and has only a getter, so it is never null, and protobuf-net fills
		/// it by adding to the existing instance. Deserializing into an already populated object
		/// appends to the list rather than replacing it. Each element is written under key 0x3A,
		/// which is (7 &lt;&lt; 3) | 2 for a length-delimited field.
		/// </summary>
		private readonly List<armyprop> _marmylist = new List<armyprop>();
		[global::ProtoBuf.ProtoMember(7, Name="marmylist", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<armyprop> marmylist
		{
			get { return _marmylist; }
		}

		private int _taotal_time;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="taotal_time", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int taotal_time
		{
			get { return _taotal_time; }
			set { _taotal_time = value; }
		}

		private int _left_time;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="left_time", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}

		private string _player_name;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="player_name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string player_name
		{
			get { return _player_name; }
			set { _player_name = value; }
		}

		private ulong _player_id;
		/// <summary>
		/// A ulong under TwosComplement is a plain unsigned varint: values below 128 take one byte,
		/// and ulong.MaxValue takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="player_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}

		private string _league_name;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="league_name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string league_name
		{
			get { return _league_name; }
			set { _league_name = value; }
		}

		private string _league_flag;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name="league_flag", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string league_flag
		{
			get { return _league_flag; }
			set { _league_flag = value; }
		}

		public marchinginfo()
		{
		}

		/// <summary>
		/// This always returns null, even when createIfMissing is true, so the instance keeps no
		/// extension data store.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

}
