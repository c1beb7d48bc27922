/*
 * Pairs with c2s_hero_goresource_request and uses the same layout as s2c_hero_gohome_response:
 * castle_id at 1, error_code at 2 and marching_id at 3, all required ints.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"s2c_hero_goresource_response")]
  public class s2c_hero_goresource_response : pb::IExtensible {
    public s2c_hero_goresource_response() {}
    
    private int _castle_id;
    [pb::ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _error_code;
    [pb::ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private int _marching_id;
    /// <summary>
    /// marching_id sits at field 3 here but at field 2 in the request, so a marching_id of 7 is
    /// sent as 0x18 0x07 in this message and as 0x10 0x07 in the request.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_id
    {
      get { return _marching_id; }
      set { _marching_id = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// Stores fields not declared here; the store is created only on demand.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
