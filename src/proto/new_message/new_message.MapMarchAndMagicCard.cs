/*
 * Declares the message contracts for map marches, masses (creating, fetching, joining and
 * operating on them), target-point and map-view queries, a league-castle empty-point query, and
 * buff, magic-card and free-box records, all serialized with protobuf-net. Each class only holds
 * values: protobuf-net finds the properties by their ProtoMember tag numbers and writes or reads
 * them. Properties typed as another contract, such as Mass_Info, ManyArmy or PointInfo, are
 * written as embedded messages. No state is shared and no call order is needed, except that
 * repeated fields are filled with Add because their lists have no setter. Warnings 1591 (missing
 * XML comment) and 0612 (use of an obsolete member) are turned off for everything that follows.
 */
#pragma warning disable 1591, 0612
#region Designer generated code
using proto;
using System;
using System.Collections.Generic;
namespace proto.new_message {
  /// <summary>
  /// Request to send a march from a castle to a map grid cell. Tags 1–3, 5, 6 and 8 are marked
  /// required, so protobuf-net writes them even when they are zero; for example, a march to grid
  /// (0, 0) still puts both coordinates on the wire. Tags 4 and 7 are repeated fields and tag 9 is
  /// optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_map_march_request")]
  public class c2s_map_march_request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The public parameterless constructor lets protobuf-net create an empty instance and then set
    /// each field as its tag is read.
    /// </summary>
    public c2s_map_march_request() {}
    
