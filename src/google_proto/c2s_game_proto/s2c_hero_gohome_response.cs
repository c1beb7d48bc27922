/*
 * Pairs with c2s_hero_gohome_request and holds castle_id, error_code and marching_id as required
 * ints numbered 1 to 3.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"s2c_hero_gohome_response")]
  public class s2c_hero_gohome_response : pb::IExtensible {
    public s2c_hero_gohome_response() {}
    
    private int _castle_id;
    [pb::ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _error_code;
    /// <summary>
    /// Field numbers differ from the request: here error_code is 2 and marching_id is 3, while the
    /// request puts marching_id at 2, so copying numbers between the two contracts would swap
    /// values on the wire.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private int _marching_id;
    [pb::ProtoMember(3, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_id
    {
      get { return _marching_id; }
      set { _marching_id = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// Retains undeclared fields read from the wire.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
