/*
 * Defines four protobuf-net contracts for mail. One is a generic envelope holding a timestamp, a
 * notify_type enum, a sub type, a flag and an opaque byte payload. The other three are detail
 * records that share the same ten leading fields for two users, their names and two coordinate
 * pairs, and the battle variant adds four repeated armyprop lists for each side before and after.
 * Nothing in these classes ties the envelope's email_content bytes to any particular detail type,
 * so callers must make that pairing. Every behaviour comes from the attributes that protobuf-net
 * reads.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace google_proto.message_common
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="email_msg_content")]
	public class email_msg_content : IExtensible
	{
		private int _time_stamp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="time_stamp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int time_stamp
		{
			get { return _time_stamp; }
			set { _time_stamp = value; }
		}

		/// <summary>
		/// This is typed as the notify_type enum, unlike the int property of the same name in the
		/// three detail classes below. protobuf-net writes the enum's value as a varint under key
		/// 0x10.
		/// </summary>
		private notify_type _notifytype;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="notifytype", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public notify_type notifytype
		{
			get { return _notifytype; }
			set { _notifytype = value; }
		}

		private int _sub_type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="sub_type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int sub_type
		{
			get { return _sub_type; }
			set { _sub_type = value; }
		}

		private int _flag;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="flag", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int flag
		{
			get { return _flag; }
			set { _flag = value; }
		}

		/// <summary>
		/// The bytes are written length-delimited under key 0x2A ((5 &lt;&lt; 3) | 2) with no
		/// encoding applied. The setter stores the caller's array reference as given, so later
		/// changes to that array show up in this message.
		/// </summary>
		private byte[] _email_content;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="email_content", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] email_content
		{
			get { return _email_content; }
			set { _email_content = value; }
		}

		public email_msg_content()
		{
		}

		/// <summary>
		/// No extension object is ever supplied, even when one is requested.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

	/// <summary>
	/// Fields 1 to 10 use the same numbers, types and names as email_msg_playeremail_info and
	/// email_msg_systememail_info. Fields 11 to 14 add the army snapshots.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="email_msg_battle_info")]
	public class email_msg_battle_info : IExtensible
	{
		/// <summary>
		/// User ids are signed 64-bit here, while player_id in marchinginfo is a ulong. Both are
		/// plain varints, so any value from 0 to long.MaxValue produces identical bytes in either
		/// form.
		/// </summary>
		private long _attack_user_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="attack_user_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long attack_user_id
		{
			get { return _attack_user_id; }
			set { _attack_user_id = value; }
		}

		private string _attack_user_name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="attack_user_name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string attack_user_name
		{
			get { return _attack_user_name; }
			set { _attack_user_name = value; }
		}

		private long _defense_user_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="defense_user_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long defense_user_id
		{
			get { return _defense_user_id; }
			set { _defense_user_id = value; }
		}

		private string _defense_user_name;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="defense_user_name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string defense_user_name
		{
			get { return _defense_user_name; }
			set { _defense_user_name = value; }
		}

		/// <summary>
		/// Coordinates are int32 varints. For example, attack_pox_x = 300 is written as 28 AC 02:
		/// key (5 &lt;&lt; 3) | 0 = 0x28, followed by two value bytes.
		/// </summary>
		private int _attack_pox_x;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="attack_pox_x", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int attack_pox_x
		{
			get { return _attack_pox_x; }
			set { _attack_pox_x = value; }
		}

		private int _attack_pox_y;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="attack_pox_y", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int attack_pox_y
		{
			get { return _attack_pox_y; }
			set { _attack_pox_y = value; }
		}

		private int _target_pox_x;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="target_pox_x", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_pox_x
		{
			get { return _target_pox_x; }
			set { _target_pox_x = value; }
		}

		private int _target_pox_y;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="target_pox_y", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_pox_y
		{
			get { return _target_pox_y; }
			set { _target_pox_y = value; }
		}

		private int _time_stamp;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="time_stamp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int time_stamp
		{
			get { return _time_stamp; }
			set { _time_stamp = value; }
		}

		/// <summary>
		/// This is a plain int, unlike the enum-typed notifytype field of email_msg_content, so no
		/// enum mapping applies and any int value round-trips unchanged.
		/// </summary>
		private int _notify_type;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="notify_type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int notify_type
		{
			get { return _notify_type; }
			set { _notify_type = value; }
		}

		/// <summary>
		/// The four army lists are each readonly, never null, and start empty. An empty list writes
		/// nothing, entries go on the wire in list order, and reading appends to whatever the list
		/// already holds.
		/// </summary>
		private readonly List<armyprop> _before_attack = new List<armyprop>();
		[global::ProtoBuf.ProtoMember(11, Name="before_attack", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<armyprop> before_attack
		{
			get { return _before_attack; }
		}

		private readonly List<armyprop> _after_attack = new List<armyprop>();
		[global::ProtoBuf.ProtoMember(12, Name="after_attack", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<armyprop> after_attack
		{
			get { return _after_attack; }
		}

		private readonly List<armyprop> _before_defense = new List<armyprop>();
		[global::ProtoBuf.ProtoMember(13, Name="before_defense", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<armyprop> before_defense
		{
			get { return _before_defense; }
		}

		private readonly List<armyprop> _after_defense = new List<armyprop>();
		[global::ProtoBuf.ProtoMember(14, Name="after_defense", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<armyprop> after_defense
		{
			get { return _after_defense; }
		}

		public email_msg_battle_info()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

	/// <summary>
	/// This carries the same ten fields under the same numbers as email_msg_battle_info, but
	/// without the four army lists.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="email_msg_playeremail_info")]
	public class email_msg_playeremail_info : IExtensible
	{
		private long _attack_user_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="attack_user_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long attack_user_id
		{
			get { return _attack_user_id; }
			set { _attack_user_id = value; }
		}

		private string _attack_user_name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="attack_user_name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string attack_user_name
		{
			get { return _attack_user_name; }
			set { _attack_user_name = value; }
		}

		private long _defense_user_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="defense_user_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long defense_user_id
		{
			get { return _defense_user_id; }
			set { _defense_user_id = value; }
		}

		private string _defense_user_name;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="defense_user_name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string defense_user_name
		{
			get { return _defense_user_name; }
			set { _defense_user_name = value; }
		}

		private int _attack_pox_x;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="attack_pox_x", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int attack_pox_x
		{
			get { return _attack_pox_x; }
			set { _attack_pox_x = value; }
		}

		private int _attack_pox_y;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="attack_pox_y", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int attack_pox_y
		{
			get { return _attack_pox_y; }
			set { _attack_pox_y = value; }
		}

		private int _target_pox_x;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="target_pox_x", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_pox_x
		{
			get { return _target_pox_x; }
			set { _target_pox_x = value; }
		}

		private int _target_pox_y;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="target_pox_y", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_pox_y
		{
			get { return _target_pox_y; }
			set { _target_pox_y = value; }
		}

		private int _time_stamp;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="time_stamp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int time_stamp
		{
			get { return _time_stamp; }
			set { _time_stamp = value; }
		}

		private int _notify_type;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="notify_type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int notify_type
		{
			get { return _notify_type; }
			set { _notify_type = value; }
		}

		public email_msg_playeremail_info()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

	/// <summary>
	/// Field numbers, types and names match email_msg_playeremail_info exactly, so bytes serialized
	/// from either class read into the other without loss.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="email_msg_systememail_info")]
	public class email_msg_systememail_info : IExtensible
	{
		private long _attack_user_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="attack_user_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long attack_user_id
		{
			get { return _attack_user_id; }
			set { _attack_user_id = value; }
		}

		private string _attack_user_name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="attack_user_name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string attack_user_name
		{
			get { return _attack_user_name; }
			set { _attack_user_name = value; }
		}

		private long _defense_user_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="defense_user_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long defense_user_id
		{
			get { return _defense_user_id; }
			set { _defense_user_id = value; }
		}

		private string _defense_user_name;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="defense_user_name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string defense_user_name
		{
			get { return _defense_user_name; }
			set { _defense_user_name = value; }
		}

		private int _attack_pox_x;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="attack_pox_x", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int attack_pox_x
		{
			get { return _attack_pox_x; }
			set { _attack_pox_x = value; }
		}

		private int _attack_pox_y;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="attack_pox_y", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int attack_pox_y
		{
			get { return _attack_pox_y; }
			set { _attack_pox_y = value; }
		}

		private int _target_pox_x;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="target_pox_x", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_pox_x
		{
			get { return _target_pox_x; }
			set { _target_pox_x = value; }
		}

		private int _target_pox_y;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="target_pox_y", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_pox_y
		{
			get { return _target_pox_y; }
			set { _target_pox_y = value; }
		}

		private int _time_stamp;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="time_stamp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int time_stamp
		{
			get { return _time_stamp; }
			set { _time_stamp = value; }
		}

		private int _notify_type;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="notify_type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int notify_type
		{
			get { return _notify_type; }
			set { _notify_type = value; }
		}

		public email_msg_systememail_info()
		{
		}

		/// <summary>
		/// This always returns null, so no extension data is held on this instance.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

}