    private uint _castle_id;
    private int _target_grid_x;
    private int _target_grid_y;
    /// <summary>
    /// Readonly and created at construction, so the list is never null. Because the property has no
    /// setter, callers fill it with Add, and protobuf-net appends decoded ArmyInfo items to this
    /// same list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArmyInfo> _army_list = new global::System.Collections.Generic.List<ArmyInfo>();
    private uint _hero_id;
    /// <summary>
    /// The enum is written as its underlying integer value in varint form, so a value added to
    /// MarchType must match on both ends.
    /// </summary>
    private MarchType _march_type;
    private readonly global::System.Collections.Generic.List<CollectRes> _rlist = new global::System.Collections.Generic.List<CollectRes>();
    private uint _target_id;
    /// <summary>
    /// Starts as the empty string to match the DefaultValue attribute on the property. An untouched
    /// reserve is therefore left off the wire, and a reader that finds no tag 9 keeps this empty
    /// string.
    /// </summary>
    private string _reserve = "";
    /// <summary>
    /// The binary encoding identifies each field by its tag number, not by the Name string.
    /// Renumbering a property breaks compatibility with the other side; renaming it does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x
    {
      get { return _target_grid_x; }
      set { _target_grid_x = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y
    {
      get { return _target_grid_y; }
      set { _target_grid_y = value; }
    }
    /// <summary>
    /// Repeated field with no IsRequired flag. Zero entries write nothing, and each ArmyInfo is
    /// written as its own length-delimited embedded message under tag 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArmyInfo> army_list
    {
      // The getter returns the live backing list, not a copy, so changes made through it change
      // what gets serialized.
      get { return _army_list; }
    }
  
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hero_id
    {
      get { return _hero_id; }
      set { _hero_id = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"march_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MarchType march_type
    {
      get { return _march_type; }
      set { _march_type = value; }
    }
    [global::ProtoBuf.ProtoMember(7, Name=@"rlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CollectRes> rlist
    {
      get { return _rlist; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    /// <summary>
    /// With IsRequired false and a DefaultValue of "", protobuf-net skips this field whenever it
    /// equals the empty string.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    /// <summary>
    /// Returning null gives protobuf-net no object to keep fields with unknown tags in, so such
    /// fields are dropped while reading and are not written back out.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Reply to a march request. It carries the castle id, an id for the march and its remaining
  /// time, a list of MarchSpeedInfo, an error code and a colour value. Every scalar field except
  /// reserve is required, so an error_code of 0 is still written explicitly.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_map_march_response")]
  public class s2c_map_march_response : global::ProtoBuf.IExtensible
  {
    public s2c_map_march_response() {}
    
    private uint _castle_id;
    private uint _marching_id;
    /// <summary>
    /// Signed int written as a plain varint rather than zigzag, so a negative value takes ten bytes
    /// on the wire. For example, -1 becomes ten bytes, while 100 fits in one.
    /// </summary>
    private int _marching_left_time;
    /// <summary>
    /// Getter-only list. A decoded response holds one MarchSpeedInfo for each tag-4 element, in the
    /// order the elements were read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MarchSpeedInfo> _Speedlist = new global::System.Collections.Generic.List<MarchSpeedInfo>();
    /// <summary>
    /// Unsigned varint. For example, an error_code of 300 is written as the two bytes 0xAC 0x02
    /// after its tag.
    /// </summary>
    private uint _error_code;
    private int _marching_color;
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint marching_id
    {
      get { return _marching_id; }
      set { _marching_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"marching_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_left_time
    {
      get { return _marching_left_time; }
      set { _marching_left_time = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"Speedlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MarchSpeedInfo> Speedlist
    {
      get { return _Speedlist; }
    }
  
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"marching_color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_color
    {
      get { return _marching_color; }
      set { _marching_color = value; }
    }
    /// <summary>
    /// The order of these two attributes has no effect. This optional reserve is omitted when
    /// empty, the same as in the request.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Request to create a mass aimed at a grid cell. Unlike the march request, the army goes in a
  /// single ManyArmy message instead of a repeated field, and a required waitingSecond value is
  /// added.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Create_Mass_Request")]
  public class c2s_Create_Mass_Request : global::ProtoBuf.IExtensible
  {
    public c2s_Create_Mass_Request() {}
    
    private uint _castle_id;
    private int _target_grid_x;
    private int _target_grid_y;
    /// <summary>
    /// Starts null and no default instance is created, so nothing is set here until the caller
    /// assigns a ManyArmy.
    /// </summary>
    private ManyArmy _army_list = null;
    private uint _hero_id;
    /// <summary>
    /// Unsigned, so a negative waiting count cannot be represented. A value of 0 is still written
    /// because the field is required.
    /// </summary>
    private uint _waitingSecond;
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x
    {
      get { return _target_grid_x; }
      set { _target_grid_x = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y
    {
      get { return _target_grid_y; }
      set { _target_grid_y = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ManyArmy army_list
    {
      get { return _army_list; }
      set { _army_list = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hero_id
    {
      get { return _hero_id; }
      set { _hero_id = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"waitingSecond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint waitingSecond
    {
      get { return _waitingSecond; }
      set { _waitingSecond = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Result of creating a mass: an error code plus the Mass_Info describing it, both marked
  /// required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Create_Mass_response")]
  public class c2s_Create_Mass_response : global::ProtoBuf.IExtensible
  {
    public c2s_Create_Mass_response() {}
    
    private uint _error_code;
    /// <summary>
    /// Embedded-message field that stays null until a caller assigns it or protobuf-net reads tag 2
    /// and builds an instance.
    /// </summary>
    private Mass_Info _mass_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mass_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Mass_Info mass_info
    {
      get { return _mass_info; }
      set { _mass_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Looks up one mass by its id. Only mass_id is required; reserve is written only when it is not
  /// empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Get_Mass_Request")]
  public class c2s_Get_Mass_Request : global::ProtoBuf.IExtensible
  {
    public c2s_Get_Mass_Request() {}
    
    private uint _mass_id;
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mass_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mass_id
    {
      get { return _mass_id; }
      set { _mass_id = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Uses the same two tags and field types as the create response, so the same bytes decode into
  /// either class. The two differ only in their contract names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Get_Mass_response")]
  public class c2s_Get_Mass_response : global::ProtoBuf.IExtensible
  {
    public c2s_Get_Mass_response() {}
    
    private uint _error_code;
    private Mass_Info _mass_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mass_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Mass_Info mass_info
    {
      get { return _mass_info; }
      set { _mass_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Wraps a whole c2s_march_request as an embedded message under tag 1 and adds an item id and a
  /// usenum count. The inner request's tags are scoped inside tag 1, so they cannot collide with
  /// tags 2 and 3 here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Join_Mass_request")]
  public class c2s_Join_Mass_request : global::ProtoBuf.IExtensible
  {
    public c2s_Join_Mass_request() {}
    
    private c2s_march_request _march_req = null;
    private uint _item_id;
    private uint _usenum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"march_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public c2s_march_request march_req
    {
      get { return _march_req; }
      set { _march_req = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"usenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint usenum
    {
      get { return _usenum; }
      set { _usenum = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Pairs a nested c2s_march_response with a Mass_Info. The property holding the Mass_Info is
  /// named march_info here, unlike mass_info in the create and get responses.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Join_Mass_response")]
  public class c2s_Join_Mass_response : global::ProtoBuf.IExtensible
  {
    public c2s_Join_Mass_response() {}
    
    private c2s_march_response _response = null;
    private Mass_Info _march_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public c2s_march_response response
    {
      get { return _response; }
      set { _response = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"march_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Mass_Info march_info
    {
      get { return _march_info; }
      set { _march_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Asks for an operation on one mass. operationType is a bare uint rather than an enum, so
  /// nothing in this contract limits which values are sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Mass_Operation_request")]
  public class c2s_Mass_Operation_request : global::ProtoBuf.IExtensible
  {
    public c2s_Mass_Operation_request() {}
    
    private uint _mass_id;
    private uint _operationType;
    /// <summary>
    /// reserve here is a uint rather than a string. Its default is 0, so a zero reserve is omitted
    /// when writing and reads back as 0 when absent.
    /// </summary>
    private uint _reserve = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mass_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mass_id
    {
      get { return _mass_id; }
      set { _mass_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"operationType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint operationType
    {
      get { return _operationType; }
      set { _operationType = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Echoes mass_id and operationType back beside an error code, so a receiver can match the reply
  /// to the request it answers by those two values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Mass_Operation_response")]
  public class s2c_Mass_Operation_response : global::ProtoBuf.IExtensible
  {
    public s2c_Mass_Operation_response() {}
    
    private uint _error_code;
    private uint _mass_id;
    private uint _operationType;
    private uint _reserve = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mass_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mass_id
    {
      get { return _mass_id; }
      set { _mass_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"operationType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint operationType
    {
      get { return _operationType; }
      set { _operationType = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Asks for the map data at one grid cell on a given server. All three fields are required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_targert_mapinfo_request")]
  public class c2s_get_targert_mapinfo_request : global::ProtoBuf.IExtensible
  {
    public c2s_get_targert_mapinfo_request() {}
    
    /// <summary>
    /// Signed coordinates. A negative value is allowed by the type but is written as a ten-byte
    /// varint.
    /// </summary>
    private int _gird_x;
    private int _gird_y;
    private uint _server_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gird_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_x
    {
      get { return _gird_x; }
      set { _gird_x = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gird_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_y
    {
      get { return _gird_y; }
      set { _gird_y = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint server_id
    {
      get { return _server_id; }
      set { _server_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Returns the server id, an ErrCode and one PointInfo for the requested cell. The error field is
  /// spelled ErrCode here and in the map-view response, while other replies use error_code; on the
  /// wire only tag 2 matters.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_targert_mapinfo_response")]
  public class s2c_get_targert_mapinfo_response : global::ProtoBuf.IExtensible
  {
    public s2c_get_targert_mapinfo_response() {}
    
    private uint _server_id;
    private uint _ErrCode;
    private PointInfo _map_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint server_id
    {
      get { return _server_id; }
      set { _server_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ErrCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ErrCode
    {
      get { return _ErrCode; }
      set { _ErrCode = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PointInfo map_info
    {
      get { return _map_info; }
      set { _map_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Uses the same coordinate fields and tags as the target-mapinfo request but drops server_id, so
  /// it carries only a grid cell.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Get_MapView_request")]
  public class c2s_Get_MapView_request : global::ProtoBuf.IExtensible
  {
    public c2s_Get_MapView_request() {}
    
    private int _gird_x;
    private int _gird_y;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gird_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_x
    {
      get { return _gird_x; }
      set { _gird_x = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gird_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_y
    {
      get { return _gird_y; }
      set { _gird_y = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Same layout as the target-mapinfo response, except that tag 3 holds a ManyPointInfo instead of
  /// a single PointInfo.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Get_MapView_response")]
  public class s2c_Get_MapView_response : global::ProtoBuf.IExtensible
  {
    public s2c_Get_MapView_response() {}
    
    private uint _server_id;
    private uint _ErrCode;
    private ManyPointInfo _map_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint server_id
    {
      get { return _server_id; }
      set { _server_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ErrCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ErrCode
    {
      get { return _ErrCode; }
      set { _ErrCode = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ManyPointInfo map_info
    {
      get { return _map_info; }
      set { _map_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Has no fields, so it serializes to zero bytes; sending this contract type is the whole
  /// request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Get_LeagueCastle_Empty_Point_Request")]
  public class c2s_Get_LeagueCastle_Empty_Point_Request : global::ProtoBuf.IExtensible
  {
    public c2s_Get_LeagueCastle_Empty_Point_Request() {}
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Reports error_id together with a position in pos_x and pos_y. error_id is a signed int, unlike
  /// the uint error codes elsewhere here, so negative codes can be represented but cost ten bytes
  /// each.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Get_LeagueCastle_Empty_Point_Response")]
  public class s2c_Get_LeagueCastle_Empty_Point_Response : global::ProtoBuf.IExtensible
  {
    public s2c_Get_LeagueCastle_Empty_Point_Response() {}
    
    private int _error_id;
    private int _pos_x;
    private int _pos_y;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_x
    {
      get { return _pos_x; }
      set { _pos_x = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_y
    {
      get { return _pos_y; }
      set { _pos_y = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Describes one buff: four required fields (two ids and two times) followed by four optional
  /// ones (player_name, kingdom and the source coordinates). Optional fields that hold their
  /// defaults are left off, so a missing source position reads back as (0, 0) and cannot be told
  /// apart from a real (0, 0).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"buff_info")]
  public class buff_info : global::ProtoBuf.IExtensible
  {
    public buff_info() {}
    
    private uint _buff_id;
    private uint _buff_from_id;
    /// <summary>
    /// Both times are signed ints, and nothing in this class keeps left_time between 0 and
    /// total_time.
    /// </summary>
    private int _total_time;
    private int _left_time;
    private string _player_name = "";
    /// <summary>
    /// Optional with a default of 0, so kingdom 0 is never written, and a reader sees 0 both for
    /// kingdom 0 and for a missing value.
    /// </summary>
    private uint _kingdom = default(uint);
    private int _buff_from_x = default(int);
    private int _buff_from_y = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buff_id
    {
      get { return _buff_id; }
      set { _buff_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buff_from_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buff_from_id
    {
      get { return _buff_from_id; }
      set { _buff_from_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_time
    {
      get { return _total_time; }
      set { _total_time = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint kingdom
    {
      get { return _kingdom; }
      set { _kingdom = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"buff_from_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buff_from_x
    {
      get { return _buff_from_x; }
      set { _buff_from_x = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"buff_from_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buff_from_y
    {
      get { return _buff_from_y; }
      set { _buff_from_y = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// One magic card: its id, level and a ready flag, all required. The bool uses DataFormat.Default
  /// and is written as the varint 0 or 1; is_ready false is still written because the field is
  /// required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"magic_card_info")]
  public class magic_card_info : global::ProtoBuf.IExtensible
  {
    public magic_card_info() {}
    
    private uint _magic_id;
    private int _magic_level;
    private bool _is_ready;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"magic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magic_id
    {
      get { return _magic_id; }
      set { _magic_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"magic_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_level
    {
      get { return _magic_level; }
      set { _magic_level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"is_ready", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_ready
    {
      get { return _is_ready; }
      set { _is_ready = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Holds only a repeated magic_card_info under tag 1. An empty list writes nothing, so an empty
  /// magic_card_list encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"magic_card_list")]
  public class magic_card_list : global::ProtoBuf.IExtensible
  {
    public magic_card_list() {}
    
    /// <summary>
    /// Decoding into an existing instance appends to this list instead of replacing it. Reusing one
    /// object across reads therefore keeps the earlier cards unless the list is cleared first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<magic_card_info> _card_list = new global::System.Collections.Generic.List<magic_card_info>();
    [global::ProtoBuf.ProtoMember(1, Name=@"card_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<magic_card_info> card_list
    {
      get { return _card_list; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Links a buff id to a source cell (magic_from_x and magic_from_y) and a target cell
  /// (magic_targert_x and magic_targert_y). All five fields are required, so zero coordinates are
  /// still sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"magic_keep_info")]
  public class magic_keep_info : global::ProtoBuf.IExtensible
  {
    public magic_keep_info() {}
    
    private uint _buff_id;
    private int _magic_from_x;
    private int _magic_from_y;
    private int _magic_targert_x;
    private int _magic_targert_y;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buff_id
    {
      get { return _buff_id; }
      set { _buff_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"magic_from_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_from_x
    {
      get { return _magic_from_x; }
      set { _magic_from_x = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magic_from_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_from_y
    {
      get { return _magic_from_y; }
      set { _magic_from_y = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"magic_targert_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_targert_x
    {
      get { return _magic_targert_x; }
      set { _magic_targert_x = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"magic_targert_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_targert_y
    {
      get { return _magic_targert_y; }
      set { _magic_targert_y = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// itemid and count are required, while total_time and left_time are optional with a default of
  /// 0. A box with no timing therefore writes only tags 1 and 2 and reads back with both times at
  /// 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FreeMagicBoxInfo")]
  public class FreeMagicBoxInfo : global::ProtoBuf.IExtensible
  {
    public FreeMagicBoxInfo() {}
    
    private uint _itemid;
    /// <summary>
    /// count is signed, so a negative count can be represented and would be written as a ten-byte
    /// varint.
    /// </summary>
    private int _count;
    private int _total_time = default(int);
    private int _left_time = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_time
    {
      get { return _total_time; }
      set { _total_time = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
}
#endregion
