#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace google_proto.c2s_game_proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_mapinfo_request")]
  public partial class c2s_get_mapinfo_request : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Backing field for wire field 1. Because IsRequired is true, protobuf-net writes it even when
    /// it is 0, so a receiver always finds the value on the wire. TwosComplement means a plain
    /// varint, not ZigZag: 300 takes two bytes (0xAC 0x02), but any negative value such as -1 takes
    /// ten bytes.
    /// </summary>
    private int _gird_x;
    /// <summary>
    /// The number 1 identifies the field in the encoded bytes. The property can be renamed freely,
    /// but changing the number breaks decoding against any peer that still uses the old number.
    /// Name only matters for schema export.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gird_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_x
    {
      get { return _gird_x; }
      set { _gird_x = value; }
    }
    
    /// <summary>
    /// Wire field 2, encoded the same way as gird_x. It is written even at 0, so 0 and "unset" look
    /// the same to the receiver.
    /// </summary>
    private int _gird_y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gird_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_y
    {
      get { return _gird_y; }
      set { _gird_y = value; }
    }
    
    /// <summary>
    /// Field 3 in this message. Field numbers are scoped to each contract, so server_id is field 1
    /// in s2c_get_mapinfo_response without any clash.
    /// </summary>
    private int _server_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int server_id
    {
      get { return _server_id; }
      set { _server_id = value; }
    }
    
    /// <summary>
    /// An unsigned 64-bit value written as a raw varint. It takes 1 byte for values below 128 and
    /// up to 10 bytes for values of 2^63 and above.
    /// </summary>
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// Holds fields that arrive with numbers this class does not declare. Keeping them lets a
    /// decoded message be re-serialized without losing data. It stays null until the library asks
    /// for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Delegates to Extensible.GetExtensionObject. With createIfMissing false it returns the
    /// current store, which may be null. With true it allocates one into extensionObject on first
    /// use.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_mapinfo_response")]
  public partial class s2c_get_mapinfo_response : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Required field 1. It is encoded first because protobuf-net writes members in ascending
    /// field-number order.
    /// </summary>
    private int _server_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int server_id
    {
      get { return _server_id; }
      set { _server_id = value; }
    }
    /// <summary>
    /// Readonly and created with the instance, so the list is never null. Deserializing into an
    /// existing instance appends to whatever it already holds, so clear a reused message before
    /// decoding into it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::google_proto.message_common.mapobjinfo> _obj_infolist = new global::System.Collections.Generic.List<global::google_proto.message_common.mapobjinfo>();
    /// <summary>
    /// No IsRequired flag here. An empty list writes nothing, and each element becomes its own
    /// length-delimited field-2 record, with list order kept on decode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"obj_infolist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::google_proto.message_common.mapobjinfo> obj_infolist
    {
      get { return _obj_infolist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_playerinfo_notify")]
  public partial class s2c_playerinfo_notify : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// An embedded message written as field 1 with a length prefix. Its inner layout is set by the
    /// playerinfo contract, not by this class.
    /// </summary>
    private global::google_proto.message_common.playerinfo _player_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::google_proto.message_common.playerinfo player_info
    {
      get { return _player_info; }
      set { _player_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castleinfo_notify")]
  public partial class s2c_castleinfo_notify : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Same embedding as player_info, using the objinfo contract. A change to objinfo's field
    /// numbers alters these bytes without any edit here.
    /// </summary>
    private global::google_proto.message_common.objinfo _castle_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::google_proto.message_common.objinfo castle_info
    {
      get { return _castle_info; }
      set { _castle_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_playercastle_buildinginfo_notify")]
  public partial class s2c_playercastle_buildinginfo_notify : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Required int at field 1. It travels alongside the building list so the receiver can tell
    /// which castle the entries belong to.
    /// </summary>
    private int _castleid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castleid
    {
      get { return _castleid; }
      set { _castleid = value; }
    }
    /// <summary>
    /// Each buildinginfo is appended as a separate field-2 sub-message. When a message carries no
    /// buildings, field 2 never appears and the list stays at Count 0.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::google_proto.message_common.buildinginfo> _buildinginfo = new global::System.Collections.Generic.List<global::google_proto.message_common.buildinginfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"buildinginfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::google_proto.message_common.buildinginfo> buildinginfo
    {
      get { return _buildinginfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"packet_tile_data")]
  public partial class packet_tile_data : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// packet_tile_data is only a list element, used by s2c_locktileinfo_notify. tileid is required
    /// field 1 and is written even at 0.
    /// </summary>
    private int _tileid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tileid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tileid
    {
      get { return _tileid; }
      set { _tileid = value; }
    }
    
    /// <summary>
    /// Required field 2. The contract accepts any int, and nothing in this class restricts the
    /// range.
    /// </summary>
    private int _tilestate;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tilestate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tilestate
    {
      get { return _tilestate; }
      set { _tilestate = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_locktileinfo_notify")]
  public partial class s2c_locktileinfo_notify : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Field 1 here mirrors castleid in s2c_playercastle_buildinginfo_notify: same number, type and
    /// encoding.
    /// </summary>
    private int _castleid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castleid
    {
      get { return _castleid; }
      set { _castleid = value; }
    }
    /// <summary>
    /// The element type is packet_tile_data from this namespace. Each tile is written as its own
    /// length-delimited field-2 record, and an empty list writes no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<packet_tile_data> _tile_data_list = new global::System.Collections.Generic.List<packet_tile_data>();
    [global::ProtoBuf.ProtoMember(2, Name=@"tile_data_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet_tile_data> tile_data_list
    {
      get { return _tile_data_list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_update_objfield_notify")]
  public partial class s2c_update_objfield_notify : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The message's only declared field. An empty list therefore encodes to zero bytes, and
    /// decoding zero bytes yields an instance with an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::google_proto.message_common.updateobjprops> _updateinfo = new global::System.Collections.Generic.List<global::google_proto.message_common.updateobjprops>();
    [global::ProtoBuf.ProtoMember(1, Name=@"updateinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::google_proto.message_common.updateobjprops> updateinfo
    {
      get { return _updateinfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_create_castle_request")]
  public partial class c2s_create_castle_request : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The only optional scalar in this file. It starts at 0, and the initializer must stay in step
    /// with the DefaultValue below.
    /// </summary>
    private int _race_config_id = default(int);
    /// <summary>
    /// IsRequired false plus DefaultValue 0 makes protobuf-net skip the field when it equals 0. A
    /// receiver that sees no field 1 keeps its own initial 0, so "sent 0" and "not sent" decode
    /// alike. If only the attribute changed to 5, a value of 5 would be skipped and then read back
    /// as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"race_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int race_config_id
    {
      get { return _race_config_id; }
      set { _race_config_id = value; }
    }
    
    /// <summary>
    /// Required field 2. Because field 1 may be absent, this can be the first field in the encoded
    /// bytes.
    /// </summary>
    private int _target_grid_x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x
    {
      get { return _target_grid_x; }
      set { _target_grid_x = value; }
    }
    
    private int _target_grid_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y
    {
      get { return _target_grid_y; }
      set { _target_grid_y = value; }
    }
    
    /// <summary>
    /// A string written as UTF-8 with a length prefix: "ab" becomes tag 0x22, length 0x02, then two
    /// bytes. Non-ASCII characters use more bytes than characters, and the prefix counts bytes.
    /// </summary>
    private string _castle_name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"castle_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string castle_name
    {
      get { return _castle_name; }
      set { _castle_name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_create_castle_response")]
  public partial class c2s_create_castle_response : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// A signed 64-bit varint. Positive ids stay compact, but any negative value costs ten bytes.
    /// </summary>
    private long _castle_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long castle_guid
    {
      get { return _castle_guid; }
      set { _castle_guid = value; }
    }
    
    /// <summary>
    /// Required, so it is written even at 0. The values it carries and what each one means are not
    /// defined in this class.
    /// </summary>
    private int _error_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_move_castle_request")]
  public partial class c2s_move_castle_request : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Request fields are castle_id=1, target_grid_x=2 and target_grid_y=3. The response below
    /// numbers the grid fields 3 and 4 instead, so the two encodings cannot be decoded as each
    /// other.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    private int _target_grid_x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x
    {
      get { return _target_grid_x; }
      set { _target_grid_x = value; }
    }
    
    private int _target_grid_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y
    {
      get { return _target_grid_y; }
      set { _target_grid_y = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_move_castle_response")]
  public partial class c2s_move_castle_response : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The response repeats castle_id at field 1 and puts error_code at field 2, ahead of the
    /// echoed target grid.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    
    /// <summary>
    /// Field 3 here, field 2 in c2s_move_castle_request. Copy values by property name, not by field
    /// number.
    /// </summary>
    private int _target_grid_x;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x
    {
      get { return _target_grid_x; }
      set { _target_grid_x = value; }
    }
    
    private int _target_grid_y;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y
    {
      get { return _target_grid_y; }
      set { _target_grid_y = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_move_castle_notify")]
  public partial class s2c_move_castle_notify : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Same three properties and field numbers as c2s_move_castle_request. The bytes of the two
    /// messages are identical for equal values, and protobuf data names no type, so the receiver
    /// must learn which one it got some other way.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    private int _target_grid_x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x
    {
      get { return _target_grid_x; }
      set { _target_grid_x = value; }
    }
    
    private int _target_grid_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y
    {
      get { return _target_grid_y; }
      set { _target_grid_y = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_upgrade_select_race_request")]
  public partial class c2s_upgrade_select_race_request : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Required field 1. It identifies the castle whose race is being chosen.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    /// <summary>
    /// Unlike race_config_id in c2s_create_castle_request, this one is required, so a 0 is written
    /// explicitly.
    /// </summary>
    private int _race_config_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"race_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int race_config_id
    {
      get { return _race_config_id; }
      set { _race_config_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_upgrade_select_race_response")]
  public partial class s2c_upgrade_select_race_response : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The response echoes castle_id at field 1 so the reply can be tied back to the castle it
    /// concerns.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    /// <summary>
    /// Required field 2, always written. This class itself attaches no meaning to particular
    /// values.
    /// </summary>
    private int _error_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_change_race_consume_gold_request")]
  public partial class c2s_change_race_consume_gold_request : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Same field layout as c2s_upgrade_select_race_request, so equal values encode to identical
    /// bytes. Only the contract name differs, and that name does not appear on the wire.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    /// <summary>
    /// Required field 2, written even when 0.
    /// </summary>
    private int _race_config_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"race_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int race_config_id
    {
      get { return _race_config_id; }
      set { _race_config_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_change_race_consume_gold_response")]
  public partial class s2c_change_race_consume_gold_response : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Field 1 echoes the castle from the request.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    
    /// <summary>
    /// Required field 3, so it is present even at 0. Its unit is not stated here; it is a signed
    /// varint, so a negative value would cost ten bytes.
    /// </summary>
    private int _left_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_create_building_request")]
  public partial class c2s_create_building_request : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The key pair castle_id=1 and pos_index=2 appears in each building request in this file and
    /// is echoed at the same numbers in each building response.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    /// <summary>
    /// Required field 2. It is a plain int slot index, and any range check on it happens outside
    /// this class.
    /// </summary>
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    
    /// <summary>
    /// Required field 3. It appears only in the create request, and the response echoes castle_id
    /// and pos_index but not this id.
    /// </summary>
    private int _building_config_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"building_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int building_config_id
    {
      get { return _building_config_id; }
      set { _building_config_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_create_building_response")]
  public partial class s2c_create_building_response : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The response starts with the same castle_id=1 and pos_index=2 pair as the request, followed
    /// by error_code=3 and left_time=4.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    
    /// <summary>
    /// Required field 4, written even at 0. Its unit is not defined in this class.
    /// </summary>
    private int _left_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_destroy_building_request")]
  public partial class c2s_destroy_building_request : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The destroy request carries only the castle_id and pos_index key pair. Its bytes match
    /// c2s_levelup_building_request for equal values.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_destroy_building_response")]
  public partial class s2c_destroy_building_response : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Same four-field layout as s2c_create_building_response, so the two messages cannot be told
    /// apart from their bytes alone.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    
    /// <summary>
    /// Field 4, always present. Receivers get 0 rather than a missing field when the sender leaves
    /// it unset.
    /// </summary>
    private int _left_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_levelup_building_request")]
  public partial class c2s_levelup_building_request : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Identical layout to c2s_destroy_building_request. The message type must come from outside
    /// the encoded bytes.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_levelup_building_response")]
  public partial class s2c_levelup_building_response : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Echo of the request's castle at field 1.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    
    /// <summary>
    /// Required field 4, matching left_time in the create and destroy building responses.
    /// </summary>
    private int _left_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_create_army_request")]
  public partial class c2s_create_army_request : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The army request reuses the castle_id=1 and pos_index=2 keys, then adds army_config_id=3 and
    /// army_count=4.
    /// </summary>
    private int _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    
    /// <summary>
    /// Required field 3, written even when 0.
    /// </summary>
    private int _army_config_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"army_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_config_id
    {
      get { return _army_config_id; }
      set { _army_config_id = value; }
    }
    
    /// <summary>
    /// The type accepts any int, including 0 or negatives, and nothing in this class checks the
    /// count; a negative count would encode to ten bytes.
    /// </summary>
    private int _army_count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"army_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_count
    {
      get { return _army_count; }
      set { _army_count = value; }
    }
    /// <summary>
    /// Captures any fields not declared above so that re-serializing keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
