/*
 * Declares protobuf-net contracts for mail messages. The requests are keyed by a guid or by a type
 * and page, and the responses carry an error_id with a reward, content or a paged mail list. Each
 * class is a passive property bag: protobuf-net reads the ProtoMember attributes to map every
 * property to a numbered field, so the numbers, not the property names, fix the wire layout and
 * must stay in step with the peer. Required members are written even when they hold their default,
 * while optional ones are left out when they equal their DefaultValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace proto.new_message{
	[Serializable, ProtoContract(Name="s2c_get_mail_reward_response")]
	public class s2c_get_mail_reward_response : IExtensible
	{
		private uint _error_id;
		/// <summary>
		/// IsRequired forces protobuf-net to write error_id even when it is 0, so a zero result
		/// still costs two bytes: key 0x08 (field 1 shifted left by 3, wire type 0 varint) followed
		/// by 0x00.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="error_id", DataFormat = DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return this._error_id; }
			set { this._error_id = value; }
		}
		private string _guid;
		[ProtoMember(2, IsRequired = true, Name="guid", DataFormat = DataFormat.Default)]
		public string guid
		{
			get { return this._guid; }
			set { this._guid = value; }
		}
		private string _reward;
		[ProtoMember(3, IsRequired = true, Name="reward", DataFormat = DataFormat.Default)]
		public string reward
		{
			get { return this._reward; }
			set { this._reward = value; }
		}
		/// <summary>
		/// Returning null gives the message no extension store, so fields a peer sends under
		/// undeclared numbers are skipped on read and are not written back out.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

	[Serializable, ProtoContract(Name="c2s_get_mail_ex_request")]
	public class c2s_get_mail_ex_request : IExtensible
	{
		private uint _type;
		[ProtoMember(1, IsRequired = true, Name="type", DataFormat = DataFormat.TwosComplement)]
		public uint type
		{
			get { return this._type; }
			set { this._type = value; }
		}
		private int _page;
		/// <summary>
		/// page is a signed int encoded as a plain varint, not zigzag, so a negative page such as
		/// -1 takes ten bytes while 0 to 127 take one.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="page", DataFormat = DataFormat.TwosComplement)]
		public int page
		{
			get { return this._page; }
			set { this._page = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

	[Serializable, ProtoContract(Name="s2c_get_mail_ex_response")]
	public class s2c_get_mail_ex_response : IExtensible
	{
		private uint _type;
		[ProtoMember(1, IsRequired = true, Name="type", DataFormat = DataFormat.TwosComplement)]
		public uint type
		{
			get { return this._type; }
			set { this._type = value; }
		}
		private int _page;
		[ProtoMember(2, IsRequired = true, Name="page", DataFormat = DataFormat.TwosComplement)]
		public int page
		{
			get { return this._page; }
			set { this._page = value; }
		}
		private int _total;
		[ProtoMember(3, IsRequired = true, Name="total", DataFormat = DataFormat.TwosComplement)]
		public int total
		{
			get { return this._total; }
			set { this._total = value; }
		}
		private int _total_page;
		[ProtoMember(4, IsRequired = true, Name="total_page", DataFormat = DataFormat.TwosComplement)]
		public int total_page
		{
			get { return this._total_page; }
			set { this._total_page = value; }
		}
		/// <summary>
		/// The list has no setter; protobuf-net fills it by adding each incoming field 5 entry to
		/// this instance, so deserializing into a reused response appends to the mail already
		/// present. An empty list writes nothing, and a reader cannot tell that from an absent
		/// field.
		/// </summary>
		private readonly List<MailDataEx> _mail = new List<MailDataEx>();
		[ProtoMember(5, Name="mail", DataFormat = DataFormat.Default)]
		public List<MailDataEx> mail
		{
			get { return this._mail; }
		}

		private uint _error_id;
		/// <summary>
		/// Field 6 follows the list on the wire; its key byte is 6 &lt;&lt; 3 | 0 = 0x30, and like
		/// the other required scalars it is written even when 0.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name="error_id", DataFormat = DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return this._error_id; }
			set { this._error_id = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

	[Serializable, ProtoContract(Name="c2s_get_one_mail_request")]
	public class c2s_get_one_mail_request : IExtensible
	{
		private string _guid;
		[ProtoMember(1, IsRequired = true, Name="guid", DataFormat = DataFormat.Default)]
		public string guid
		{
			get { return this._guid; }
			set { this._guid = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
	[Serializable, ProtoContract(Name="s2c_get_one_mail_response")]
	public class s2c_get_one_mail_response : IExtensible
	{
		private uint _error_id;
		[ProtoMember(1, IsRequired = true, Name="error_id", DataFormat = DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return this._error_id; }
			set { this._error_id = value; }
		}
		private MailDataEx _mail;
		/// <summary>
		/// Optional with a null default, so a response sent without mail leaves this property null
		/// after reading, and code reading it must check for null first.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name="mail", DataFormat = DataFormat.Default)]
		public MailDataEx mail
		{
			get { return this._mail; }
			set { this._mail = value; }
		}

		/// <summary>
		/// Initialising to string.Empty to match DefaultValue("") means an unset content is omitted
		/// on write and reads back as an empty string, never null.
		/// </summary>
		private string _content = string.Empty;
		[DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name="content", DataFormat = DataFormat.Default)]
		public string content
		{
			get { return this._content; }
			set { this._content = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

	[Serializable, ProtoContract(Name="c2s_get_mail_data_ex_request")]
	public class c2s_get_mail_data_ex_request : IExtensible
	{
		private string _guid;
		[ProtoMember(1, IsRequired = true, Name="guid", DataFormat = DataFormat.Default)]
		public string guid
		{
			get { return this._guid; }
			set { this._guid = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}

	[Serializable, ProtoContract(Name="s2c_get_mail_data_ex_response")]
	public class s2c_get_mail_data_ex_response : IExtensible
	{
		private uint _error_id;
		[ProtoMember(1, IsRequired = true, Name="error_id", DataFormat = DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return this._error_id; }
			set { this._error_id = value; }
		}
		private string _guid = string.Empty;
		/// <summary>
		/// Optional here, unlike the required guid in c2s_get_mail_data_ex_request, so an empty
		/// guid is left off the wire and reads back as string.Empty.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name="guid", DataFormat = DataFormat.Default)]
		public string guid
		{
			get { return this._guid; }
			set { this._guid = value; }
		}
		private string _content = string.Empty;
		[DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name="content", DataFormat = DataFormat.Default)]
		public string content
		{
			get { return this._content; }
			set { this._content = value; }
		}
		private string _reward = string.Empty;
		[DefaultValue("")]
		[ProtoMember(4, IsRequired = false, Name="reward", DataFormat = DataFormat.Default)]
		public string reward
		{
			get { return this._reward; }
			set { this._reward = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
}
