/*
 * Defines three small protobuf-net contracts whose properties carry only plain int or string
 * values, each under a fixed field number. Two of them pair an id or type with a count, and the
 * third pairs one int with one string. The armyprop type is reused as the element type of the army
 * lists in marchinginfo and email_msg_battle_info. Each class has no logic of its own, and
 * protobuf-net reads and writes it through its attributes alone.
 */
using System;
using ProtoBuf;
namespace google_proto.message_common
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="armyprop")]
	public class armyprop : IExtensible
	{
		private int _army_config_id;
		/// <summary>
		/// Only the field numbers 1 and 2 identify these values on the wire, not the property
		/// names, so the numbers must match the peer's schema. For example, army_config_id=5 and
		/// army_count=300 encode as 08 05 10 AC 02: key 0x08, then 5, then key 0x10, then 300 as
		/// two varint bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="army_config_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int army_config_id
		{
			get { return _army_config_id; }
			set { _army_config_id = value; }
		}

		private int _army_count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="army_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int army_count
		{
			get { return _army_count; }
			set { _army_count = value; }
		}

		public armyprop()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

}
namespace google_proto.message_common
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="resourceprop")]
	public class resourceprop : IExtensible
	{
		private int _resource_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="resource_type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int resource_type
		{
			get { return _resource_type; }
			set { _resource_type = value; }
		}

		private int _resource_count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="resource_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int resource_count
		{
			get { return _resource_count; }
			set { _resource_count = value; }
		}

		public resourceprop()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

}
namespace google_proto.message_common
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="testprotobuf")]
	public class testprotobuf : IExtensible
	{
		private int _i;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="i", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int i
		{
			get { return _i; }
			set { _i = value; }
		}

		private string _s;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="s", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string s
		{
			get { return _s; }
			set { _s = value; }
		}

		public testprotobuf()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
			null;

	}

}
