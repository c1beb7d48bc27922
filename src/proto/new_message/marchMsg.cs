/*
 * Declares the protobuf-net message contracts for marches, map-point details, castle moves, the
 * CollectType list and target-point lookups. Each class holds data only. Every property has a
 * private backing field and a ProtoMember tag, and that tag, not the declaration order, identifies
 * the property on the wire. Every class has an empty constructor that protobuf-net can call to
 * create instances while reading. Classes whose names share a stem and end in request and response
 * form pairs, and several classes reuse castle_id, MarchInfo or an error field. No class shares
 * state with another, and every GetExtensionObject returns null, so none of them keeps unknown
 * fields.
 */
namespace proto.new_message
{
	
  /// <summary>
  /// Carries one MarchInfo at tag 2 and declares no tag 1, so a peer's definition has to use tag 2
  /// as well for this member to be read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_marchinging_speedup_notify")]
  public class s2c_marchinging_speedup_notify : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net can call this constructor to create the object and then assign each member it
    /// decodes through the property setters.
    /// </summary>
    public s2c_marchinging_speedup_notify() {}
    
    private MarchInfo _marching_info;
    /// <summary>
    /// With IsRequired = true, protobuf-net writes the member even when it holds its default value.
    /// The optional members further down behave differently: they are skipped when they hold their
    /// default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MarchInfo marching_info
    {
      get { return _marching_info; }
      set { _marching_info = value; }
    }
    /// <summary>
    /// Returning null means there is no extension store, so while reading, fields whose tags this
    /// class does not declare are not kept and cannot be written back out.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Identifies a march by castle_id at tag 1 and marching_id at tag 2. A uint with TwosComplement
  /// is encoded as a plain varint, so 100 takes one byte and 300 takes two.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_marching_return_request")]
  public class c2s_marching_return_request : global::ProtoBuf.IExtensible
  {
    public c2s_marching_return_request() {}
    
