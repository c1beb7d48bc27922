/*
 * Declares protobuf-net message contracts, plain data holders whose attributes tell the serializer
 * how to encode each property. Each property wraps a private field, and the ProtoMember tag
 * number, not the declaration order or the C# name, identifies the field on the wire. Changing a
 * tag or a DataFormat therefore breaks compatibility with any peer that still uses the old
 * numbering. Most request and response shapes come in c2s_/s2c_ pairs that share a city_id and
 * sometimes a pos_index, and several responses nest the smaller record types declared first. No
 * class holds logic or shared state, so the only ordering that matters is the wire order the tags
 * imply.
 */
namespace proto.new_message
{
  /// <summary>
  /// Carries a required fieldType plus four optional value slots of different types; nothing in the
  /// class links fieldType to the slots or stops several slots from being set at once.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"attr_info")]
  public class attr_info : global::ProtoBuf.IExtensible
  {
    public attr_info() {}
    
    /// <summary>
    /// A required member with no initializer starts at 0, and IsRequired makes the serializer write
    /// it even when it is 0, so the tag is always present in the output.
    /// </summary>
    private int _fieldType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fieldType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fieldType
    {
      get { return _fieldType; }
      set { _fieldType = value; }
    }
    /// <summary>
    /// An optional int whose DefaultValue matches its initializer, so a value of 0 is not written;
    /// a reader therefore cannot tell "set to 0" from "never set".
    /// </summary>
    private int _int32value = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"int32value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int int32value
    {
      get { return _int32value; }
      set { _int32value = value; }
    }
    /// <summary>
    /// TwosComplement encodes a long as a plain varint, so small positive numbers stay short but
    /// any negative value takes the full 10 bytes. For example, 300 encodes as 2 bytes, while -1
    /// encodes as 10.
    /// </summary>
    private long _int64value = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"int64value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long int64value
    {
      get { return _int64value; }
      set { _int64value = value; }
    }
    private float _floatvalue = default(float);
    /// <summary>
    /// FixedSize makes a float take exactly 4 little-endian bytes whatever its value, so 0.5f and
    /// 1e30f cost the same; a 0.0f is still skipped because of the DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"floatvalue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float floatvalue
    {
      get { return _floatvalue; }
      set { _floatvalue = value; }
    }
    /// <summary>
    /// Starts as an empty string rather than null, and an empty string is not written because it
    /// equals the DefaultValue. On read, an absent field therefore leaves "" in place.
    /// </summary>
    private string _stringvalue = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"stringvalue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string stringvalue
    {
      get { return _stringvalue; }
      set { _stringvalue = value; }
    }
    /// <summary>
    /// Returns null, so these objects provide no extension storage, and fields with tags the class
    /// does not declare are not kept for re-serialization. The same null body is repeated in every
    /// class below.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Four required counters for one config_id. The class does not check whether all_count relates
  /// to normal_count and hurt_count, so any such rule has to be applied by the code that fills or
  /// reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"army_num_info")]
  public class army_num_info : global::ProtoBuf.IExtensible
  {
    public army_num_info() {}
    
