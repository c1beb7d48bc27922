/*
 * Declares protobuf-net contracts for castle, army, attribute, config and reward messages. Each
 * class maps its properties to fixed field numbers, so the numbers, not the property names, must
 * stay stable for messages to decode. Integers are plain varints (TwosComplement), nested messages
 * are optional and null when absent, and repeated fields are get-only lists created with the
 * object. Every class also holds an extension object where protobuf-net keeps fields it does not
 * recognise, so a message decoded and encoded again keeps them.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
/// <summary>
/// Carries a required error_code as field 1 and an optional castle_info as field 2. With
/// castle_info set, the bytes are key 08 and the error varint, then key 12, a length and the nested
/// castle_info bytes; without it, only the first pair is written.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_castle_rebuild_reponse")]
public class s2c_castle_rebuild_reponse : global::ProtoBuf.IExtensible
{
  public s2c_castle_rebuild_reponse() {}
  
  private int _error_code;
  /// <summary>
  /// A signed varint without zigzag: IsRequired makes 0 still go out as 08 00, while -1 is
  /// sign-extended to ten bytes, so that field takes eleven in all.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  /// <summary>
  /// Null unless field 2 arrived, so a reader checks it before use; DefaultValue(null) marks null
  /// as the default, so a null value is simply not written.
  /// </summary>
  private castle_info _castle_info = null;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public castle_info castle_info
  {
    get { return _castle_info; }
    set { _castle_info = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Same field numbers and types as s2c_castle_rebuild_reponse, so each decodes the other's bytes;
/// only the class chosen to decode with tells the two apart, not the payload.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_create_castle_response")]
public class s2c_create_castle_response : global::ProtoBuf.IExtensible
{
  public s2c_create_castle_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private castle_info _castle_info = null;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public castle_info castle_info
  {
    get { return _castle_info; }
    set { _castle_info = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Sends one unsigned city_id as field 1: 300 encodes as 08 AC 02, and IsRequired makes 0 still go
/// out as 08 00.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_switch_castle_request")]
public class c2s_switch_castle_request : global::ProtoBuf.IExtensible
{
  public c2s_switch_castle_request() {}
  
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
/// Again pairs error_code at field 1 with an optional castle_info at field 2, the layout of the
/// rebuild and create responses, so castle_info is null whenever field 2 is absent.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_switch_castle_response")]
public class s2c_switch_castle_response : global::ProtoBuf.IExtensible
{
  public s2c_switch_castle_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private castle_info _castle_info = null;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public castle_info castle_info
  {
    get { return _castle_info; }
    set { _castle_info = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Sends castle_id as unsigned field 1 and race_config_id as signed field 2: castle_id 5 with
/// race_config_id 2 encodes as 08 05 10 02, four bytes.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_castle_change_race_request")]
public class c2s_castle_change_race_request : global::ProtoBuf.IExtensible
{
  public c2s_castle_change_race_request() {}
  
  private uint _castle_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint castle_id
  {
    get { return _castle_id; }
    set { _castle_id = value; }
  }
  private int _race_config_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"race_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int race_config_id
  {
    get { return _race_config_id; }
    set { _race_config_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Four required varint fields. error_code is signed while castle_id, race and left_time are
/// unsigned, so the race comes back as a uint although the request sent race_config_id as an int.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_castle_change_race_response")]
public class s2c_castle_change_race_response : global::ProtoBuf.IExtensible
{
  public s2c_castle_change_race_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private uint _castle_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint castle_id
  {
    get { return _castle_id; }
    set { _castle_id = value; }
  }
  private uint _race;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"race", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint race
  {
    get { return _race; }
    set { _race = value; }
  }
  /// <summary>
  /// Unsigned here, so it cannot hold a negative count, unlike the int left_time of
  /// s2c_internal_operate_time_change_notify.
  /// </summary>
  private uint _left_time;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint left_time
  {
    get { return _left_time; }
    set { _left_time = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Carries four required varints: an unsigned city_id, then the signed building_operate_type,
/// building_config_id and left_time, where any negative value costs ten bytes.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_internal_operate_time_change_notify")]
public class s2c_internal_operate_time_change_notify : global::ProtoBuf.IExtensible
{
  public s2c_internal_operate_time_change_notify() {}
  
  private uint _city_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint city_id
  {
    get { return _city_id; }
    set { _city_id = value; }
  }
  private int _building_operate_type;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"building_operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int building_operate_type
  {
    get { return _building_operate_type; }
    set { _building_operate_type = value; }
  }
  private int _building_config_id;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"building_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int building_config_id
  {
    get { return _building_config_id; }
    set { _building_config_id = value; }
  }
  private int _left_time;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int left_time
  {
    get { return _left_time; }
    set { _left_time = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Sends city_id, operate_type and pos_index as required fields 1 to 3 and hurt_list as repeated
/// field 4. Each HurtInfo is written under its own key 22 with a length-prefixed body, and an empty
/// list writes nothing for field 4.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_treat_army_request")]
public class c2s_treat_army_request : global::ProtoBuf.IExtensible
{
  public c2s_treat_army_request() {}
  
  private uint _city_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint city_id
  {
    get { return _city_id; }
    set { _city_id = value; }
  }
  private int _operate_type;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int operate_type
  {
    get { return _operate_type; }
    set { _operate_type = value; }
  }
  private int _pos_index;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int pos_index
  {
    get { return _pos_index; }
    set { _pos_index = value; }
  }
  /// <summary>
  /// Get-only and created with the object, so a sender fills it with Add and a decoded message
  /// never has a null list.
  /// </summary>
  private readonly global::System.Collections.Generic.List<HurtInfo> _hurt_list = new global::System.Collections.Generic.List<HurtInfo>();
  [global::ProtoBuf.ProtoMember(4, Name=@"hurt_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<HurtInfo> hurt_list
  {
    get { return _hurt_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// operate_type and pos_index sit at fields 3 and 4, one number later than in
/// c2s_treat_army_request, because error_code takes field 1 and city_id field 2; the unsigned
/// treat_time follows as field 5 under key 28.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_treat_army_response")]
public class s2c_treat_army_response : global::ProtoBuf.IExtensible
{
  public s2c_treat_army_response() {}
  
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
  private int _operate_type;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int operate_type
  {
    get { return _operate_type; }
    set { _operate_type = value; }
  }
  private int _pos_index;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int pos_index
  {
    get { return _pos_index; }
    set { _pos_index = value; }
  }
  private uint _treat_time;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"treat_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint treat_time
  {
    get { return _treat_time; }
    set { _treat_time = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Holds only a ulong user_id as field 1; as an unsigned varint it takes one byte below 128 and at
/// most ten bytes for the largest values.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_AllCity_army_trap_data_request")]
public class c2s_get_AllCity_army_trap_data_request : global::ProtoBuf.IExtensible
{
  public c2s_get_AllCity_army_trap_data_request() {}
  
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
/// Has no error code, only AllCity_army_Info entries repeated at field 1 under key 0A each; a
/// message with none decodes to an empty army_list.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_AllCity_army_trap_data_response")]
public class s2c_get_AllCity_army_trap_data_response : global::ProtoBuf.IExtensible
{
  public s2c_get_AllCity_army_trap_data_response() {}
  
  private readonly global::System.Collections.Generic.List<AllCity_army_Info> _army_list = new global::System.Collections.Generic.List<AllCity_army_Info>();
  [global::ProtoBuf.ProtoMember(1, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<AllCity_army_Info> army_list
  {
    get { return _army_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Sends unsigned city_id and build_id, then attr_single and attr_total as repeated ints at fields
/// 3 and 4. They are not packed, so every element carries its own key: attr_single [1, 2] encodes
/// as 18 01 18 02.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_city_build_attribute_request")]
public class c2s_get_city_build_attribute_request : global::ProtoBuf.IExtensible
{
  public c2s_get_city_build_attribute_request() {}
  
  private uint _city_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint city_id
  {
    get { return _city_id; }
    set { _city_id = value; }
  }
  private uint _build_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint build_id
  {
    get { return _build_id; }
    set { _build_id = value; }
  }
  /// <summary>
  /// Each element is a separate varint, so a negative entry costs ten bytes plus its key: [-1]
  /// encodes as 18 followed by ten bytes.
  /// </summary>
  private readonly global::System.Collections.Generic.List<int> _attr_single = new global::System.Collections.Generic.List<int>();
  [global::ProtoBuf.ProtoMember(3, Name=@"attr_single", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public global::System.Collections.Generic.List<int> attr_single
  {
    get { return _attr_single; }
  }
  
  private readonly global::System.Collections.Generic.List<int> _attr_total = new global::System.Collections.Generic.List<int>();
  [global::ProtoBuf.ProtoMember(4, Name=@"attr_total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public global::System.Collections.Generic.List<int> attr_total
  {
    get { return _attr_total; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Keeps field numbers 3 and 4 for attr_single and attr_total but holds attr_info messages there
/// instead of ints, each length-delimited under keys 1A and 22, so these lists and the request's
/// int lists do not share a type.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_city_build_attribute_response")]
public class s2c_get_city_build_attribute_response : global::ProtoBuf.IExtensible
{
  public s2c_get_city_build_attribute_response() {}
  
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
  private readonly global::System.Collections.Generic.List<attr_info> _attr_single = new global::System.Collections.Generic.List<attr_info>();
  [global::ProtoBuf.ProtoMember(3, Name=@"attr_single", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<attr_info> attr_single
  {
    get { return _attr_single; }
  }
  
  private readonly global::System.Collections.Generic.List<attr_info> _attr_total = new global::System.Collections.Generic.List<attr_info>();
  [global::ProtoBuf.ProtoMember(4, Name=@"attr_total", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<attr_info> attr_total
  {
    get { return _attr_total; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Sends one required string, type, as field 1 in UTF-8 after a byte-length prefix: type abc
/// encodes as 0A 03 61 62 63.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_config_request")]
public class c2s_get_config_request : global::ProtoBuf.IExtensible
{
  public c2s_get_config_request() {}
  
  private string _type;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string type
  {
    get { return _type; }
    set { _type = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Returns type at field 1 and config at field 2, both required strings; c2s_set_config_request has
/// the identical layout, so the two share one wire form.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_config_response")]
public class s2c_get_config_response : global::ProtoBuf.IExtensible
{
  public s2c_get_config_response() {}
  
  private string _type;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string type
  {
    get { return _type; }
    set { _type = value; }
  }
  private string _config;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"config", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string config
  {
    get { return _config; }
    set { _config = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Sends city_id and a repeated string attr_name at field 2, each name its own entry under key 12,
/// in list order.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_attr_comprise_request")]
public class c2s_get_attr_comprise_request : global::ProtoBuf.IExtensible
{
  public c2s_get_attr_comprise_request() {}
  
  private uint _city_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint city_id
  {
    get { return _city_id; }
    set { _city_id = value; }
  }
  /// <summary>
  /// The length prefix counts UTF-8 bytes, not characters, so a single é is written as 12 02 C3 A9.
  /// </summary>
  private readonly global::System.Collections.Generic.List<string> _attr_name = new global::System.Collections.Generic.List<string>();
  [global::ProtoBuf.ProtoMember(2, Name=@"attr_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<string> attr_name
  {
    get { return _attr_name; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Echoes city_id at field 1 and returns AttrData entries repeated at field 2; it has no error_code
/// field.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_attr_comprise_response")]
public class s2c_get_attr_comprise_response : global::ProtoBuf.IExtensible
{
  public s2c_get_attr_comprise_response() {}
  
  private uint _city_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint city_id
  {
    get { return _city_id; }
    set { _city_id = value; }
  }
  private readonly global::System.Collections.Generic.List<AttrData> _attr_list = new global::System.Collections.Generic.List<AttrData>();
  [global::ProtoBuf.ProtoMember(2, Name=@"attr_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<AttrData> attr_list
  {
    get { return _attr_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Carries only the ulong user_id as field 1, the same layout as
/// c2s_get_AllCity_army_trap_data_request.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_ClientGameReady_request")]
public class c2s_ClientGameReady_request : global::ProtoBuf.IExtensible
{
  public c2s_ClientGameReady_request() {}
  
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
/// A config of any length travels whole in field 2 behind a varint byte count: 200 bytes need the
/// two-byte prefix C8 01.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_set_config_request")]
public class c2s_set_config_request : global::ProtoBuf.IExtensible
{
  public c2s_set_config_request() {}
  
  private string _type;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string type
  {
    get { return _type; }
    set { _type = value; }
  }
  private string _config;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"config", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string config
  {
    get { return _config; }
    set { _config = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Sends user_id (ulong), city_id (uint), config_id and reward_ptr (int) as required fields 1 to 4,
/// all plain varints: user_id 7, city_id 3, config_id 10 and reward_ptr 0 encode as 08 07 10 03 18
/// 0A 20 00.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_reward_info_request")]
public class c2s_get_reward_info_request : global::ProtoBuf.IExtensible
{
  public c2s_get_reward_info_request() {}
  
  private ulong _user_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong user_id
  {
    get { return _user_id; }
    set { _user_id = value; }
  }
  private uint _city_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint city_id
  {
    get { return _city_id; }
    set { _city_id = value; }
  }
  private int _config_id;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int config_id
  {
    get { return _config_id; }
    set { _config_id = value; }
  }
  private int _reward_ptr;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"reward_ptr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int reward_ptr
  {
    get { return _reward_ptr; }
    set { _reward_ptr = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Carries error_code, city_id, config_id and reward_opr at fields 1 to 4, then an optional
/// Reward_List at field 5. Field 4 is named reward_opr here but reward_ptr in the request; only the
/// number matters on the wire.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_reward_info_response")]
public class s2c_get_reward_info_response : global::ProtoBuf.IExtensible
{
  public s2c_get_reward_info_response() {}
  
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
  private int _config_id;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int config_id
  {
    get { return _config_id; }
    set { _config_id = value; }
  }
  private int _reward_opr;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"reward_opr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int reward_opr
  {
    get { return _reward_opr; }
    set { _reward_opr = value; }
  }
  /// <summary>
  /// Null unless field 5 arrived, so a reader checks it before use.
  /// </summary>
  private Reward_List _reward_list = null;
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public Reward_List reward_list
  {
    get { return _reward_list; }
    set { _reward_list = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Only Reward_Item_Data entries repeated at field 1; they are added to item_list in wire order,
/// and a message with none leaves it empty.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_send_reward_info_ntf")]
public class s2c_send_reward_info_ntf : global::ProtoBuf.IExtensible
{
  public s2c_send_reward_info_ntf() {}
  
  private readonly global::System.Collections.Generic.List<Reward_Item_Data> _item_list = new global::System.Collections.Generic.List<Reward_Item_Data>();
  [global::ProtoBuf.ProtoMember(1, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<Reward_Item_Data> item_list
  {
    get { return _item_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
