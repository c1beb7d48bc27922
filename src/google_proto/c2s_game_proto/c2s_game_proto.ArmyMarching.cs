#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {

  #region Messages
  /// <summary>
  ///军队相关协议
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_create_army_response")]
  public class s2c_create_army_response : pb::IExtensible {
    /// <summary>
    /// The public parameterless constructor lets protobuf-net create an empty instance before it
    /// reads fields into it, so every int starts at 0 until its field is decoded.
    /// </summary>
    public s2c_create_army_response() {}
    
    private int _castle_id;
    /// <summary>
    /// Field 1 with TwosComplement is a plain varint: castle_id 5 goes out as tag byte 0x08 ((1
    /// &lt;&lt; 3) | 0, wire type 0) followed by 0x05, and IsRequired = true makes protobuf-net
    /// write it even when the value is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _pos_index;
    /// <summary>
    /// Field 2 gives tag byte 0x10 ((2 &lt;&lt; 3) | 0); values from 0 to 127 take a single payload
    /// byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    private int _army_config_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"army_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_config_id {
      get { return _army_config_id; }
      set { _army_config_id = value; }
    }
    private int _army_count;
    /// <summary>
    /// A negative count costs ten bytes on the wire under TwosComplement, because the int is
    /// sign-extended to 64 bits before varint encoding: -1 becomes nine 0xFF bytes and a final
    /// 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"army_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_count {
      get { return _army_count; }
      set { _army_count = value; }
    }
    private int _army_cost_time;
    /// <summary>
    /// Each varint byte carries seven bits, so 300 needs two: the low seven bits 0x2C with the
    /// continue bit set give 0xAC, then the remaining 2 gives 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"army_cost_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_cost_time {
      get { return _army_cost_time; }
      set { _army_cost_time = value; }
    }
    private int _error_code;
    /// <summary>
    /// Field 6 gives tag byte 0x30 ((6 &lt;&lt; 3) | 0); because IsRequired forces output, an
    /// error_code of 0 still appears as 0x30 0x00 rather than being left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code {
      get { return _error_code; }
      set { _error_code = value; }
    }
    /// <summary>
    /// Holds fields that this contract does not declare, so unknown numbered fields are kept
    /// through a read and a later write instead of being dropped; it stays null until protobuf-net
    /// asks for storage.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, reachable only through IExtensible;
    /// Extensible.GetExtensionObject allocates into the ref field only when createIfMissing is true
    /// and otherwise returns whatever is already stored.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Uses the same numbers and types for castle_id, pos_index, army_config_id and army_count as
  /// s2c_create_kit_response fields 1 to 4, so a handler can copy them across one for one; the
  /// response then adds the cost time and error code as fields 5 and 6.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_create_kit_request")]
  public class c2s_create_kit_request : pb::IExtensible {
    public c2s_create_kit_request() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    private int _army_config_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"army_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_config_id {
      get { return _army_config_id; }
      set { _army_config_id = value; }
    }
    private int _army_count;
    /// <summary>
    /// Left unset, this field still serialises as 0, because IsRequired writes the default instead
    /// of omitting it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"army_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_count {
      get { return _army_count; }
      set { _army_count = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same six field numbers and types as s2c_create_army_response, and only numbers and
  /// types reach the wire, so the bytes of either message decode cleanly as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_create_kit_response")]
  public class s2c_create_kit_response : pb::IExtensible {
    public s2c_create_kit_response() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    private int _army_config_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"army_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_config_id {
      get { return _army_config_id; }
      set { _army_config_id = value; }
    }
    private int _army_count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"army_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_count {
      get { return _army_count; }
      set { _army_count = value; }
    }
    private int _army_cost_time;
    /// <summary>
    /// Field 5 here, as in the army response; the cure responses below place their cost time at
    /// field 3 instead, so mapping code cannot rely on matching positions across these messages.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"army_cost_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_cost_time {
      get { return _army_cost_time; }
      set { _army_cost_time = value; }
    }
    private int _error_code;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a config_id with a count and serves as the element type of army_data_list in the two
  /// cure requests, where each element is written as its own length-delimited sub-message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"army_data")]
  public class army_data : pb::IExtensible {
    public army_data() {}
    
    private int _config_id;
    /// <summary>
    /// Field numbers start again inside a nested message, so field 1 here does not clash with
    /// castle_id in the enclosing request.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int config_id {
      get { return _config_id; }
      set { _config_id = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Names a castle and position and lists the troops to cure as army_data entries; its response
  /// returns a cost time and error code but no list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_cure_army_request")]
  public class c2s_cure_army_request : pb::IExtensible {
    public c2s_cure_army_request() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    /// <summary>
    /// Created with the object and exposed without a setter, so callers fill it with Add and
    /// protobuf-net appends decoded elements to it; an empty list writes nothing for field 3 and
    /// still decodes as an empty list, not null.
    /// </summary>
    private readonly scg::List<army_data> _army_data_list = new scg::List<army_data>();
    /// <summary>
    /// A repeated field carries no IsRequired; each element goes out under tag byte 0x1A ((3
    /// &lt;&lt; 3) | 2, wire type 2 for length-delimited), so two entries produce two separate 0x1A
    /// records, each followed by its byte length and its config_id and count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"army_data_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<army_data> army_data_list {
      get { return _army_data_list; }
    }
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Renumbers the shared fields compared with the create responses: army_cost_time is field 3 and
  /// error_code field 4 here, against 5 and 6 there, so these bytes do not decode as a create
  /// response.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_cure_army_response")]
  public class s2c_cure_army_response : pb::IExtensible {
    public s2c_cure_army_response() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    private int _army_cost_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"army_cost_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_cost_time {
      get { return _army_cost_time; }
      set { _army_cost_time = value; }
    }
    private int _error_code;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same layout as c2s_cure_army_request: castle_id, pos_index and a repeated army_data
  /// list at field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_cure_kit_request")]
  public class c2s_cure_kit_request : pb::IExtensible {
    public c2s_cure_kit_request() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    /// <summary>
    /// Behaves like the army cure list: it is filled through Add, written as one 0x1A record per
    /// element, and left empty rather than null when no entries arrive.
    /// </summary>
    private readonly scg::List<army_data> _army_data_list = new scg::List<army_data>();
    [global::ProtoBuf.ProtoMember(3, Name=@"army_data_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<army_data> army_data_list {
      get { return _army_data_list; }
    }
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Shares field numbers and types with s2c_cure_army_response, so its bytes decode
  /// interchangeably with that message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_cure_kit_response")]
  public class s2c_cure_kit_response : pb::IExtensible {
    public s2c_cure_kit_response() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    private int _army_cost_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"army_cost_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_cost_time {
      get { return _army_cost_time; }
      set { _army_cost_time = value; }
    }
    private int _error_code;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Because castle_id is required, even an all-default request carries 0x08 0x00 and is never
  /// empty on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_army_data_request")]
  public class c2s_get_army_data_request : pb::IExtensible {
    public c2s_get_army_data_request() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Echoes the requested castle_id and returns its troops as repeated armyprop entries at field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_army_data_response")]
  public class s2c_get_army_data_response : pb::IExtensible {
    public s2c_get_army_data_response() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    /// <summary>
    /// The element type comes from google_proto.message_common, so any change to armyprop's
    /// numbered fields also changes the bytes of this list; each entry is written under tag byte
    /// 0x12 ((2 &lt;&lt; 3) | 2).
    /// </summary>
    private readonly scg::List<google_proto.message_common.armyprop> _army_list = new scg::List<google_proto.message_common.armyprop>();
    [global::ProtoBuf.ProtoMember(2, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<google_proto.message_common.armyprop> army_list {
      get { return _army_list; }
    }
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Sends a castle, a target grid cell, the troops to send and a hero; protobuf-net writes members
  /// in field number order, so hero_id at field 5 follows every army_list record on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_marching_attack_request")]
  public class c2s_marching_attack_request : pb::IExtensible {
    public c2s_marching_attack_request() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _target_grid_x;
    /// <summary>
    /// Negative coordinates fit the int type but take ten bytes each, because TwosComplement
    /// sign-extends rather than using ZigZag encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x {
      get { return _target_grid_x; }
      set { _target_grid_x = value; }
    }
    private int _target_grid_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y {
      get { return _target_grid_y; }
      set { _target_grid_y = value; }
    }
    private readonly scg::List<google_proto.message_common.armyprop> _army_list = new scg::List<google_proto.message_common.armyprop>();
    /// <summary>
    /// An empty army_list writes no field 4 records at all, so the receiver sees the coordinates
    /// followed directly by hero_id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<google_proto.message_common.armyprop> army_list {
      get { return _army_list; }
    }
    
    private int _hero_id;
    /// <summary>
    /// Required, so a hero_id of 0 is still written as 0x28 0x00 ((5 &lt;&lt; 3) | 0).
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hero_id {
      get { return _hero_id; }
      set { _hero_id = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply to the attack request: echoes castle_id and adds an error code, a march id and the
  /// march's remaining time and speed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_marching_attack_response")]
  public class s2c_marching_attack_response : pb::IExtensible {
    public s2c_marching_attack_response() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _error_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private ulong _marching_id;
    /// <summary>
    /// Typed ulong here, while the station and return messages use long, so copying this id into
    /// c2s_marching_return_request needs an explicit cast; TwosComplement writes int64 and uint64
    /// as the same 64-bit varint, so an id below 2^63 has identical bytes either way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong marching_id {
      get { return _marching_id; }
      set { _marching_id = value; }
    }
    private int _marching_left_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"marching_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_left_time {
      get { return _marching_left_time; }
      set { _marching_left_time = value; }
    }
    private int _marching_speed;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"marching_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_speed {
      get { return _marching_speed; }
      set { _marching_speed = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Matches c2s_marching_attack_request field for field in number and type, so the two requests
  /// differ on the wire only in which message the receiver expects.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_marching_station_request")]
  public class c2s_marching_station_request : pb::IExtensible {
    public c2s_marching_station_request() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _target_grid_x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x {
      get { return _target_grid_x; }
      set { _target_grid_x = value; }
    }
    private int _target_grid_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y {
      get { return _target_grid_y; }
      set { _target_grid_y = value; }
    }
    private readonly scg::List<google_proto.message_common.armyprop> _army_list = new scg::List<google_proto.message_common.armyprop>();
    [global::ProtoBuf.ProtoMember(4, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<google_proto.message_common.armyprop> army_list {
      get { return _army_list; }
    }
    
    private int _hero_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hero_id {
      get { return _hero_id; }
      set { _hero_id = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same five fields as s2c_marching_attack_response except that marching_id is long; since both
  /// are 64-bit varints, a positive id encodes to the same bytes in either message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_marching_station_response")]
  public class s2c_marching_station_response : pb::IExtensible {
    public s2c_marching_station_response() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _error_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private long _marching_id;
    /// <summary>
    /// A non-negative id needs at most nine varint bytes, while a negative long always takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long marching_id {
      get { return _marching_id; }
      set { _marching_id = value; }
    }
    private int _marching_left_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"marching_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_left_time {
      get { return _marching_left_time; }
      set { _marching_left_time = value; }
    }
    private int _marching_speed;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"marching_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_speed {
      get { return _marching_speed; }
      set { _marching_speed = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Identifies the march to recall by castle_id and marching_id, which here is a long at field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_marching_return_request")]
  public class c2s_marching_return_request : pb::IExtensible {
    public c2s_marching_return_request() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private long _marching_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long marching_id {
      get { return _marching_id; }
      set { _marching_id = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Extends the attack and station response layout with marching_total_time at field 6, while
  /// fields 1 to 5 keep the same numbers and types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_marching_return_response")]
  public class s2c_marching_return_response : pb::IExtensible {
    public s2c_marching_return_response() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private int _error_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private long _marching_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long marching_id {
      get { return _marching_id; }
      set { _marching_id = value; }
    }
    private int _marching_left_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"marching_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_left_time {
      get { return _marching_left_time; }
      set { _marching_left_time = value; }
    }
    private int _marching_speed;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"marching_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_speed {
      get { return _marching_speed; }
      set { _marching_speed = value; }
    }
    private int _marching_total_time;
    /// <summary>
    /// Sent next to marching_left_time, so the receiver has both the total and the remaining time
    /// for the same march.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"marching_total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_total_time {
      get { return _marching_total_time; }
      set { _marching_total_time = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Matches s2c_marching_return_response without error_code, so the later fields shift down by
  /// one: marching_id 2, left time 3, speed 4 and total time 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_marching_return_notify")]
  public class s2c_marching_return_notify : pb::IExtensible {
    public s2c_marching_return_notify() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private long _marching_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long marching_id {
      get { return _marching_id; }
      set { _marching_id = value; }
    }
    private int _marching_left_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"marching_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_left_time {
      get { return _marching_left_time; }
      set { _marching_left_time = value; }
    }
    private int _marching_speed;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"marching_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_speed {
      get { return _marching_speed; }
      set { _marching_speed = value; }
    }
    private int _marching_total_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"marching_total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_total_time {
      get { return _marching_total_time; }
      set { _marching_total_time = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same field numbers and types as s2c_marching_return_notify, so the bytes alone cannot
  /// tell the two notices apart; the receiver has to know which message it is decoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_marching_collect_notify")]
  public class s2c_marching_collect_notify : pb::IExtensible {
    public s2c_marching_collect_notify() {}
    
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private long _marching_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long marching_id {
      get { return _marching_id; }
      set { _marching_id = value; }
    }
    private int _marching_left_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"marching_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_left_time {
      get { return _marching_left_time; }
      set { _marching_left_time = value; }
    }
    private int _marching_speed;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"marching_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_speed {
      get { return _marching_speed; }
      set { _marching_speed = value; }
    }
    private int _marching_total_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"marching_total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_total_time {
      get { return _marching_total_time; }
      set { _marching_total_time = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The only message here without castle_id at field 1; it carries just a position, with pos_x as
  /// field 1 and pos_y as field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_resouse_point_info_request")]
  public class c2s_resouse_point_info_request : pb::IExtensible {
    public c2s_resouse_point_info_request() {}
    
    private int _pos_x;
    /// <summary>
    /// Required like the other ints, so a position of (0, 0) still encodes as 0x08 0x00 0x10 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_x {
      get { return _pos_x; }
      set { _pos_x = value; }
    }
    private int _pos_y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_y {
      get { return _pos_y; }
      set { _pos_y = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
  
}

#endregion Designer generated code
