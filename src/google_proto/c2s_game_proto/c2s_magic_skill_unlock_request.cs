/*
 * Carries a client request that pairs a castle_id (field 1) with a skill_id (field 2);
 * protobuf-net writes both required ints as varints, even when they are 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"c2s_magic_skill_unlock_request")]
  public class c2s_magic_skill_unlock_request : pb::IExtensible {
    public c2s_magic_skill_unlock_request() {}
    
    private int _castle_id;
    [pb::ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _skill_id;
    /// <summary>
    /// A skill_id above 127 needs a second varint byte, so 200 becomes 0xC8 0x01, and a negative id
    /// takes ten bytes.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skill_id
    {
      get { return _skill_id; }
      set { _skill_id = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// Keeps wire fields not declared here, so a read followed by a write does not drop them.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
