/*
 * Pairs with c2s_get_unlock_tile_rewards_request: it repeats castle_id and tileid at the same
 * field numbers, 1 and 2, and adds error_code as field 3.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"s2c_get_unlock_tile_rewards_response")]
  public class s2c_get_unlock_tile_rewards_response : pb::IExtensible {
    public s2c_get_unlock_tile_rewards_response() {}
    
    private int _castle_id;
    [pb::ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _tileid;
    [pb::ProtoMember(2, IsRequired = true, Name=@"tileid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tileid
    {
      get { return _tileid; }
      set { _tileid = value; }
    }
    private int _error_code;
    /// <summary>
    /// error_code is a required int, so a value of 0 is still written as 0x18 0x00; the meaning of
    /// each code is not defined here.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// Keeps undeclared wire fields when the object is read and written again.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