    private int _config_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int config_id
    {
      get { return _config_id; }
      set { _config_id = value; }
    }
    private int _all_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"all_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int all_count
    {
      get { return _all_count; }
      set { _all_count = value; }
    }
    private int _normal_count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"normal_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int normal_count
    {
      get { return _normal_count; }
      set { _normal_count = value; }
    }
    private int _hurt_count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hurt_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hurt_count
    {
      get { return _hurt_count; }
      set { _hurt_count = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Groups two separate lists of army_num_info under one int city_id. The lists are told apart
  /// only by their tags, 2 and 3, so an item's list is decided by which tag it arrives under.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllCity_army_Info")]
  public class AllCity_army_Info : global::ProtoBuf.IExtensible
  {
    public AllCity_army_Info() {}
    
    private int _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    /// <summary>
    /// A readonly, get-only list that is never null. The serializer fills it by adding items to the
    /// existing instance, so merging into an object that already holds items appends rather than
    /// replaces. An empty list writes nothing, and each element is written as its own
    /// length-delimited entry under tag 2, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<army_num_info> _trap_InfoGroup = new global::System.Collections.Generic.List<army_num_info>();
    [global::ProtoBuf.ProtoMember(2, Name=@"trap_InfoGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<army_num_info> trap_InfoGroup
    {
      get { return _trap_InfoGroup; }
    }
  
    /// <summary>
    /// Same handling as the list above but under tag 3. Reading preserves the order of items within
    /// each list, not any interleaving between the two lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<army_num_info> _army_InfoGroup = new global::System.Collections.Generic.List<army_num_info>();
    [global::ProtoBuf.ProtoMember(3, Name=@"army_InfoGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<army_num_info> army_InfoGroup
    {
      get { return _army_InfoGroup; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Pairs a city with a single 64-bit maximum. Its city_id is a signed int, while most request and
  /// response classes below use uint, so code moving ids between them has to convert.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rsincity_callupmaxvalue")]
  public class rsincity_callupmaxvalue : global::ProtoBuf.IExtensible
  {
    public rsincity_callupmaxvalue() {}
    
    /// <summary>
    /// A required signed int city_id; a negative value here would be written as a 10-byte varint.
    /// </summary>
    private int _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    /// <summary>
    /// A required long written as a varint; a value of 0 is still emitted because the member is
    /// required.
    /// </summary>
    private long _maxvalue;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long maxvalue
    {
      get { return _maxvalue; }
      set { _maxvalue = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Describes one timed operation at a config_id and position, with left_time and total_time as
  /// ints. The class does not enforce left_time ≤ total_time or any non-negative range, so readers
  /// computing a fraction must guard against a total_time of 0 themselves.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"progress_info")]
  public class progress_info : global::ProtoBuf.IExtensible
  {
    public progress_info() {}
    
    private int _config_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int config_id
    {
      get { return _config_id; }
      set { _config_id = value; }
    }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    /// <summary>
    /// A required int whose meaning is set by whoever builds the message; the class places no
    /// bounds on it.
    /// </summary>
    private int _operate_type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int operate_type
    {
      get { return _operate_type; }
      set { _operate_type = value; }
    }
    private int _left_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private int _total_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_time
    {
      get { return _total_time; }
      set { _total_time = value; }
    }
    /// <summary>
    /// An optional int flag defaulting to 0, so only non-zero values appear on the wire.
    /// </summary>
    private int _ishelped = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ishelped", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ishelped
    {
      get { return _ishelped; }
      set { _ishelped = value; }
    }
    /// <summary>
    /// Optional string at tag 7. Like the other reserve members, it is empty unless set and is not
    /// written when empty.
    /// </summary>
    private string _reserve = "";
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
  /// A required pair of ints, army_id and count; count is signed and not range-checked.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HurtInfo")]
  public class HurtInfo : global::ProtoBuf.IExtensible
  {
    public HurtInfo() {}
    
    private int _army_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"army_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_id
    {
      get { return _army_id; }
      set { _army_id = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// A required int pair. The property named value sets a field named _value, and inside its setter
  /// the keyword value is the incoming argument.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttrComprise")]
  public class AttrComprise : global::ProtoBuf.IExtensible
  {
    public AttrComprise() {}
    
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// A required name plus a list of AttrComprise entries; an absent list leaves comprise_list
  /// empty, not null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttrData")]
  public class AttrData : global::ProtoBuf.IExtensible
  {
    public AttrData() {}
    
    /// <summary>
    /// Unlike the optional strings elsewhere, this required string has no initializer, so it is
    /// null on a freshly constructed object until it is set or read.
    /// </summary>
    private string _attr_name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"attr_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string attr_name
    {
      get { return _attr_name; }
      set { _attr_name = value; }
    }
    private readonly global::System.Collections.Generic.List<AttrComprise> _comprise_list = new global::System.Collections.Generic.List<AttrComprise>();
    [global::ProtoBuf.ProtoMember(2, Name=@"comprise_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrComprise> comprise_list
    {
      get { return _comprise_list; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Carries a ulong user_id and an optional reserve string. A ulong under TwosComplement is a
  /// plain unsigned varint, so 300 takes 2 bytes and the largest values take 10.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_playerinfo_request")]
  public class c2s_playerinfo_request : global::ProtoBuf.IExtensible
  {
    public c2s_playerinfo_request() {}
    
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Returns an error_id with a nested role_info record and echoes the user_id. All three members
  /// are marked required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_playerinfo_response")]
  public class s2c_playerinfo_response : global::ProtoBuf.IExtensible
  {
    public s2c_playerinfo_response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    /// <summary>
    /// A nested message written length-delimited under tag 2. The field starts null, so a caller
    /// that builds this object must assign it before serializing.
    /// </summary>
    private role_info _role_info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"role_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public role_info role_info
    {
      get { return _role_info; }
      set { _role_info = value; }
    }
    /// <summary>
    /// Sits at tag 3 here but at tag 1 in c2s_playerinfo_request, so the same value has different
    /// tags in the two classes.
    /// </summary>
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Same layout as c2s_playerinfo_request, with a ulong user_id at tag 1 and an optional reserve
  /// at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_castleinfo_request")]
  public class c2s_castleinfo_request : global::ProtoBuf.IExtensible
  {
    public c2s_castleinfo_request() {}
    
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Returns an error_id, the user_id, a single uint city_id and a list of castle_info entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castleinfo_response")]
  public class s2c_castleinfo_response : global::ProtoBuf.IExtensible
  {
    public s2c_castleinfo_response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// A uint varint; values at or above 2^31 cannot be copied into the int city_id members of
    /// AllCity_army_Info or rsincity_callupmaxvalue without overflow.
    /// </summary>
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    /// <summary>
    /// A get-only list named the same as its element type castle_info. Inside this class,
    /// castle_info as a member name refers to this property, while the generic argument still
    /// refers to the type.
    /// </summary>
    private readonly global::System.Collections.Generic.List<castle_info> _castle_info = new global::System.Collections.Generic.List<castle_info>();
    [global::ProtoBuf.ProtoMember(4, Name=@"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<castle_info> castle_info
    {
      get { return _castle_info; }
    }
  
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Holds only a uint city_id. This class, and the c2s_tile_build_request class below, have no
  /// reserve member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_castle_resoure_request")]
  public class c2s_castle_resoure_request : global::ProtoBuf.IExtensible
  {
    public c2s_castle_resoure_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Reports one city's resources as seven nested required records and one long. Six use
  /// resource_info, while magic alone uses magic_resource_info, so the two kinds cannot be handled
  /// as one list of the same type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castle_resourece_response")]
  public class s2c_castle_resourece_response : global::ProtoBuf.IExtensible
  {
    public s2c_castle_resourece_response() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    /// <summary>
    /// Each nested record is a reference field that starts null. Because the members are marked
    /// required, a sender has to assign every one of the resource fields before serializing.
    /// </summary>
    private resource_info _food;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"food", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public resource_info food
    {
      get { return _food; }
      set { _food = value; }
    }
    private resource_info _sliver;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sliver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public resource_info sliver
    {
      get { return _sliver; }
      set { _sliver = value; }
    }
    private resource_info _wood;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"wood", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public resource_info wood
    {
      get { return _wood; }
      set { _wood = value; }
    }
    private resource_info _stone;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"stone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public resource_info stone
    {
      get { return _stone; }
      set { _stone = value; }
    }
    private resource_info _iron;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"iron", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public resource_info iron
    {
      get { return _iron; }
      set { _iron = value; }
    }
    /// <summary>
    /// Tag 7 is the only resource using magic_resource_info; code that iterates the resources
    /// generically has to special-case it.
    /// </summary>
    private magic_resource_info _magic;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"magic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public magic_resource_info magic
    {
      get { return _magic; }
      set { _magic = value; }
    }
    private resource_info _population;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"population", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public resource_info population
    {
      get { return _population; }
      set { _population = value; }
    }
    /// <summary>
    /// A required long at tag 9, written as a varint like the other integer members.
    /// </summary>
    private long _expendFood;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"expendFood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long expendFood
    {
      get { return _expendFood; }
      set { _expendFood = value; }
    }
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Holds only a uint city_id, the same shape as c2s_castle_resoure_request but a distinct
  /// contract type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_tile_build_request")]
  public class c2s_tile_build_request : global::ProtoBuf.IExtensible
  {
    public c2s_tile_build_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Returns two independent lists, tile_info and build_info, for one city. Each list is filled by
  /// appending on read and has no count that links it to the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_tile_build_response")]
  public class s2c_tile_build_response : global::ProtoBuf.IExtensible
  {
    public s2c_tile_build_response() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    /// <summary>
    /// Holds city_land_info entries under tag 2; none arriving leaves the list empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<city_land_info> _tile_info = new global::System.Collections.Generic.List<city_land_info>();
    [global::ProtoBuf.ProtoMember(2, Name=@"tile_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<city_land_info> tile_info
    {
      get { return _tile_info; }
    }
  
    /// <summary>
    /// Holds city_build_info entries under tag 3. This is the same element type that the create and
    /// destroy responses carry as a single value.
    /// </summary>
    private readonly global::System.Collections.Generic.List<city_build_info> _build_info = new global::System.Collections.Generic.List<city_build_info>();
    [global::ProtoBuf.ProtoMember(3, Name=@"build_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<city_build_info> build_info
    {
      get { return _build_info; }
    }
  
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Names a city, a position and a building_id. Here pos_index is a uint, while the destroy,
  /// unlock and reward requests declare it as int, so the same position needs a cast when moved
  /// between them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_create_levelup_building_request")]
  public class c2s_create_levelup_building_request : global::ProtoBuf.IExtensible
  {
    public c2s_create_levelup_building_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    /// <summary>
    /// A uint varint; a negative int cast to uint becomes a large value and takes 5 bytes.
    /// </summary>
    private uint _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    /// <summary>
    /// A signed int config identifier; negative values are accepted and take 10 bytes on the wire.
    /// </summary>
    private int _building_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"building_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int building_id
    {
      get { return _building_id; }
      set { _building_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Returns the city, an int error_code and an optional build_info, the only nested record in this
  /// document that is marked optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_create_levelup_building_response")]
  public class s2c_create_levelup_building_response : global::ProtoBuf.IExtensible
  {
    public s2c_create_levelup_building_response() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    /// <summary>
    /// A required int, so a 0 value is still written and a reader always receives an explicit code.
    /// </summary>
    private int _error_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    /// <summary>
    /// Optional, with a default of null, so when tag 3 is absent the property stays null after
    /// reading. Readers must null-check it, unlike the required build_info in
    /// s2c_destroy_building_response.
    /// </summary>
    private city_build_info _build_info;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"build_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public city_build_info build_info
    {
      get { return _build_info; }
      set { _build_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Identifies a building by city and int pos_index.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_destroy_building_request")]
  public class c2s_destroy_building_request : global::ProtoBuf.IExtensible
  {
    public c2s_destroy_building_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Has the same members as the create response, but here build_info is required, so a sender has
  /// to assign it even when error_code reports a failure.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_destroy_building_response")]
  public class s2c_destroy_building_response : global::ProtoBuf.IExtensible
  {
    public s2c_destroy_building_response() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    private int _error_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private city_build_info _build_info;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"build_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public city_build_info build_info
    {
      get { return _build_info; }
      set { _build_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Identifies a tile by city and int pos_index, with the same two-field shape as the destroy and
  /// reward requests.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_unlock_tile_request")]
  public class c2s_unlock_tile_request : global::ProtoBuf.IExtensible
  {
    public c2s_unlock_tile_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Returns a required city_land_info for the tile together with the error_code, mirroring
  /// s2c_destroy_building_response.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_unlock_tile_response")]
  public class s2c_unlock_tile_response : global::ProtoBuf.IExtensible
  {
    public s2c_unlock_tile_response() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    private int _error_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private city_land_info _tile_info;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tile_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public city_land_info tile_info
    {
      get { return _tile_info; }
      set { _tile_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Reports an operation type, a city, a position and a building config id. Every member is
  /// required and none is optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_internal_operate_timeout_notify")]
  public class s2c_internal_operate_timeout_notify : global::ProtoBuf.IExtensible
  {
    public s2c_internal_operate_timeout_notify() {}
    
    /// <summary>
    /// Unlike every other class here, city_id is not at tag 1 but tag 2, after
    /// building_operate_type; code that reads raw tags must not assume the common layout.
    /// </summary>
    private int _building_operate_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"building_operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int building_operate_type
    {
      get { return _building_operate_type; }
      set { _building_operate_type = value; }
    }
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    /// <summary>
    /// A signed int config id at tag 4, written as a varint like building_id in the create request.
    /// </summary>
    private int _building_config_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"building_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int building_config_id
    {
      get { return _building_config_id; }
      set { _building_config_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Identifies a city and an int pos_index, with the same shape as c2s_unlock_tile_request but a
  /// distinct contract type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_unlock_reward_request")]
  public class c2s_unlock_reward_request : global::ProtoBuf.IExtensible
  {
    public c2s_unlock_reward_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

}
