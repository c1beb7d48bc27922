/*
 * Carries a client request naming a castle and a tile, as castle_id (field 1) and tileid (field
 * 2), which protobuf-net writes as varints.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"c2s_get_unlock_tile_rewards_request")]
  public class c2s_get_unlock_tile_rewards_request : pb::IExtensible {
    public c2s_get_unlock_tile_rewards_request() {}
    
    private int _castle_id;
    [pb::ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _tileid;
    /// <summary>
    /// TwosComplement sends a plain varint: a tileid of 300 becomes 0xAC 0x02, but any negative
    /// value takes ten bytes.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"tileid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tileid
    {
      get { return _tileid; }
      set { _tileid = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// Keeps unknown fields read from the wire so they survive when the object is serialised again.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
