/*
 * Defines protobuf-net message contracts: request and response classes for league transfer,
 * impeach info, impeach and league gift listing, opening and clearing, plus standalone records for
 * role, castle, resource, magic resource, city land and city building data. Each class only holds
 * data, and each property carries a ProtoMember attribute that protobuf-net reads to map it to a
 * numbered wire field. Those numbers define compatibility with the peer, not the property names or
 * their order in the class. No class shares state with another or needs its members called in any
 * order: a caller fills properties and hands the object to the serializer, or gets one back filled
 * from a stream.
 */
namespace proto.new_message
{
  /// <summary>
  /// Response holding a status, a member_id and a trailing string. The ProtoContract Name is a
  /// schema-level name kept apart from the C# identifier, so the two can differ without changing
  /// the field tags.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_transfer_response")]
  public class s2c_league_transfer_response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net builds an instance through this parameterless constructor before reading
    /// fields, so the initializers below run first and hold for any optional field missing from the
    /// input.
    /// </summary>
    public s2c_league_transfer_response() {}
    
    /// <summary>
    /// Tag 1, written even when zero because IsRequired is true. Under TwosComplement a negative
    /// int is sign-extended to 64 bits, so error_code = -1 takes ten bytes for its value, while 0
    /// takes one byte.
    /// </summary>
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    /// <summary>
    /// Unsigned varint at tag 2. Values up to 127 take one byte, and 300 encodes as the two bytes
    /// 0xAC 0x02: the low seven bits with the continuation bit set, then the remaining bits.
    /// </summary>
    private uint _member_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint member_id
    {
      get { return _member_id; }
      set { _member_id = value; }
    }
    /// <summary>
    /// Optional string at tag 3 that starts as an empty string. Because of DefaultValue(""),
    /// protobuf-net leaves it off the wire while it equals that default, and a reader that finds no
    /// tag 3 keeps the initial value rather than null.
    /// </summary>
    private string _reverce = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reverce
    {
      get { return _reverce; }
      set { _reverce = value; }
    }
    
    /// <summary>
    /// Explicit IExtensible member that returns null whatever createIfMissing is, so this class
    /// never hands protobuf-net an extension object for storing tags it does not declare. The same
    /// method closes every class below.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Request with no members, so it serializes to an empty body and carries nothing beyond its own
  /// type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_impeach_info_request")]
  public class c2s_league_impeach_info_request : global::ProtoBuf.IExtensible
  {
    public c2s_league_impeach_info_request() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Response with no error_code, so tag 1 here is last_logout_time. Code that handles several of
  /// these messages must not read tag 1 as a status in every one of them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_impeach_info_response")]
  public class s2c_league_impeach_info_response : global::ProtoBuf.IExtensible
  {
    public s2c_league_impeach_info_response() {}
    
