/*
 * Pairs with c2s_internal_operate_time_speed_up_request. Fields 1 to 4 keep that message's numbers
 * for castle_id, pos_index, building_config_id and building_operate_type. Field 5 is left_time
 * where the request has reduce_time, and field 6 is error_code. Every member is a required
 * protobuf-net int, written even when it is 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"s2c_internal_operate_time_speed_up_response")]
  public class s2c_internal_operate_time_speed_up_response : pb::IExtensible {
    public s2c_internal_operate_time_speed_up_response() {}
    
    private int _castle_id;
    [pb::ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _pos_index;
    [pb::ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    private int _building_config_id;
    [pb::ProtoMember(3, IsRequired = true, Name=@"building_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int building_config_id
    {
      get { return _building_config_id; }
      set { _building_config_id = value; }
    }
    private int _building_operate_type;
    [pb::ProtoMember(4, IsRequired = true, Name=@"building_operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int building_operate_type
    {
      get { return _building_operate_type; }
      set { _building_operate_type = value; }
    }
    private int _left_time;
    /// <summary>
    /// left_time shares field number 5 with the request's reduce_time, so decoding a request's
    /// bytes as this type would put reduce_time into left_time; the receiver must pick the type
    /// from context.
    /// </summary>
    [pb::ProtoMember(5, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private int _error_code;
    /// <summary>
    /// error_code is field 6, with tag byte 0x30, so a code of 0 still costs two bytes.
    /// </summary>
    [pb::ProtoMember(6, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// Allocates the unknown-field store only when createIfMissing is true.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
