/*
 * Pairs with c2s_unlock_tile_request: castle_id and tileid keep field numbers 1 and 2, and the
 * response adds left_time (3) and error_code (4), all required protobuf-net ints.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"s2c_unlock_tile_response")]
  public class s2c_unlock_tile_response : pb::IExtensible {
    public s2c_unlock_tile_response() {}
    
    private int _castle_id;
    [pb::ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _tileid;
    /// <summary>
    /// Fields 1 and 2 match the request, so this message's first bytes read the same as a request
    /// holding the same castle_id and tileid.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"tileid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tileid
    {
      get { return _tileid; }
      set { _tileid = value; }
    }
    private int _left_time;
    [pb::ProtoMember(3, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private int _error_code;
    /// <summary>
    /// error_code at field 4 has tag byte 0x20; with IsRequired set, an error_code of 0 is still
    /// sent as 0x20 0x00.
    /// </summary>
    [pb::ProtoMember(4, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// Keeps undeclared fields for a later write.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
