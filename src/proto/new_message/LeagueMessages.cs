/*
 * Holds the message contracts for league traffic between client and server. Classes prefixed c2s_
 * are requests and classes prefixed s2c_ are replies or notices. Each class is a plain property
 * bag that protobuf-net reads and writes by the numeric tag on each ProtoMember, so wire
 * compatibility rests on tag numbers and field types, not on property names. Scalar members are
 * marked IsRequired, so the serializer writes them even when they hold their default value. Nested
 * messages are optional and stay null when absent. Repeated members are getter-only lists that are
 * filled in place. Every class also keeps its own extension store, so a read followed by a write
 * keeps tags the class does not declare.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
/// <summary>
/// Request carrying the league to apply to and the applying user. The ProtoContract Name is the
/// message name used in schema export, and the Serializable attribute only lets .NET runtime
/// serializers handle the type as well; neither changes the protobuf bytes. Both fields are
/// required, so even a zero id is written. With TwosComplement a uint is a plain varint: league id
/// 300 is written as key 0x08 followed by AC 02, three bytes in all.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_apply_add_request")]
public class c2s_league_apply_add_request : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// Parameterless constructor that the serializer uses to create an instance before assigning
  /// fields by tag; every field starts at its type default, so a field missing from the input keeps
  /// zero.
  /// </summary>
  public c2s_league_apply_add_request() {}
  
  private uint _apply_league_id;
  /// <summary>
  /// Tag 1 is this field's identity on the wire. Renumbering it, or reusing the number for a
  /// different type, makes peers built from different contracts misread each other. The Name only
  /// feeds schema generation, not the binary form.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"apply_league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint apply_league_id
  {
    get { return _apply_league_id; }
    set { _apply_league_id = value; }
  }
  /// <summary>
  /// A ulong varint can take up to ten bytes, seven payload bits per byte: a user id of 2^40
  /// (1099511627776) needs 41 bits and so six bytes, plus the one-byte key 0x10 for tag 2.
  /// </summary>
  private ulong _apply_user_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"apply_user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong apply_user_id
  {
    get { return _apply_user_id; }
    set { _apply_user_id = value; }
  }
  /// <summary>
  /// Extension store, null until protobuf-net asks for it with createIfMissing set; tags the class
  /// does not declare are parked here so writing the object again reproduces them.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  /// <summary>
  /// Explicit IExtensible member, so it is reachable only through the interface; it hands the ref
  /// field to Extensible.GetExtensionObject, which creates the store on demand and assigns it back,
  /// or leaves it null when creation is not requested.
  /// </summary>
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply to the apply request. Its error_code is a signed int written without ZigZag, so a negative
/// code such as -1 becomes a ten-byte varint (nine FF bytes then 01), while small non-negative
/// codes take one byte. Any numbering of apply_type values is not defined in this class.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_apply_add_response")]
public class s2c_league_apply_add_response : global::ProtoBuf.IExtensible
{
  public s2c_league_apply_add_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private int _apply_type;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"apply_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int apply_type
  {
    get { return _apply_type; }
    set { _apply_type = value; }
  }
  /// <summary>
  /// Optional nested message starting as null; the serializer skips it when null, so a reader sees
  /// null whenever the sender did not set it and must check before dereferencing.
  /// </summary>
  private league_base_info _league_info = null;
  /// <summary>
  /// IsRequired = false together with DefaultValue(null) tells protobuf-net that null is the value
  /// to leave out. When present, the field is written as a length-delimited block under key 0x1A
  /// (tag 3, wire type 2).
  /// </summary>
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"league_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public league_base_info league_info
  {
    get { return _league_info; }
    set { _league_info = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Quit request. Its tags and types match c2s_league_apply_add_request (uint at tag 1, ulong at tag
/// 2), so the same numbers produce identical bytes for both. Only the message type chosen by the
/// caller tells the two apart.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_quit_request")]
public class c2s_league_quit_request : global::ProtoBuf.IExtensible
{
  public c2s_league_quit_request() {}
  
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  private ulong _user_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong user_id
  {
    get { return _user_id; }
    set { _user_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request whose only field is user_id at tag 1; an id of 0 is still written, as key 0x08 followed
/// by a single 00 byte, because the field is required.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_random_leagueList_request")]
public class c2s_league_random_leagueList_request : global::ProtoBuf.IExtensible
{
  public c2s_league_random_leagueList_request() {}
  
  private ulong _user_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong user_id
  {
    get { return _user_id; }
    set { _user_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply holding an error code and a list of league_simple_info entries, which are written one
/// after another under tag 2.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_random_leagueList_response")]
public class s2c_league_random_leagueList_response : global::ProtoBuf.IExtensible
{
  public s2c_league_random_leagueList_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  /// <summary>
  /// The list is created with the object and the field is readonly, so league_data_list is never
  /// null. An empty list writes nothing and reads back as an empty list, not null.
  /// </summary>
  private readonly global::System.Collections.Generic.List<league_simple_info> _league_data_list = new global::System.Collections.Generic.List<league_simple_info>();
  /// <summary>
  /// No IsRequired here: a repeated field has no presence of its own. Each element is a separate
  /// length-delimited entry keyed 0x12, and element order is kept as listed.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, Name=@"league_data_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<league_simple_info> league_data_list
  {
    // Getter only, so callers add to or clear the list in place rather than replace it; merging
    // serialized data into an instance that already holds items appends after the existing ones.
    get { return _league_data_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Help request with six required fields, all sent even at zero. Keys run 0x08, 0x10, 0x18, 0x20,
/// 0x28, 0x30 for tags 1 to 6. pos_index and config_id are signed, so a negative value grows to ten
/// bytes. Meanings for operate_type values are not defined here.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_help_apply_request")]
public class c2s_league_help_apply_request : global::ProtoBuf.IExtensible
{
  public c2s_league_help_apply_request() {}
  
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  private ulong _user_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong user_id
  {
    get { return _user_id; }
    set { _user_id = value; }
  }
  /// <summary>
  /// city_id is a uint, like league_id, while user_id is a ulong; a city id up to 127 takes one
  /// byte after its key 0x18.
  /// </summary>
  private uint _city_id;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint city_id
  {
    get { return _city_id; }
    set { _city_id = value; }
  }
  /// <summary>
  /// operate_type is a plain int passed through as given; no range is checked by this class.
  /// </summary>
  private int _operate_type;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int operate_type
  {
    get { return _operate_type; }
    set { _operate_type = value; }
  }
  private int _pos_index;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int pos_index
  {
    get { return _pos_index; }
    set { _pos_index = value; }
  }
  private int _config_id;
  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int config_id
  {
    get { return _config_id; }
    set { _config_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply whose only field is error_code at tag 1; a zero code is still written as 08 00 because the
/// field is required.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_help_apply_response")]
public class s2c_league_help_apply_response : global::ProtoBuf.IExtensible
{
  public s2c_league_help_apply_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// List request adding a signed type field at tag 3 to the league and user ids; a type of 2 is
/// written as key 0x18 then 02.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_help_list_request")]
public class c2s_league_help_list_request : global::ProtoBuf.IExtensible
{
  public c2s_league_help_list_request() {}
  
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  private ulong _user_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong user_id
  {
    get { return _user_id; }
    set { _user_id = value; }
  }
  private int _type;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int type
  {
    get { return _type; }
    set { _type = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply carrying error_code and the help entries as a repeated league_help_info list under tag 2.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_help_list_response")]
public class s2c_league_help_list_response : global::ProtoBuf.IExtensible
{
  public s2c_league_help_list_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  /// <summary>
  /// Never null: created with the object and only read through the getter. Entries decoded from the
  /// wire are appended in arrival order.
  /// </summary>
  private readonly global::System.Collections.Generic.List<league_help_info> _help_list = new global::System.Collections.Generic.List<league_help_info>();
  [global::ProtoBuf.ProtoMember(2, Name=@"help_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<league_help_info> help_list
  {
    get { return _help_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request naming a league and any number of help ids to act on. league_id is required; help_id is
/// repeated and may be empty, in which case only tag 1 is written.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_help_afford_request")]
public class c2s_league_help_afford_request : global::ProtoBuf.IExtensible
{
  public c2s_league_help_afford_request() {}
  
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  /// <summary>
  /// The list is not marked packed, so each id gets its own key: ids 5 and 7 encode as 10 05 10 07.
  /// A List keeps duplicates, so an id added twice is sent twice.
  /// </summary>
  private readonly global::System.Collections.Generic.List<ulong> _help_id = new global::System.Collections.Generic.List<ulong>();
  [global::ProtoBuf.ProtoMember(2, Name=@"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public global::System.Collections.Generic.List<ulong> help_id
  {
    get { return _help_id; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with error_code plus two signed counters, boom at tag 2 and contribute at tag 3; all three
/// are written even at zero.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_help_afford_response")]
public class s2c_league_help_afford_response : global::ProtoBuf.IExtensible
{
  public s2c_league_help_afford_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private int _boom;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"boom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int boom
  {
    get { return _boom; }
    set { _boom = value; }
  }
  private int _contribute;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int contribute
  {
    get { return _contribute; }
    set { _contribute = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Count request with the same league_id/user_id layout and tags as the quit and coord requests.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_help_num_request")]
public class c2s_league_help_num_request : global::ProtoBuf.IExtensible
{
  public c2s_league_help_num_request() {}
  
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  private ulong _user_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong user_id
  {
    get { return _user_id; }
    set { _user_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply whose tag 1 is help_count, not an error code. has_time_help and new_card_help are ints
/// rather than bools, so any integer travels unchanged, not just 0 or 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_help_num_response")]
public class s2c_league_help_num_response : global::ProtoBuf.IExtensible
{
  public s2c_league_help_num_response() {}
  
  private int _help_count;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"help_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int help_count
  {
    get { return _help_count; }
    set { _help_count = value; }
  }
  private int _has_time_help;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"has_time_help", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int has_time_help
  {
    get { return _has_time_help; }
    set { _has_time_help = value; }
  }
  private int _new_card_help;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"new_card_help", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int new_card_help
  {
    get { return _new_card_help; }
    set { _new_card_help = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Server notice with six required fields. help_id here is a single ulong, unlike the list of the
/// same name in c2s_league_help_afford_request. The unit of time_left is not stated in this class.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_help_time_reduce_notify")]
public class s2c_league_help_time_reduce_notify : global::ProtoBuf.IExtensible
{
  public s2c_league_help_time_reduce_notify() {}
  
  private ulong _help_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong help_id
  {
    get { return _help_id; }
    set { _help_id = value; }
  }
  private uint _city_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint city_id
  {
    get { return _city_id; }
    set { _city_id = value; }
  }
  private int _operate_type;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int operate_type
  {
    get { return _operate_type; }
    set { _operate_type = value; }
  }
  private int _config_id;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int config_id
  {
    get { return _config_id; }
    set { _config_id = value; }
  }
  private int _time_left;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"time_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int time_left
  {
    get { return _time_left; }
    set { _time_left = value; }
  }
  /// <summary>
  /// Required string at tag 6, written as UTF-8 bytes after a length prefix under key 0x32; a
  /// five-character ASCII name takes 1 + 1 + 5 = 7 bytes.
  /// </summary>
  private string _help_user_name;
  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"help_user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string help_user_name
  {
    get { return _help_user_name; }
    set { _help_user_name = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request for league coordinates, keyed by league and user like the other two-id requests.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_coord_request")]
public class c2s_league_coord_request : global::ProtoBuf.IExtensible
{
  public c2s_league_coord_request() {}
  
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  private ulong _user_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong user_id
  {
    get { return _user_id; }
    set { _user_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with error_code and a repeated league_coord_info list at tag 2; absent entries read back
/// as an empty list.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_coord_response")]
public class s2c_league_coord_response : global::ProtoBuf.IExtensible
{
  public s2c_league_coord_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private readonly global::System.Collections.Generic.List<league_coord_info> _coord_list = new global::System.Collections.Generic.List<league_coord_info>();
  [global::ProtoBuf.ProtoMember(2, Name=@"coord_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<league_coord_info> coord_list
  {
    get { return _coord_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request sending a name and a Repetition_Name_Type value to the server.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_repetition_name_request")]
public class c2s_repetition_name_request : global::ProtoBuf.IExtensible
{
  public c2s_repetition_name_request() {}
  
  private string _name;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string name
  {
    get { return _name; }
    set { _name = value; }
  }
  /// <summary>
  /// An enum field with TwosComplement is written as its underlying integer varint, so peers must
  /// agree on the numeric values of Repetition_Name_Type, not on its member names.
  /// </summary>
  private Repetition_Name_Type _name_type;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public Repetition_Name_Type name_type
  {
    get { return _name_type; }
    set { _name_type = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply whose tag 1 is a bool. It carries name_type at tag 2, the same tag and type as in the
/// request.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_repetition_name_response")]
public class s2c_repetition_name_response : global::ProtoBuf.IExtensible
{
  public s2c_repetition_name_response() {}
  
  /// <summary>
  /// A bool is written as a varint 0 or 1; since the field is required, false is still sent, as 08
  /// 00.
  /// </summary>
  private bool _is_repetition;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_repetition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public bool is_repetition
  {
    get { return _is_repetition; }
    set { _is_repetition = value; }
  }
  private Repetition_Name_Type _name_type;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public Repetition_Name_Type name_type
  {
    get { return _name_type; }
    set { _name_type = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Resource trade request with five required fields naming a source role and city, a target role
/// and city, and a resource type, in that tag order. Role ids are ulong, while city ids and
/// resource_type are uint.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_resource_trade_pre_request")]
public class c2s_resource_trade_pre_request : global::ProtoBuf.IExtensible
{
  public c2s_resource_trade_pre_request() {}
  
  private ulong _role_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong role_id
  {
    get { return _role_id; }
    set { _role_id = value; }
  }
  private uint _resource_option_city_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resource_option_city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint resource_option_city_id
  {
    get { return _resource_option_city_id; }
    set { _resource_option_city_id = value; }
  }
  private ulong _target_role_id;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong target_role_id
  {
    get { return _target_role_id; }
    set { _target_role_id = value; }
  }
  private uint _target_city_id;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"target_city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint target_city_id
  {
    get { return _target_city_id; }
    set { _target_city_id = value; }
  }
  private uint _resource_type;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"resource_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint resource_type
  {
    get { return _resource_type; }
    set { _resource_type = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with ten required fields: an error code, the target role and city echoed by name,
/// target_kingdom, grid coordinates, march data, res_max and city_cess. Tag 10 is written with key
/// 0x50, still a single byte. Units for march_time and city_cess are not defined in this class.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_resource_trade_pre_response")]
public class s2c_resource_trade_pre_response : global::ProtoBuf.IExtensible
{
  public s2c_resource_trade_pre_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private ulong _target_role_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong target_role_id
  {
    get { return _target_role_id; }
    set { _target_role_id = value; }
  }
  private uint _target_city_id;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint target_city_id
  {
    get { return _target_city_id; }
    set { _target_city_id = value; }
  }
  private uint _target_kingdom;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"target_kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint target_kingdom
  {
    get { return _target_kingdom; }
    set { _target_kingdom = value; }
  }
  /// <summary>
  /// Grid coordinates are unsigned, so a value can never be negative here; x = 200 is written as
  /// key 0x28 then C8 01.
  /// </summary>
  private uint _target_grid_x;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint target_grid_x
  {
    get { return _target_grid_x; }
    set { _target_grid_x = value; }
  }
  private uint _target_grid_y;
  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint target_grid_y
  {
    get { return _target_grid_y; }
    set { _target_grid_y = value; }
  }
  private uint _march_type;
  [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"march_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint march_type
  {
    get { return _march_type; }
    set { _march_type = value; }
  }
  private uint _march_time;
  [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"march_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint march_time
  {
    get { return _march_time; }
    set { _march_time = value; }
  }
  private uint _res_max;
  [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"res_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint res_max
  {
    get { return _res_max; }
    set { _res_max = value; }
  }
  private uint _city_cess;
  [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"city_cess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint city_cess
  {
    get { return _city_cess; }
    set { _city_cess = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request setting a league's color: role_id (ulong) at tag 1, league_id (uint) at tag 2, color_id
/// (uint) at tag 3.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_Set_leagueColor_request")]
public class c2s_Set_leagueColor_request : global::ProtoBuf.IExtensible
{
  public c2s_Set_leagueColor_request() {}
  
  private ulong _role_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong role_id
  {
    get { return _role_id; }
    set { _role_id = value; }
  }
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  private uint _color_id;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"color_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint color_id
  {
    get { return _color_id; }
    set { _color_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with only error_code at tag 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_Set_leagueColor_response")]
public class s2c_Set_leagueColor_response : global::ProtoBuf.IExtensible
{
  public s2c_Set_leagueColor_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request carrying only league_id at tag 1; a zero id is still sent because the field is required.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_member_info_request")]
public class c2s_league_member_info_request : global::ProtoBuf.IExtensible
{
  public c2s_league_member_info_request() {}
  
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Shop purchase request. item_id is unsigned but item_count is a signed int, so a negative count
/// would be written as ten bytes. This class does not check that the count is positive.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_shop_buy_item_request")]
public class c2s_league_shop_buy_item_request : global::ProtoBuf.IExtensible
{
  public c2s_league_shop_buy_item_request() {}
  
  private uint _item_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint item_id
  {
    get { return _item_id; }
    set { _item_id = value; }
  }
  private int _item_count;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int item_count
  {
    get { return _item_count; }
    set { _item_count = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with error_code and a repeated shop_item list under tag 2, filled in place through the
/// getter-only property.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_shop_buy_item_response")]
public class s2c_league_shop_buy_item_response : global::ProtoBuf.IExtensible
{
  public s2c_league_shop_buy_item_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private readonly global::System.Collections.Generic.List<shop_item> _item_list = new global::System.Collections.Generic.List<shop_item>();
  [global::ProtoBuf.ProtoMember(2, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<shop_item> item_list
  {
    get { return _item_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Barracks info request keyed only by city_id at tag 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_alliance_barracks_info_request")]
public class c2s_alliance_barracks_info_request : global::ProtoBuf.IExtensible
{
  public c2s_alliance_barracks_info_request() {}
  
  private uint _city_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint city_id
  {
    get { return _city_id; }
    set { _city_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with error_code and city_id, two long counters, and a repeated AllianceBarracksInfo list
/// at tag 5. Each list element is written under key 0x2A.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_alliance_barracks_info_response")]
public class s2c_alliance_barracks_info_response : global::ProtoBuf.IExtensible
{
  public s2c_alliance_barracks_info_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private uint _city_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint city_id
  {
    get { return _city_id; }
    set { _city_id = value; }
  }
  /// <summary>
  /// cur_hire and max_hire are signed 64-bit varints; a value of 1,000,000 fits in 20 bits and so
  /// takes three bytes after its key.
  /// </summary>
  private long _cur_hire;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cur_hire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public long cur_hire
  {
    get { return _cur_hire; }
    set { _cur_hire = value; }
  }
  private long _max_hire;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"max_hire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public long max_hire
  {
    get { return _max_hire; }
    set { _max_hire = value; }
  }
  private readonly global::System.Collections.Generic.List<AllianceBarracksInfo> _barracks_info = new global::System.Collections.Generic.List<AllianceBarracksInfo>();
  [global::ProtoBuf.ProtoMember(5, Name=@"barracks_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<AllianceBarracksInfo> barracks_info
  {
    get { return _barracks_info; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request that declares no fields; an instance encodes to zero bytes unless extension data has
/// been attached through the IExtensible store.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_alliance_barracks_create_arms_request")]
public class c2s_alliance_barracks_create_arms_request : global::ProtoBuf.IExtensible
{
  public c2s_alliance_barracks_create_arms_request() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with error_code, armsId and createNumber as uints, and createTimer as a signed int; the
/// time unit is not given in this class.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_alliance_barracks_create_arms_response")]
public class s2c_alliance_barracks_create_arms_response : global::ProtoBuf.IExtensible
{
  public s2c_alliance_barracks_create_arms_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private uint _armsId;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"armsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint armsId
  {
    get { return _armsId; }
    set { _armsId = value; }
  }
  private uint _createNumber;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"createNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint createNumber
  {
    get { return _createNumber; }
    set { _createNumber = value; }
  }
  private int _createTimer;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"createTimer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int createTimer
  {
    get { return _createTimer; }
    set { _createTimer = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Empty request, like the barracks create-arms request: nothing is written for a fresh instance.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_outside_resource_request")]
public class c2s_outside_resource_request : global::ProtoBuf.IExtensible
{
  public c2s_outside_resource_request() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with eight required signed 64-bit amounts at tags 1 to 8, one per resource kind named by
/// each property. There is no error code field. Every amount is always written, so an all-zero
/// reply still costs 16 bytes: a one-byte key and a one-byte zero for each field.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_outside_resource_response")]
public class s2c_outside_resource_response : global::ProtoBuf.IExtensible
{
  public s2c_outside_resource_response() {}
  
  private long _out_food;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"out_food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public long out_food
  {
    get { return _out_food; }
    set { _out_food = value; }
  }
  private long _out_wood;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"out_wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public long out_wood
  {
    get { return _out_wood; }
    set { _out_wood = value; }
  }
  private long _out_stone;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"out_stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public long out_stone
  {
    get { return _out_stone; }
    set { _out_stone = value; }
  }
  private long _out_iron;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"out_iron", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public long out_iron
  {
    get { return _out_iron; }
    set { _out_iron = value; }
  }
  private long _out_silver;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"out_silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public long out_silver
  {
    get { return _out_silver; }
    set { _out_silver = value; }
  }
  private long _out_spice;
  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"out_spice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public long out_spice
  {
    get { return _out_spice; }
    set { _out_spice = value; }
  }
  private long _out_manuscript;
  [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"out_manuscript", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public long out_manuscript
  {
    get { return _out_manuscript; }
    set { _out_manuscript = value; }
  }
  private long _out_indenture;
  [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"out_indenture", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public long out_indenture
  {
    get { return _out_indenture; }
    set { _out_indenture = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Empty request for league technology base info.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_technology_base_info_request")]
public class c2s_league_technology_base_info_request : global::ProtoBuf.IExtensible
{
  public c2s_league_technology_base_info_request() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with error_code, refresh_time, a single optional LeagueTechnology at tag 3 and a repeated
/// LeagueTechnology list at tag 4. The two share an element type but not a tag: the single one
/// reads back as null when absent, the list as empty.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_technology_base_info_response")]
public class s2c_league_technology_base_info_response : global::ProtoBuf.IExtensible
{
  public s2c_league_technology_base_info_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private int _refresh_time;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int refresh_time
  {
    get { return _refresh_time; }
    set { _refresh_time = value; }
  }
  /// <summary>
  /// Null by default and left out when null; readers must check for null before use.
  /// </summary>
  private LeagueTechnology _league_tech = null;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"league_tech", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public LeagueTechnology league_tech
  {
    get { return _league_tech; }
    set { _league_tech = value; }
  }
  /// <summary>
  /// Readonly list of the same message type as league_tech, written under key 0x22 per element.
  /// </summary>
  private readonly global::System.Collections.Generic.List<LeagueTechnology> _sys_tech = new global::System.Collections.Generic.List<LeagueTechnology>();
  [global::ProtoBuf.ProtoMember(4, Name=@"sys_tech", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<LeagueTechnology> sys_tech
  {
    get { return _sys_tech; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Empty request; the reply returns a tech_list.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_all_league_technology_request")]
public class c2s_all_league_technology_request : global::ProtoBuf.IExtensible
{
  public c2s_all_league_technology_request() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with error_code and a repeated LeagueTechnology list under tag 2.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_all_league_technology_response")]
public class s2c_all_league_technology_response : global::ProtoBuf.IExtensible
{
  public s2c_all_league_technology_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private readonly global::System.Collections.Generic.List<LeagueTechnology> _tech_list = new global::System.Collections.Generic.List<LeagueTechnology>();
  [global::ProtoBuf.ProtoMember(2, Name=@"tech_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<LeagueTechnology> tech_list
  {
    get { return _tech_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Empty request for the enemy league list.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_league_enemy_list_request")]
public class c2s_get_league_enemy_list_request : global::ProtoBuf.IExtensible
{
  public c2s_get_league_enemy_list_request() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with error_code and repeated EnemyLeagueInfo entries at tag 2, appended in wire order.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_league_enemy_list_response")]
public class s2c_get_league_enemy_list_response : global::ProtoBuf.IExtensible
{
  public s2c_get_league_enemy_list_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private readonly global::System.Collections.Generic.List<EnemyLeagueInfo> _enemy_list = new global::System.Collections.Generic.List<EnemyLeagueInfo>();
  [global::ProtoBuf.ProtoMember(2, Name=@"enemy_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<EnemyLeagueInfo> enemy_list
  {
    get { return _enemy_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Declare-war request whose league_id is a signed int, unlike the uint ids in the other requests.
/// For non-negative values the varint bytes are the same as for a uint of equal value; a negative
/// id takes ten bytes.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_declare_war_request")]
public class c2s_league_declare_war_request : global::ProtoBuf.IExtensible
{
  public c2s_league_declare_war_request() {}
  
  private int _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with only error_code at tag 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_declare_war_response")]
public class s2c_league_declare_war_response : global::ProtoBuf.IExtensible
{
  public s2c_league_declare_war_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Peace request pairing a signed league_id with a required content string at tag 2, written as
/// length-prefixed UTF-8 under key 0x12.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_make_peace_request")]
public class c2s_league_make_peace_request : global::ProtoBuf.IExtensible
{
  public c2s_league_make_peace_request() {}
  
  private int _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  private string _content;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string content
  {
    get { return _content; }
    set { _content = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with only error_code at tag 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_make_peace_response")]
public class s2c_league_make_peace_response : global::ProtoBuf.IExtensible
{
  public s2c_league_make_peace_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Answer request with a signed league_id and a signed answer code; the values that answer may take
/// are not defined here.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_peace_answer_request")]
public class c2s_league_peace_answer_request : global::ProtoBuf.IExtensible
{
  public c2s_league_peace_answer_request() {}
  
  private int _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  private int _answer;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"answer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int answer
  {
    get { return _answer; }
    set { _answer = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with only error_code at tag 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_peace_answer_response")]
public class s2c_league_peace_answer_response : global::ProtoBuf.IExtensible
{
  public s2c_league_peace_answer_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Empty request for past wars.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_league_history_war_list_request")]
public class c2s_get_league_history_war_list_request : global::ProtoBuf.IExtensible
{
  public c2s_get_league_history_war_list_request() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with error_code and a repeated HistoryWarInfo list at tag 2; an empty history reads back
/// as an empty list.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_league_history_war_list_response")]
public class s2c_get_league_history_war_list_response : global::ProtoBuf.IExtensible
{
  public s2c_get_league_history_war_list_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private readonly global::System.Collections.Generic.List<HistoryWarInfo> _war_list = new global::System.Collections.Generic.List<HistoryWarInfo>();
  [global::ProtoBuf.ProtoMember(2, Name=@"war_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<HistoryWarInfo> war_list
  {
    get { return _war_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Empty request for league fights.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_league_fight_list_request")]
public class c2s_get_league_fight_list_request : global::ProtoBuf.IExtensible
{
  public c2s_get_league_fight_list_request() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with error_code and a repeated LeagueFightInfo list at tag 2.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_league_fight_list_response")]
public class s2c_get_league_fight_list_response : global::ProtoBuf.IExtensible
{
  public s2c_get_league_fight_list_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private readonly global::System.Collections.Generic.List<LeagueFightInfo> _fight_list = new global::System.Collections.Generic.List<LeagueFightInfo>();
  [global::ProtoBuf.ProtoMember(2, Name=@"fight_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<LeagueFightInfo> fight_list
  {
    get { return _fight_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Extended info request keyed by a uint league_id at tag 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_info_request_ex")]
public class c2s_league_info_request_ex : global::ProtoBuf.IExtensible
{
  public c2s_league_info_request_ex() {}
  
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply whose tag 1 field is named error_id rather than error_code. The optional
/// league_base_info_ex at tag 2 is null when not sent.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_info_response_ex")]
public class s2c_league_info_response_ex : global::ProtoBuf.IExtensible
{
  public s2c_league_info_response_ex() {}
  
  private int _error_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_id
  {
    get { return _error_id; }
    set { _error_id = value; }
  }
  /// <summary>
  /// Starts null and is skipped on write while null, so its absence on the wire and a null property
  /// mean the same thing.
  /// </summary>
  private league_base_info_ex _league_base = null;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"league_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public league_base_info_ex league_base
  {
    get { return _league_base; }
    set { _league_base = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Empty castle rebuild request.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_castle_rebuild_request")]
public class c2s_league_castle_rebuild_request : global::ProtoBuf.IExtensible
{
  public c2s_league_castle_rebuild_request() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with error_code plus kingdom_id, pos_x and pos_y as signed ints. The coordinates here are
/// signed, unlike the uint grid values in s2c_resource_trade_pre_response, so negative positions
/// are representable.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_castle_rebuild_reponse")]
public class s2c_league_castle_rebuild_reponse : global::ProtoBuf.IExtensible
{
  public s2c_league_castle_rebuild_reponse() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private int _kingdom_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"kingdom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int kingdom_id
  {
    get { return _kingdom_id; }
    set { _kingdom_id = value; }
  }
  private int _pos_x;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int pos_x
  {
    get { return _pos_x; }
    set { _pos_x = value; }
  }
  private int _pos_y;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int pos_y
  {
    get { return _pos_y; }
    set { _pos_y = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Kick request naming the target by a ulong role_id at tag 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_kick_out_League_request")]
public class c2s_kick_out_League_request : global::ProtoBuf.IExtensible
{
  public c2s_kick_out_League_request() {}
  
  private ulong _role_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong role_id
  {
    get { return _role_id; }
    set { _role_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with only error_code at tag 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_kick_out_League_response")]
public class s2c_kick_out_League_response : global::ProtoBuf.IExtensible
{
  public s2c_kick_out_League_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Empty request for the sender's own league info.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_self_league_info_request_ex")]
public class c2s_self_league_info_request_ex : global::ProtoBuf.IExtensible
{
  public c2s_self_league_info_request_ex() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with league_id at tag 1 and an optional league_base_info_ex at tag 2, with no error field.
/// A reader that gets league_id alone sees league_base as null.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_self_league_info_response_ex")]
public class s2c_self_league_info_response_ex : global::ProtoBuf.IExtensible
{
  public s2c_self_league_info_response_ex() {}
  
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  private league_base_info_ex _league_base = null;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"league_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public league_base_info_ex league_base
  {
    get { return _league_base; }
    set { _league_base = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Transfer request whose only field is member_id, a uint, while user and role ids elsewhere in
/// this file are ulong. A value above uint.MaxValue cannot be set on this property.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_transfer_request")]
public class c2s_league_transfer_request : global::ProtoBuf.IExtensible
{
  public c2s_league_transfer_request() {}
  
  private uint _member_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint member_id
  {
    get { return _member_id; }
    set { _member_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
