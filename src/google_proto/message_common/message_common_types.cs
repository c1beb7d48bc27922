/*
 * Declares five protobuf-net contracts without fields, each holding only an extension object. Any
 * field that arrives in one of them is kept there undecoded and written back out if the object is
 * serialized again. None of their contents can be read through these classes.
 */
using System;
using ProtoBuf;
namespace google_proto.message_common
{
	// Old-schema sub-messages used only as field types by c2s_game_proto classes; no member of them is read or set in src.
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="mapobjinfo")]
	public class mapobjinfo : IExtensible
	{
		/// <summary>
		/// The parameterless constructor lets protobuf-net create an instance while decoding.
		/// </summary>
		public mapobjinfo()
		{
		}

		/// <summary>
		/// Stays null until Extensible.GetExtensionObject is called with createIfMissing true, so
		/// an instance that received no fields allocates no store.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="playerinfo")]
	public class playerinfo : IExtensible
	{
		public playerinfo()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="objinfo")]
	public class objinfo : IExtensible
	{
		public objinfo()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="buildinginfo")]
	public class buildinginfo : IExtensible
	{
		public buildinginfo()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="updateobjprops")]
	public class updateobjprops : IExtensible
	{
		public updateobjprops()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
