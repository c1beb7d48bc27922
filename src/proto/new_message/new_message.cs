/*
 * Declares login and session messages as protobuf-net contracts. They include a version request
 * and a response with an error code and challenge string, and an account login request and
 * response. The response returns a user id, kingdom, session key, server address and port, and two
 * times. A game login request sends the same id, kingdom and key back with a name, and three
 * messages carry a single code or time: a game login result, a kick reason and a heartbeat. A
 * small total/left counter sits alongside. The classes only fix field numbers and encodings, so
 * nothing here enforces the order in which the messages are exchanged.
 */
using System;
using ProtoBuf;
namespace proto.new_message
{
	/// <summary>
	/// The two ints are independent, so nothing here keeps left within 0..total. Either may be
	/// negative, and left may exceed total.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ItemCount")]
	public class ItemCount : IExtensible
	{
		private int _total;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="total", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int total
		{
			get { return _total; }
			set { _total = value; }
		}

		private int _left;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="left", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int left
		{
			get { return _left; }
			set { _left = value; }
		}

		public ItemCount()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_version_request")]
	public class c2s_version_request : IExtensible
	{
		/// <summary>
		/// A uint under TwosComplement is a plain varint, so version 1 takes one byte after key
		/// 0x08 and uint.MaxValue takes five.
		/// </summary>
		private uint _version;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="version", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint version
		{
			get { return _version; }
			set { _version = value; }
		}

		private string _client_info;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="client_info", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string client_info
		{
			get { return _client_info; }
			set { _client_info = value; }
		}

		public c2s_version_request()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_version_response")]
	public class s2c_version_response : IExtensible
	{
		/// <summary>
		/// The value is unsigned and carried as-is, and this class does not define which value
		/// means success.
		/// </summary>
		private uint _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_code", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private string _challenge;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="challenge", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string challenge
		{
			get { return _challenge; }
			set { _challenge = value; }
		}

		public s2c_version_response()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_login_requestEx")]
	public class c2s_login_requestEx : IExtensible
	{
		private uint _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}

		private string _name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private string _password;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="password", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}

		private string _platform;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="platform", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string platform
		{
			get { return _platform; }
			set { _platform = value; }
		}

		/// <summary>
		/// This is an optional field, so protobuf-net skips writing it while it equals the
		/// DefaultValue. When the field is absent, the value set by the field initializer stays in
		/// place, because the parameterless constructor runs before reading.
		/// </summary>
		private string _reserve = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="reserve", DataFormat=global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}

		public c2s_login_requestEx()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_login_responseEx")]
	public class s2c_login_responseEx : IExtensible
	{
		private uint _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_code", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		/// <summary>
		/// The user_id, kingdom and session_key fields have the same types as fields 1 to 3 of
		/// c2s_login_game_request, so their values can be copied across unchanged. Their numbers
		/// here are 2, 3 and 4 rather than 1, 2 and 3.
		/// </summary>
		private ulong _user_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="user_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}

		private uint _kingdom;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="kingdom", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint kingdom
		{
			get { return _kingdom; }
			set { _kingdom = value; }
		}

		private string _session_key;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="session_key", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string session_key
		{
			get { return _session_key; }
			set { _session_key = value; }
		}

		/// <summary>
		/// The address is carried as text, and the port is a uint that nothing bounds to the 0 to
		/// 65535 range, so a larger value passes through unchanged.
		/// </summary>
		private string _sever_ip;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="sever_ip", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string sever_ip
		{
			get { return _sever_ip; }
			set { _sever_ip = value; }
		}

		private uint _sever_port;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="sever_port", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint sever_port
		{
			get { return _sever_port; }
			set { _sever_port = value; }
		}

		/// <summary>
		/// Both times are unsigned 64-bit varints, stored as ulong with no conversion to a date
		/// type in this class.
		/// </summary>
		private ulong _reg_time;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="reg_time", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong reg_time
		{
			get { return _reg_time; }
			set { _reg_time = value; }
		}

		private ulong _last_login_time;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="last_login_time", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong last_login_time
		{
			get { return _last_login_time; }
			set { _last_login_time = value; }
		}

		private string _reserve = string.Empty;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="reserve", DataFormat=global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}

		public s2c_login_responseEx()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

	/// <summary>
	/// The first three fields repeat values from s2c_login_responseEx under different numbers, and
	/// name is added as field 4.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_login_game_request")]
	public class c2s_login_game_request : IExtensible
	{
		private ulong _user_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="user_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}

		private uint _kingdom;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="kingdom", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint kingdom
		{
			get { return _kingdom; }
			set { _kingdom = value; }
		}

		private string _session_key;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="session_key", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string session_key
		{
			get { return _session_key; }
			set { _session_key = value; }
		}

		private string _name;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		public c2s_login_game_request()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_login_game_response")]
	public class s2c_login_game_response : IExtensible
	{
		/// <summary>
		/// This is the only field, and because it is required, even an error_code of 0 is written,
		/// so every instance encodes as key 0x08 followed by one varint.
		/// </summary>
		private uint _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_code", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		public s2c_login_game_response()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_login_kick_notify")]
	public class s2c_login_kick_notify : IExtensible
	{
		/// <summary>
		/// As with the game login result, the reason is a lone required uint varint, so 0 is still
		/// sent on the wire.
		/// </summary>
		private uint _reason;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="reason", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint reason
		{
			get { return _reason; }
			set { _reason = value; }
		}

		public s2c_login_kick_notify()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_heartbeat_request")]
	public class c2s_heartbeat_request : IExtensible
	{
		/// <summary>
		/// The field is required, so local_time is written even when it is 0, and a value below 128
		/// takes one byte after key 0x08.
		/// </summary>
		private ulong _local_time;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="local_time", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong local_time
		{
			get { return _local_time; }
			set { _local_time = value; }
		}

		/// <summary>
		/// This is optional like reserve in the login messages: protobuf-net leaves it off the wire
		/// while it equals the DefaultValue, and a missing field keeps the initialized value.
		/// </summary>
		private string _extend = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="extend", DataFormat=global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
		public string extend
		{
			get { return _extend; }
			set { _extend = value; }
		}

		public c2s_heartbeat_request()
		{
		}

		/// <summary>
		/// This always returns null, so the heartbeat carries no extension data object.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

}