    /// <summary>
    /// Required signed 32-bit value at tag 1. It must fit in int range on both ends, and a negative
    /// value costs ten bytes, as with every TwosComplement int.
    /// </summary>
    private int _last_logout_time;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"last_logout_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int last_logout_time
    {
      get { return _last_logout_time; }
      set { _last_logout_time = value; }
    }
    /// <summary>
    /// Required int at tag 2, written even when it is 0.
    /// </summary>
    private int _impeach_cost;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"impeach_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int impeach_cost
    {
      get { return _impeach_cost; }
      set { _impeach_cost = value; }
    }
    /// <summary>
    /// Optional trailing string at tag 3, omitted while it equals its empty default.
    /// </summary>
    private string _reverce = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reverce
    {
      get { return _reverce; }
      set { _reverce = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Request with no members; like the impeach info request it serializes to an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_impeach_request")]
  public class c2s_league_impeach_request : global::ProtoBuf.IExtensible
  {
    public c2s_league_impeach_request() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Carries only a status at tag 1 and the trailing string at tag 2. Tags are numbered per
  /// message, so reverce is tag 2 here but tag 3 in the transfer response.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_eague_impeach_response")]
  public class s2c_eague_impeach_response : global::ProtoBuf.IExtensible
  {
    public s2c_eague_impeach_response() {}
    
    /// <summary>
    /// Required status at tag 1, sent even when zero; negative codes take ten bytes.
    /// </summary>
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    /// <summary>
    /// Optional string at tag 2; left off the wire while empty.
    /// </summary>
    private string _reverce = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reverce
    {
      get { return _reverce; }
      set { _reverce = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Request with no members, so its serialized body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_gift_info_request")]
  public class c2s_league_gift_info_request : global::ProtoBuf.IExtensible
  {
    public c2s_league_gift_info_request() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Response whose payload is a list of AllianceGift records plus the trailing string; it has no
  /// status field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_gift_info_response")]
  public class s2c_league_gift_info_response : global::ProtoBuf.IExtensible
  {
    public s2c_league_gift_info_response() {}
    
    /// <summary>
    /// Readonly and created with the instance, so gift_list is never null on a fresh object and has
    /// no setter. protobuf-net fills a repeated field by adding each decoded item to the list the
    /// getter returns, so merging into an instance that already holds items appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AllianceGift> _gift_list = new global::System.Collections.Generic.List<AllianceGift>();
    /// <summary>
    /// Repeated field at tag 1 without IsPacked, so each AllianceGift is written as its own
    /// length-delimited tag-1 entry. An empty list writes nothing, and the reader then gets an
    /// empty list rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"gift_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AllianceGift> gift_list
    {
      get { return _gift_list; }
    }
  
    /// <summary>
    /// Optional string at tag 2; a reader that finds no tag 2 keeps the initial value.
    /// </summary>
    private string _reverce = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reverce
    {
      get { return _reverce; }
      set { _reverce = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Request naming one gift by this_id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_open_league_gift_request")]
  public class c2s_open_league_gift_request : global::ProtoBuf.IExtensible
  {
    public c2s_open_league_gift_request() {}
    
    /// <summary>
    /// Signed 64-bit id at tag 1. Under TwosComplement a non-negative id stays compact (1 000 000
    /// takes three bytes), while any negative id takes ten.
    /// </summary>
    private long _this_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long this_id
    {
      get { return _this_id; }
      set { _this_id = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Response with a status, the gift id, the gift record and a trailing string, at tags 1 to 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_open_league_gift_response")]
  public class s2c_open_league_gift_response : global::ProtoBuf.IExtensible
  {
    public s2c_open_league_gift_response() {}
    
    /// <summary>
    /// Required status at tag 1.
    /// </summary>
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    /// <summary>
    /// Tag 2, with the same type and encoding as the request's this_id at tag 1, so the two values
    /// can be compared directly without conversion.
    /// </summary>
    private long _this_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long this_id
    {
      get { return _this_id; }
      set { _this_id = value; }
    }
    /// <summary>
    /// Starts null and nothing in this class assigns it. It holds an AllianceGift only when a
    /// caller sets one or a deserialized tag 3 supplies one, so readers should check for null
    /// before use.
    /// </summary>
    private AllianceGift _gift_info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gift_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public AllianceGift gift_info
    {
      get { return _gift_info; }
      set { _gift_info = value; }
    }
    /// <summary>
    /// Optional string at tag 4, after the three required fields.
    /// </summary>
    private string _reverce = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reverce
    {
      get { return _reverce; }
      set { _reverce = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Request naming one gift by this_id at tag 1, with the same layout as the open request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_clear_league_gift_request")]
  public class c2s_clear_league_gift_request : global::ProtoBuf.IExtensible
  {
    public c2s_clear_league_gift_request() {}
    
    /// <summary>
    /// Signed 64-bit id, written even when zero because it is required.
    /// </summary>
    private long _this_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long this_id
    {
      get { return _this_id; }
      set { _this_id = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Response with a status, the gift id and a trailing string at tags 1 to 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_clear_league_gift_response")]
  public class s2c_clear_league_gift_response : global::ProtoBuf.IExtensible
  {
    public s2c_clear_league_gift_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    /// <summary>
    /// Tag 2, the same long type as the clear request's this_id.
    /// </summary>
    private long _this_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long this_id
    {
      get { return _this_id; }
      set { _this_id = value; }
    }
    /// <summary>
    /// Optional string at tag 3; omitted while empty.
    /// </summary>
    private string _reverce = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reverce
    {
      get { return _reverce; }
      set { _reverce = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Request with no members; it serializes to an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_clear_all_league_gift_request")]
  public class c2s_clear_all_league_gift_request : global::ProtoBuf.IExtensible
  {
    public c2s_clear_all_league_gift_request() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Response with only a status and the trailing string.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_clear_all_league_gift_response")]
  public class s2c_clear_all_league_gift_response : global::ProtoBuf.IExtensible
  {
    public s2c_clear_all_league_gift_response() {}
    
    /// <summary>
    /// Required status at tag 1.
    /// </summary>
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    /// <summary>
    /// Optional string at tag 2.
    /// </summary>
    private string _reverce = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reverce
    {
      get { return _reverce; }
      set { _reverce = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Role record with twenty required fields at tags 1 to 20 and one optional string at tag 21.
  /// Every required value field is written even when zero, so a full record always carries tags 1
  /// to 20 for the value types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"role_info")]
  public class role_info : global::ProtoBuf.IExtensible
  {
    public role_info() {}
    
    /// <summary>
    /// Unsigned 64-bit varint. Values at or above 2^63 stay positive here, and the largest ids take
    /// ten bytes.
    /// </summary>
    private ulong _role_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    /// <summary>
    /// Required string with no initializer, so it is null until set. role_name, kingdom_name,
    /// league_tag and signature all share this, unlike reserve, which starts as an empty string.
    /// </summary>
    private string _role_name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string role_name
    {
      get { return _role_name; }
      set { _role_name = value; }
    }
    /// <summary>
    /// Unsigned 32-bit value at tag 3. It sits beside kingdom_name at tag 4 but is a separate field
    /// with its own tag.
    /// </summary>
    private uint _kingdom;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint kingdom
    {
      get { return _kingdom; }
      set { _kingdom = value; }
    }
    private string _kingdom_name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"kingdom_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string kingdom_name
    {
      get { return _kingdom_name; }
      set { _kingdom_name = value; }
    }
    /// <summary>
    /// Required int at tag 5; the type sets no range beyond int.
    /// </summary>
    private int _headIcon;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headIcon
    {
      get { return _headIcon; }
      set { _headIcon = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Signed 64-bit value at tag 7, so amounts above int.MaxValue fit. Assigning it to an int
    /// needs an explicit cast, which truncates unchecked.
    /// </summary>
    private long _gold;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    /// <summary>
    /// vip_level, vip_exp and vip_time_remaining at tags 8 to 10 are all signed ints, so each can
    /// be negative on the wire.
    /// </summary>
    private int _vip_level;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip_level
    {
      get { return _vip_level; }
      set { _vip_level = value; }
    }
    private int _vip_exp;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"vip_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip_exp
    {
      get { return _vip_exp; }
      set { _vip_exp = value; }
    }
    private int _vip_time_remaining;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"vip_time_remaining", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip_time_remaining
    {
      get { return _vip_time_remaining; }
      set { _vip_time_remaining = value; }
    }
    /// <summary>
    /// Signed 64-bit at tag 11, like gold; only these two role fields are long.
    /// </summary>
    private long _player_power;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"player_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long player_power
    {
      get { return _player_power; }
      set { _player_power = value; }
    }
    /// <summary>
    /// Unsigned 32-bit at tag 12; it cannot carry a negative value.
    /// </summary>
    private uint _kingdom_title;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"kingdom_title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint kingdom_title
    {
      get { return _kingdom_title; }
      set { _kingdom_title = value; }
    }
    /// <summary>
    /// Unsigned 32-bit at tag 13, the same type as kingdom.
    /// </summary>
    private uint _league_id;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    /// <summary>
    /// Stored as an int rather than a bool, so the type does not limit it to two values.
    /// </summary>
    private int _isleader;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"isleader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isleader
    {
      get { return _isleader; }
      set { _isleader = value; }
    }
    private int _league_rank;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"league_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_rank
    {
      get { return _league_rank; }
      set { _league_rank = value; }
    }
    /// <summary>
    /// Required string at tag 16; it is null until assigned.
    /// </summary>
    private string _league_tag;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_tag
    {
      get { return _league_tag; }
      set { _league_tag = value; }
    }
    /// <summary>
    /// kill_num, interior and military at tags 17 to 19 are plain required ints.
    /// </summary>
    private int _kill_num;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"kill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kill_num
    {
      get { return _kill_num; }
      set { _kill_num = value; }
    }
    private int _interior;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"interior", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int interior
    {
      get { return _interior; }
      set { _interior = value; }
    }
    private int _military;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"military", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int military
    {
      get { return _military; }
      set { _military = value; }
    }
    /// <summary>
    /// Required string at tag 20, the last required tag; it is null until assigned.
    /// </summary>
    private string _signature;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string signature
    {
      get { return _signature; }
      set { _signature = value; }
    }
    /// <summary>
    /// Optional string at tag 21. It is spelled reserve here but reverce in the league messages, so
    /// code shared across both groups must use the name each class declares.
    /// </summary>
    private string _reserve = string.Empty;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Castle record with fifteen required fields at tags 1 to 15 and an optional string at tag 16.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"castle_info")]
  public class castle_info : global::ProtoBuf.IExtensible
  {
    public castle_info() {}
    
    /// <summary>
    /// Unsigned 32-bit at tag 1.
    /// </summary>
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    private int _iconId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int iconId
    {
      get { return _iconId; }
      set { _iconId = value; }
    }
    /// <summary>
    /// grid_y takes tag 3 and grid_x takes tag 4, the reverse of the usual x-then-y order. Swapping
    /// the tags or the properties would silently exchange the coordinates with any peer still using
    /// this numbering.
    /// </summary>
    private int _grid_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int grid_y
    {
      get { return _grid_y; }
      set { _grid_y = value; }
    }
    private int _grid_x;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int grid_x
    {
      get { return _grid_x; }
      set { _grid_x = value; }
    }
    private string _city_name;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"city_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string city_name
    {
      get { return _city_name; }
      set { _city_name = value; }
    }
    /// <summary>
    /// state and race at tags 6 and 7 are plain ints; the type does not limit their range.
    /// </summary>
    private int _state;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private int _race;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"race", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int race
    {
      get { return _race; }
      set { _race = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Required int at tag 9.
    /// </summary>
    private int _marching_maxcount;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"marching_maxcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_maxcount
    {
      get { return _marching_maxcount; }
      set { _marching_maxcount = value; }
    }
    /// <summary>
    /// Unsigned at tag 10, between signed ints; mixing it with them in arithmetic needs a cast.
    /// </summary>
    private uint _kingdom;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint kingdom
    {
      get { return _kingdom; }
      set { _kingdom = value; }
    }
    /// <summary>
    /// Required int at tag 11.
    /// </summary>
    private int _marching_maxrow;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"marching_maxrow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_maxrow
    {
      get { return _marching_maxrow; }
      set { _marching_maxrow = value; }
    }
    /// <summary>
    /// Signed int at tag 12, so it can carry a negative value.
    /// </summary>
    private int _change_race_lefttime;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"change_race_lefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int change_race_lefttime
    {
      get { return _change_race_lefttime; }
      set { _change_race_lefttime = value; }
    }
    /// <summary>
    /// army_maxnum, trap_maxnum and hurt_maxnum at tags 13 to 15 are long, unlike the int caps
    /// above, so they hold counts past int.MaxValue.
    /// </summary>
    private long _army_maxnum;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"army_maxnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long army_maxnum
    {
      get { return _army_maxnum; }
      set { _army_maxnum = value; }
    }
    private long _trap_maxnum;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"trap_maxnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long trap_maxnum
    {
      get { return _trap_maxnum; }
      set { _trap_maxnum = value; }
    }
    private long _hurt_maxnum;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"hurt_maxnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long hurt_maxnum
    {
      get { return _hurt_maxnum; }
      set { _hurt_maxnum = value; }
    }
    /// <summary>
    /// Optional string at tag 16; omitted while empty.
    /// </summary>
    private string _reserve = string.Empty;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Resource record. res_current_value and res_store_max are long, while res_hour_output and
  /// res_store_protect are int, so mixed arithmetic needs care.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resource_info")]
  public class resource_info : global::ProtoBuf.IExtensible
  {
    public resource_info() {}
    
    /// <summary>
    /// Signed 64-bit at tag 1; the type holds values past int range.
    /// </summary>
    private long _res_current_value;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res_current_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long res_current_value
    {
      get { return _res_current_value; }
      set { _res_current_value = value; }
    }
    /// <summary>
    /// An int, so a product such as res_hour_output * 24 is computed in int and wraps unchecked:
    /// 100 000 000 * 24 exceeds int.MaxValue (2 147 483 647). Widen one operand to long first.
    /// </summary>
    private int _res_hour_output;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"res_hour_output", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int res_hour_output
    {
      get { return _res_hour_output; }
      set { _res_hour_output = value; }
    }
    /// <summary>
    /// Signed 64-bit at tag 3, the same type as res_current_value, so the two compare without
    /// conversion.
    /// </summary>
    private long _res_store_max;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"res_store_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long res_store_max
    {
      get { return _res_store_max; }
      set { _res_store_max = value; }
    }
    /// <summary>
    /// An int at tag 4, unlike res_store_max; assigning a long to it needs a cast that truncates
    /// unchecked.
    /// </summary>
    private int _res_store_protect;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"res_store_protect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int res_store_protect
    {
      get { return _res_store_protect; }
      set { _res_store_protect = value; }
    }
    /// <summary>
    /// Optional string at tag 5.
    /// </summary>
    private string _reserve = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Magic resource record with three required ints, an optional int and an optional string.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"magic_resource_info")]
  public class magic_resource_info : global::ProtoBuf.IExtensible
  {
    public magic_resource_info() {}
    
    /// <summary>
    /// magic_cur, magic_max and magic_recover at tags 1 to 3 are required, so each is written even
    /// when zero.
    /// </summary>
    private int _magic_cur;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"magic_cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_cur
    {
      get { return _magic_cur; }
      set { _magic_cur = value; }
    }
    private int _magic_max;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"magic_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_max
    {
      get { return _magic_max; }
      set { _magic_max = value; }
    }
    private int _magic_recover;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magic_recover", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_recover
    {
      get { return _magic_recover; }
      set { _magic_recover = value; }
    }
    /// <summary>
    /// Optional int with DefaultValue 0. A value of 0 is not written, and a message without tag 4
    /// reads back as 0, so a receiver cannot tell an explicit 0 from an absent field.
    /// </summary>
    private int _last_update = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last_update", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int last_update
    {
      get { return _last_update; }
      set { _last_update = value; }
    }
    /// <summary>
    /// Optional string at tag 5.
    /// </summary>
    private string _reserve = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Land tile record whose numeric fields are all unsigned 32-bit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"city_land_info")]
  public class city_land_info : global::ProtoBuf.IExtensible
  {
    public city_land_info() {}
    
    /// <summary>
    /// Required unsigned id at tag 1.
    /// </summary>
    private uint _tile_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tile_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tile_id
    {
      get { return _tile_id; }
      set { _tile_id = value; }
    }
    /// <summary>
    /// Unsigned at tag 2; the type allows no negative state.
    /// </summary>
    private uint _tile_state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tile_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tile_state
    {
      get { return _tile_state; }
      set { _tile_state = value; }
    }
    /// <summary>
    /// Unsigned, so total_time - left_time computed in uint wraps when left_time is larger: total
    /// 60 and left 100 give 4294967256, unless the values are first widened to a signed type.
    /// </summary>
    private uint _left_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    /// <summary>
    /// Unsigned at tag 4, the same type as left_time.
    /// </summary>
    private uint _total_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint total_time
    {
      get { return _total_time; }
      set { _total_time = value; }
    }
    /// <summary>
    /// Optional string at tag 5.
    /// </summary>
    private string _reserve = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
  /// <summary>
  /// Building record with the land record's tile_id, state and timing fields, plus build_id at tag
  /// 2. This shifts the later tags by one, so code copying between the two classes must map fields
  /// by name, not by tag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"city_build_info")]
  public class city_build_info : global::ProtoBuf.IExtensible
  {
    public city_build_info() {}
    
    /// <summary>
    /// Unsigned at tag 1, the same type as city_land_info.tile_id.
    /// </summary>
    private uint _tile_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tile_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tile_id
    {
      get { return _tile_id; }
      set { _tile_id = value; }
    }
    /// <summary>
    /// Unsigned at tag 2; land records have no field at this position.
    /// </summary>
    private uint _build_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint build_id
    {
      get { return _build_id; }
      set { _build_id = value; }
    }
    /// <summary>
    /// Unsigned state at tag 3.
    /// </summary>
    private uint _build_state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"build_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint build_state
    {
      get { return _build_state; }
      set { _build_state = value; }
    }
    /// <summary>
    /// Unsigned at tag 4; the same wrap applies as in city_land_info when it is subtracted from a
    /// smaller total_time.
    /// </summary>
    private uint _left_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    /// <summary>
    /// Unsigned at tag 5.
    /// </summary>
    private uint _total_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint total_time
    {
      get { return _total_time; }
      set { _total_time = value; }
    }
    /// <summary>
    /// Optional string at tag 6.
    /// </summary>
    private string _reserve = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
  
}
