/*
 * Carries a client request about one marching entry of a castle, holding castle_id and marching_id
 * as required protobuf-net ints numbered 1 and 2.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"c2s_hero_gohome_request")]
  public class c2s_hero_gohome_request : pb::IExtensible {
    public c2s_hero_gohome_request() {}
    
    private int _castle_id;
    [pb::ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _marching_id;
    /// <summary>
    /// The wire carries the number 2, not the name, so the peer must map marching_id to that same
    /// number; s2c_hero_gohome_response puts marching_id at 3 instead.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_id
    {
      get { return _marching_id; }
      set { _marching_id = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
