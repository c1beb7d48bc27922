/*
 * Carries a client request of five required ints, castle_id, pos_index, building_config_id,
 * building_operate_type and reduce_time, numbered 1 to 5; protobuf-net writes each one even when
 * it is 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"c2s_internal_operate_time_speed_up_request")]
  public class c2s_internal_operate_time_speed_up_request : pb::IExtensible {
    public c2s_internal_operate_time_speed_up_request() {}
    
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
    /// <summary>
    /// building_operate_type is a plain int here, not an enum, so any value, including one the
    /// receiver does not know, passes through serialisation unchanged.
    /// </summary>
    [pb::ProtoMember(4, IsRequired = true, Name=@"building_operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int building_operate_type
    {
      get { return _building_operate_type; }
      set { _building_operate_type = value; }
    }
    private int _reduce_time;
    /// <summary>
    /// Field 5 gives tag byte 0x28, so a reduce_time of 60 is sent as 0x28 0x3C.
    /// </summary>
    [pb::ProtoMember(5, IsRequired = true, Name=@"reduce_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reduce_time
    {
      get { return _reduce_time; }
      set { _reduce_time = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// Allocates storage for undeclared fields only when createIfMissing is true.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