    private uint _castle_id;
    /// <summary>
    /// Because this member is required, a castle_id of 0 is still written, rather than being left
    /// for the reader to infer from its absence.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private uint _marching_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint marching_id
    {
      get { return _marching_id; }
      set { _marching_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Repeats castle_id at tag 1, carries the march state at tag 2 and places error_code at tag 7.
  /// Tags 3 to 6 are not used by this class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_marching_return_response")]
  public class s2c_marching_return_response : global::ProtoBuf.IExtensible
  {
    public s2c_marching_return_response() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private MarchInfo _marching_info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MarchInfo marching_info
    {
      get { return _marching_info; }
      set { _marching_info = value; }
    }
    /// <summary>
    /// A signed int under TwosComplement is written as a varint of its 64-bit sign-extended value.
    /// A small positive code such as 5 costs one byte, while any negative code such as -1 costs ten
    /// bytes.
    /// </summary>
    private int _error_code;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Holds only a ManyPointInfo at tag 1 and no castle or march id. Any identification of what
  /// disappeared is carried inside that nested message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_marching_disappear_notify")]
  public class s2c_marching_disappear_notify : global::ProtoBuf.IExtensible
  {
    public s2c_marching_disappear_notify() {}
    
    private ManyPointInfo _map_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ManyPointInfo map_info
    {
      get { return _map_info; }
      set { _map_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Uses the same tags 1 and 2 as s2c_marching_return_response but has no error_code.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_marching_return_notify")]
  public class s2c_marching_return_notify : global::ProtoBuf.IExtensible
  {
    public s2c_marching_return_notify() {}
    
    /// <summary>
    /// castle_id sits at tag 1 here as well, matching the return request and response.
    /// </summary>
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private MarchInfo _marching_info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MarchInfo marching_info
    {
      get { return _marching_info; }
      set { _marching_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Queries by castle_id together with a uint type at tag 2. s2c_March_Info_Response sends type
  /// back at tag 3 instead, so the response's tags do not mirror the request's.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_March_Info_Request")]
  public class c2s_March_Info_Request : global::ProtoBuf.IExtensible
  {
    public c2s_March_Info_Request() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private uint _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_March_Info_Response")]
  public class s2c_March_Info_Response : global::ProtoBuf.IExtensible
  {
    public s2c_March_Info_Response() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    /// <summary>
    /// The list is created once and has no setter. protobuf-net fills it by adding one entry for
    /// each tag-2 item, in the order they arrive, and code that builds a response adds to it
    /// directly. An empty list writes nothing, and a reader still gets an empty list rather than
    /// null because of this initializer.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MarchInfo> _marching_info = new global::System.Collections.Generic.List<MarchInfo>();
    [global::ProtoBuf.ProtoMember(2, Name="marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MarchInfo> marching_info
    {
      get { return _marching_info; }
    }
  
    /// <summary>
    /// type is declared after the list but is still written under its own tag 3. The receiving side
    /// matches fields by tag number, not by position.
    /// </summary>
    private uint _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Carries castle_id and march_id at tags 1 and 2 and a repeated OtherMarchInfo list at tag 4.
  /// Tag 3 is not declared here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_March_Alarm_Notify")]
  public class s2c_March_Alarm_Notify : global::ProtoBuf.IExtensible
  {
    public s2c_March_Alarm_Notify() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private uint _march_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="march_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_id
    {
      get { return _march_id; }
      set { _march_id = value; }
    }
    /// <summary>
    /// Merging into an existing instance appends the decoded entries after the ones already in this
    /// readonly list. Starting from a fresh object gives a list holding only this message's
    /// entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OtherMarchInfo> _march_info_list = new global::System.Collections.Generic.List<OtherMarchInfo>();
    [global::ProtoBuf.ProtoMember(4, Name="march_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OtherMarchInfo> march_info_list
    {
      get { return _march_info_list; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Carries only march_id and left_time. Both are uint, so left_time cannot be negative, and
  /// because it is required a value of 0 is still written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_March_Change_Alarm_Notify")]
  public class s2c_March_Change_Alarm_Notify : global::ProtoBuf.IExtensible
  {
    public s2c_March_Change_Alarm_Notify() {}
    
    private uint _march_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="march_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_id
    {
      get { return _march_id; }
      set { _march_id = value; }
    }
    private uint _left_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Pairs march_id and castle_id in the reverse tag order of c2s_marching_return_request: here
  /// march_id is tag 1 and castle_id is tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_March_Spy_Info_Request")]
  public class c2s_March_Spy_Info_Request : global::ProtoBuf.IExtensible
  {
    public c2s_March_Spy_Info_Request() {}
    
    private uint _march_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="march_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_id
    {
      get { return _march_id; }
      set { _march_id = value; }
    }
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// error_id is a signed required int at tag 1. march_id at tag 2 uses the same name and tag as in
  /// the spy request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_March_Spy_Info_Response")]
  public class s2c_March_Spy_Info_Response : global::ProtoBuf.IExtensible
  {
    public s2c_March_Spy_Info_Response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    private uint _march_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="march_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_id
    {
      get { return _march_id; }
      set { _march_id = value; }
    }
    /// <summary>
    /// spy_info travels as a single length-prefixed UTF-8 string at tag 3. This class reads nothing
    /// inside it.
    /// </summary>
    private string _spy_info;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="spy_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string spy_info
    {
      get { return _spy_info; }
      set { _spy_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Has the same three members and tags as s2c_marchinging_related_event_notify, so the two differ
  /// only in contract name: MarchInfo at tag 1, a signed march_event at tag 2 and castle_id at tag
  /// 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_marchinging_self_event_notify")]
  public class s2c_marchinging_self_event_notify : global::ProtoBuf.IExtensible
  {
    public s2c_marchinging_self_event_notify() {}
    
    private MarchInfo _marching_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MarchInfo marching_info
    {
      get { return _marching_info; }
      set { _marching_info = value; }
    }
    /// <summary>
    /// march_event is a signed int, so negative event codes fit the type. As with the error codes,
    /// each negative value costs ten bytes on the wire.
    /// </summary>
    private int _march_event;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="march_event", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int march_event
    {
      get { return _march_event; }
      set { _march_event = value; }
    }
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// The bytes of this message and of s2c_marchinging_self_event_notify have the same layout, so
  /// the payload alone does not tell the two apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_marchinging_related_event_notify")]
  public class s2c_marchinging_related_event_notify : global::ProtoBuf.IExtensible
  {
    public s2c_marchinging_related_event_notify() {}
    
    private MarchInfo _marching_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MarchInfo marching_info
    {
      get { return _marching_info; }
      set { _marching_info = value; }
    }
    private int _march_event;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="march_event", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int march_event
    {
      get { return _march_event; }
      set { _march_event = value; }
    }
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Grid coordinates are signed ints at tags 1 and 2. s2c_mappoint_detail_response repeats them at
  /// the same tags, so a reply can be matched to the cell that was requested.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_mappoint_detail_request")]
  public class c2s_mappoint_detail_request : global::ProtoBuf.IExtensible
  {
    public c2s_mappoint_detail_request() {}
    
    private int _target_grid_x;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x
    {
      get { return _target_grid_x; }
      set { _target_grid_x = value; }
    }
    private int _target_grid_y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y
    {
      get { return _target_grid_y; }
      set { _target_grid_y = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_mappoint_detail_response")]
  public class s2c_mappoint_detail_response : global::ProtoBuf.IExtensible
  {
    public s2c_mappoint_detail_response() {}
    
    private int _target_grid_x;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x
    {
      get { return _target_grid_x; }
      set { _target_grid_x = value; }
    }
    private int _target_grid_y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y
    {
      get { return _target_grid_y; }
      set { _target_grid_y = value; }
    }
    /// <summary>
    /// ptype is required and is written even when 0, unlike resDetail below.
    /// </summary>
    private int _ptype;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="ptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ptype
    {
      get { return _ptype; }
      set { _ptype = value; }
    }
    /// <summary>
    /// resDetail starts as null, and with DefaultValue(null) it is omitted on write whenever it is
    /// null. Readers therefore find null when no detail was sent and must check for it before use.
    /// </summary>
    private MapPointDetail _resDetail = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="resDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MapPointDetail resDetail
    {
      get { return _resDetail; }
      set { _resDetail = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// email_id is a ulong varint at tag 1, so ids up to the full 64-bit unsigned range encode
  /// without a sign, taking at most ten bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_fight_report_ntf")]
  public class s2c_fight_report_ntf : global::ProtoBuf.IExtensible
  {
    public s2c_fight_report_ntf() {}
    
    private ulong _email_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="email_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong email_id
    {
      get { return _email_id; }
      set { _email_id = value; }
    }
    /// <summary>
    /// time_stamp is a signed 32-bit int. This class does not define its unit or epoch.
    /// </summary>
    private int _time_stamp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="time_stamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time_stamp
    {
      get { return _time_stamp; }
      set { _time_stamp = value; }
    }
    private int _email_state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="email_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int email_state
    {
      get { return _email_state; }
      set { _email_state = value; }
    }
    private string _email_Title;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="email_Title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string email_Title
    {
      get { return _email_Title; }
      set { _email_Title = value; }
    }
    /// <summary>
    /// The report body is carried as one string. Any structure inside it is left to whoever reads
    /// it.
    /// </summary>
    private string _fight_report;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="fight_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string fight_report
    {
      get { return _fight_report; }
      set { _fight_report = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// The position arrives as a required nested MapPos at tag 2. castle_type at tag 3 is optional
  /// and omitted when 0, so a reader sees 0 both when the sender wrote 0 and when it wrote nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_move_out_castle_notify")]
  public class s2c_move_out_castle_notify : global::ProtoBuf.IExtensible
  {
    public s2c_move_out_castle_notify() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private MapPos _pos;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MapPos pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// default(int) is used in both the initializer and DefaultValue, so the value skipped on write
    /// is the same value a reader starts with when tag 3 is missing.
    /// </summary>
    private int _castle_type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="castle_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int castle_type
    {
      get { return _castle_type; }
      set { _castle_type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Both castle parts are optional and start as null, so a message can carry castle_info,
  /// league_castle, both or neither. Readers must check each one for null before use.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_move_in_castle_notify")]
  public class s2c_move_in_castle_notify : global::ProtoBuf.IExtensible
  {
    public s2c_move_in_castle_notify() {}
    
    /// <summary>
    /// A null castle_info is left out of the output entirely, because DefaultValue(null) marks null
    /// as the value to skip.
    /// </summary>
    private CastleInfo _castle_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CastleInfo castle_info
    {
      get { return _castle_info; }
      set { _castle_info = value; }
    }
    private LeagueCastleInfo _league_castle = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="league_castle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public LeagueCastleInfo league_castle
    {
      get { return _league_castle; }
      set { _league_castle = value; }
    }
    private int _castle_type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="castle_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int castle_type
    {
      get { return _castle_type; }
      set { _castle_type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Has the same members, tags and defaults as s2c_move_in_castle_notify. Only the contract name
  /// separates the two, so the content alone does not tell them apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_move_self_castle_notify")]
  public class s2c_move_self_castle_notify : global::ProtoBuf.IExtensible
  {
    public s2c_move_self_castle_notify() {}
    
    private CastleInfo _castle_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CastleInfo castle_info
    {
      get { return _castle_info; }
      set { _castle_info = value; }
    }
    private LeagueCastleInfo _league_castle = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="league_castle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public LeagueCastleInfo league_castle
    {
      get { return _league_castle; }
      set { _league_castle = value; }
    }
    /// <summary>
    /// castle_type follows the same rule as in the other move notifies: optional at tag 3, omitted
    /// when 0, and read back as 0.
    /// </summary>
    private int _castle_type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="castle_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int castle_type
    {
      get { return _castle_type; }
      set { _castle_type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Sends a single required string at tag 1 under the name reverse. Even an empty string is
  /// written, as a zero-length field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_Get_CollectType_Request")]
  public class c2s_Get_CollectType_Request : global::ProtoBuf.IExtensible
  {
    public c2s_Get_CollectType_Request() {}
    
    private string _reverse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reverse
    {
      get { return _reverse; }
      set { _reverse = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_Get_CollectType_Response")]
  public class s2c_Get_CollectType_Response : global::ProtoBuf.IExtensible
  {
    public s2c_Get_CollectType_Response() {}
    
    /// <summary>
    /// Repeated C_Info entries at tag 1 form the whole message. With no entries the message
    /// serializes to zero bytes, and a reader gets an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<C_Info> _c_info = new global::System.Collections.Generic.List<C_Info>();
    [global::ProtoBuf.ProtoMember(1, Name="c_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<C_Info> c_info
    {
      get { return _c_info; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// op is a uint that selects the operation, and info carries the C_Info that the operation
  /// applies to. This class does not define the op values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_Op_CollectType_Request")]
  public class c2s_Op_CollectType_Request : global::ProtoBuf.IExtensible
  {
    public c2s_Op_CollectType_Request() {}
    
    private uint _op;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint op
    {
      get { return _op; }
      set { _op = value; }
    }
    /// <summary>
    /// info is required and starts as null. Nothing here assigns it, so it has to be set before the
    /// request is written.
    /// </summary>
    private C_Info _info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public C_Info info
    {
      get { return _info; }
      set { _info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Adds error_id at tag 1 and moves op and info to tags 2 and 3. Its bytes therefore do not line
  /// up with c2s_Op_CollectType_Request, even though the shared members have the same names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_Op_CollectType_Response")]
  public class s2c_Op_CollectType_Response : global::ProtoBuf.IExtensible
  {
    public s2c_Op_CollectType_Response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    private uint _op;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint op
    {
      get { return _op; }
      set { _op = value; }
    }
    private C_Info _info;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public C_Info info
    {
      get { return _info; }
      set { _info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// type and level are required signed ints. res_id, camera_x and camera_y are optional and are
  /// omitted when 0. For example, with camera_x = 0 and camera_y = 15, only tag 6 of those three is
  /// sent, and the reader still gets camera_x = 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_Get_TarPoint_Request")]
  public class c2s_Get_TarPoint_Request : global::ProtoBuf.IExtensible
  {
    public c2s_Get_TarPoint_Request() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    /// <summary>
    /// type here is an int, while c2s_March_Info_Request.type is a uint. Copying a value between
    /// them needs a cast.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Because 0 is also the skip value, a res_id of 0 cannot be told apart from an unset res_id on
    /// the receiving side.
    /// </summary>
    private int _res_id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="res_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int res_id
    {
      get { return _res_id; }
      set { _res_id = value; }
    }
    private int _camera_x = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="camera_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int camera_x
    {
      get { return _camera_x; }
      set { _camera_x = value; }
    }
    private int _camera_y = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="camera_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int camera_y
    {
      get { return _camera_y; }
      set { _camera_y = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
	
  /// <summary>
  /// Returns error_id at tag 1 and the required pos_x and pos_y at tags 2 and 3. The coordinates
  /// are written even when they are 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_Get_TarPoint_Response")]
  public class s2c_Get_TarPoint_Response : global::ProtoBuf.IExtensible
  {
    public s2c_Get_TarPoint_Response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    /// <summary>
    /// pos_x and pos_y are signed ints, like the grid coordinates of the map-point messages, so
    /// negative positions fit the type.
    /// </summary>
    private int _pos_x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="pos_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_x
    {
      get { return _pos_x; }
      set { _pos_x = value; }
    }
    private int _pos_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="pos_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_y
    {
      get { return _pos_y; }
      set { _pos_y = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
}
