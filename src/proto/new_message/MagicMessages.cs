/*
 * Defines the protobuf-net contracts for castle magic, buff, card and magic-box messages: each
 * c2s_ class is a request body and each s2c_ class a reply body, with CardReleaseInfo and
 * CardReleaseData as nested records. The classes hold no logic and share no state; each instance
 * owns its field values, its lists and its own extension store. Only the numbers in ProtoMember
 * reach the wire, so field numbers and value types must match the peer's schema, while C# names
 * can change without effect on the bytes. Nothing in these classes links a request to its reply;
 * that pairing rests on the names alone.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
/// <summary>
/// Request carrying only castle_id. The Name given to ProtoContract labels the schema message and
/// is not encoded, so the peer recognises these bytes only through field number 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_self_release_magic_Info_request")]
public class c2s_self_release_magic_Info_request : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// protobuf-net creates instances through this parameterless constructor before filling fields.
  /// If a constructor with parameters were added without keeping this one, deserialization could no
  /// longer create the object.
  /// </summary>
  public c2s_self_release_magic_Info_request() {}
  
  private uint _castle_id;
  /// <summary>
  /// IsRequired makes protobuf-net write field 1 even when castle_id is 0, so a zero id is still
  /// sent. TwosComplement on a uint is a plain varint, so 300 takes two bytes and 100 takes one.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint castle_id
  {
    get { return _castle_id; }
    set { _castle_id = value; }
  }
  /// <summary>
  /// Per-instance store for fields that arrive on the wire but are not declared here. It stays null
  /// until protobuf-net asks for it with createIfMissing true, and its contents are written back
  /// when the object is serialized again, so unknown fields survive a round trip.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  /// <summary>
  /// Explicit interface implementation, so this is reachable only through IExtensible.
  /// Extensible.GetExtensionObject creates the store lazily through the ref parameter, and every
  /// class below repeats this pattern.
  /// </summary>
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with no error_code field. All four members are required, so every message carries
/// castle_id, buff_id, op_type and left_time, including any that are zero.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_self_release_magic_info_response")]
public class s2c_self_release_magic_info_response : global::ProtoBuf.IExtensible
{
  public s2c_self_release_magic_info_response() {}
  
  private uint _castle_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint castle_id
  {
    get { return _castle_id; }
    set { _castle_id = value; }
  }
  private uint _buff_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint buff_id
  {
    get { return _buff_id; }
    set { _buff_id = value; }
  }
  private int _op_type;
  /// <summary>
  /// Signed int with TwosComplement encoding: values 0 to 127 take one byte, while a negative
  /// op_type is sign-extended to 64 bits and always takes ten bytes.
  /// </summary>
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int op_type
  {
    get { return _op_type; }
    set { _op_type = value; }
  }
  private int _left_time;
  /// <summary>
  /// left_time is signed as well, so a negative value decodes as is; nothing in this class clamps
  /// or checks it.
  /// </summary>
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
/// Asks for the buffs of castle_id, narrowed by buff_type. s2c_self_buff_info_response carries the
/// same two values, shifted to fields 2 and 3 because error_code holds field 1 there.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_self_buff_info_request")]
public class c2s_self_buff_info_request : global::ProtoBuf.IExtensible
{
  public c2s_self_buff_info_request() {}
  
  private uint _castle_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint castle_id
  {
    get { return _castle_id; }
    set { _castle_id = value; }
  }
  private int _buff_type;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buff_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int buff_type
  {
    get { return _buff_type; }
    set { _buff_type = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply whose scalar fields are all required, followed by a repeated list of buff_info entries
/// that may be empty.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_self_buff_info_response")]
public class s2c_self_buff_info_response : global::ProtoBuf.IExtensible
{
  public s2c_self_buff_info_response() {}
  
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
  private int _buff_type;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"buff_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int buff_type
  {
    get { return _buff_type; }
    set { _buff_type = value; }
  }
  /// <summary>
  /// The list is created once and has no setter. protobuf-net adds decoded entries to this existing
  /// instance, so deserializing into a reused object appends to the old entries and does not
  /// replace them.
  /// </summary>
  private readonly global::System.Collections.Generic.List<buff_info> _buff_info_list = new global::System.Collections.Generic.List<buff_info>();
  /// <summary>
  /// Repeated field without IsRequired: an empty list writes nothing at all, and each buff_info is
  /// written as its own length-prefixed message under tag 4.
  /// </summary>
  [global::ProtoBuf.ProtoMember(4, Name=@"buff_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<buff_info> buff_info_list
  {
    get { return _buff_info_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Declares no fields, so an instance encodes to zero bytes unless its extension store holds data.
/// The payload alone therefore cannot tell this request apart from any other empty message.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_card_stars_time_request")]
public class c2s_get_card_stars_time_request : global::ProtoBuf.IExtensible
{
  public c2s_get_card_stars_time_request() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Both fields are signed and required, so a time of 0 is still written. A reader can never detect
/// an unset time by its absence.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_card_stars_time_response")]
public class s2c_get_card_stars_time_response : global::ProtoBuf.IExtensible
{
  public s2c_get_card_stars_time_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private int _time;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int time
  {
    get { return _time; }
    set { _time = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Both ids are unsigned. A value cast from a negative int wraps around, so -1 becomes 4294967295
/// and encodes as a five-byte varint.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_delete_card_from_ready_request")]
public class c2s_delete_card_from_ready_request : global::ProtoBuf.IExtensible
{
  public c2s_delete_card_from_ready_request() {}
  
  private uint _castle_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint castle_id
  {
    get { return _castle_id; }
    set { _castle_id = value; }
  }
  private uint _card_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint card_id
  {
    get { return _card_id; }
    set { _card_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply holding only the required error_code. Every instance writes field 1, even when the code is
/// 0.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_delete_card_from_ready_response")]
public class s2c_delete_card_from_ready_response : global::ProtoBuf.IExtensible
{
  public s2c_delete_card_from_ready_response() {}
  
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
/// Sends only castle_id. The matching reply type, s2c_magic_level_upgarde_response, carries
/// error_code, castle_id and magic_level.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_magic_level_upgarde_request")]
public class c2s_magic_level_upgarde_request : global::ProtoBuf.IExtensible
{
  public c2s_magic_level_upgarde_request() {}
  
  private uint _castle_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint castle_id
  {
    get { return _castle_id; }
    set { _castle_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_magic_level_upgarde_response")]
public class s2c_magic_level_upgarde_response : global::ProtoBuf.IExtensible
{
  public s2c_magic_level_upgarde_response() {}
  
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
  /// <summary>
  /// magic_level is unsigned, unlike error_code. A reader comparing the two must not mix their
  /// signedness without a cast.
  /// </summary>
  private uint _magic_level;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magic_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint magic_level
  {
    get { return _magic_level; }
    set { _magic_level = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Empty request body with the same zero-byte encoding as c2s_get_card_stars_time_request.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_card_help_info_request")]
public class c2s_get_card_help_info_request : global::ProtoBuf.IExtensible
{
  public c2s_get_card_help_info_request() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply without error_code. card_id and count are both required, so a count of 0 is sent
/// explicitly.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_card_help_info_response")]
public class s2c_get_card_help_info_response : global::ProtoBuf.IExtensible
{
  public s2c_get_card_help_info_response() {}
  
  private uint _card_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint card_id
  {
    get { return _card_id; }
    set { _card_id = value; }
  }
  private int _count;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int count
  {
    get { return _count; }
    set { _count = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Field order here is castle_id 1, tar_castle_id 2, card_id 3. CardReleaseInfo holds the same
/// three ids under different numbers, so bytes written for one type do not decode correctly as the
/// other.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_if_card_can_used_request")]
public class c2s_if_card_can_used_request : global::ProtoBuf.IExtensible
{
  public c2s_if_card_can_used_request() {}
  
  private uint _castle_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint castle_id
  {
    get { return _castle_id; }
    set { _castle_id = value; }
  }
  private uint _tar_castle_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tar_castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint tar_castle_id
  {
    get { return _tar_castle_id; }
    set { _tar_castle_id = value; }
  }
  private uint _card_id;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint card_id
  {
    get { return _card_id; }
    set { _card_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// state is a signed int in field 2, after error_code. This class does not restrict which values
/// state may hold.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_if_card_can_used_response")]
public class s2c_if_card_can_used_response : global::ProtoBuf.IExtensible
{
  public s2c_if_card_can_used_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private int _state;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int state
  {
    get { return _state; }
    set { _state = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Single signed type selector. It is required, so a type of 0 is still written as field 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_Get_Magic_Box_Info_Request")]
public class c2s_Get_Magic_Box_Info_Request : global::ProtoBuf.IExtensible
{
  public c2s_Get_Magic_Box_Info_Request() {}
  
  private int _type;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
/// Only type is required. The five sub-message fields are optional and boxList may be empty, so a
/// reply can carry any mix of them, and readers must null-check info, legend, dragonGold,
/// dragonMagic and onlineBox before use.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_Get_Magic_Box_Info_Response")]
public class s2c_Get_Magic_Box_Info_Response : global::ProtoBuf.IExtensible
{
  public s2c_Get_Magic_Box_Info_Response() {}
  
  private int _type;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int type
  {
    get { return _type; }
    set { _type = value; }
  }
  /// <summary>
  /// Null by default. With IsRequired false, protobuf-net skips the field while it is null, and a
  /// reply without field 2 leaves the property null.
  /// </summary>
  private FreeMagicBoxInfo _info = null;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public FreeMagicBoxInfo info
  {
    get { return _info; }
    set { _info = value; }
  }
  private LegendMagicBoxInfo _legend = null;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"legend", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public LegendMagicBoxInfo legend
  {
    get { return _legend; }
    set { _legend = value; }
  }
  /// <summary>
  /// Getter-only repeated field under tag 4. Decoding appends MagicBoxInfo entries to this list, so
  /// reuse an instance only after clearing it.
  /// </summary>
  private readonly global::System.Collections.Generic.List<MagicBoxInfo> _boxList = new global::System.Collections.Generic.List<MagicBoxInfo>();
  [global::ProtoBuf.ProtoMember(4, Name=@"boxList", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<MagicBoxInfo> boxList
  {
    get { return _boxList; }
  }
  
  /// <summary>
  /// dragonGold, dragonMagic and onlineBox share the type DragonBoxInfo and differ only in field
  /// numbers 5, 6 and 7. Swapping those numbers would put one box's data into another property
  /// without any error.
  /// </summary>
  private DragonBoxInfo _dragonGold = null;
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dragonGold", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public DragonBoxInfo dragonGold
  {
    get { return _dragonGold; }
    set { _dragonGold = value; }
  }
  private DragonBoxInfo _dragonMagic = null;
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dragonMagic", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public DragonBoxInfo dragonMagic
  {
    get { return _dragonMagic; }
    set { _dragonMagic = value; }
  }
  private DragonBoxInfo _onlineBox = null;
  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"onlineBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public DragonBoxInfo onlineBox
  {
    get { return _onlineBox; }
    set { _onlineBox = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Both fields are required. type is a signed int, while box_Id is unsigned.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_Open_Magic_Box_Request")]
public class c2s_Open_Magic_Box_Request : global::ProtoBuf.IExtensible
{
  public c2s_Open_Magic_Box_Request() {}
  
  private int _type;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int type
  {
    get { return _type; }
    set { _type = value; }
  }
  private uint _box_Id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"box_Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint box_Id
  {
    get { return _box_Id; }
    set { _box_Id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply whose fields are all required, with error_code placed first as in the other replies.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_Open_Magic_Box_Response")]
public class s2c_Open_Magic_Box_Response : global::ProtoBuf.IExtensible
{
  public s2c_Open_Magic_Box_Response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  /// <summary>
  /// type here is a uint in field 2, while c2s_Open_Magic_Box_Request sends an int in field 1.
  /// Copying between them needs a cast, and a negative int becomes a large unsigned value after
  /// that cast.
  /// </summary>
  private uint _type;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint type
  {
    get { return _type; }
    set { _type = value; }
  }
  private uint _box_Id;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"box_Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint box_Id
  {
    get { return _box_Id; }
    set { _box_Id = value; }
  }
  /// <summary>
  /// Strings are written as length-prefixed UTF-8 under tag 4, so the encoded size grows with the
  /// text in item.
  /// </summary>
  private string _item;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string item
  {
    get { return _item; }
    set { _item = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Carries a signed buff_state for a castle_id and buff_id pair. Unlike
/// s2c_self_release_magic_info_response, it has no timing field.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_Self_City_Buff_Response")]
public class s2c_Self_City_Buff_Response : global::ProtoBuf.IExtensible
{
  public s2c_Self_City_Buff_Response() {}
  
  private uint _castle_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint castle_id
  {
    get { return _castle_id; }
    set { _castle_id = value; }
  }
  private uint _buff_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint buff_id
  {
    get { return _buff_id; }
    set { _buff_id = value; }
  }
  private int _buff_state;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"buff_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int buff_state
  {
    get { return _buff_state; }
    set { _buff_state = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Sends only castle_id. The reply type carries the same castle_id and a list of MagicRecordInfo
/// entries.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_Get_Magic_Record_Request")]
public class c2s_Get_Magic_Record_Request : global::ProtoBuf.IExtensible
{
  public c2s_Get_Magic_Record_Request() {}
  
  private uint _castle_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint castle_id
  {
    get { return _castle_id; }
    set { _castle_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_Get_Magic_Record_Response")]
public class s2c_Get_Magic_Record_Response : global::ProtoBuf.IExtensible
{
  public s2c_Get_Magic_Record_Response() {}
  
  private uint _castle_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint castle_id
  {
    get { return _castle_id; }
    set { _castle_id = value; }
  }
  /// <summary>
  /// No setter and appended to on decode, like the other lists here. A reply with no records leaves
  /// the list empty, never null.
  /// </summary>
  private readonly global::System.Collections.Generic.List<MagicRecordInfo> _record_list = new global::System.Collections.Generic.List<MagicRecordInfo>();
  [global::ProtoBuf.ProtoMember(2, Name=@"record_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<MagicRecordInfo> record_list
  {
    get { return _record_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Carries the same three ids as c2s_if_card_can_used_request, with one CardReleaseInfo per card in
/// repeated field 1. An empty card_list produces an empty message body.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_Check_Card_Release_Request")]
public class c2s_Check_Card_Release_Request : global::ProtoBuf.IExtensible
{
  public c2s_Check_Card_Release_Request() {}
  
  private readonly global::System.Collections.Generic.List<CardReleaseInfo> _card_list = new global::System.Collections.Generic.List<CardReleaseInfo>();
  [global::ProtoBuf.ProtoMember(1, Name=@"card_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<CardReleaseInfo> card_list
  {
    get { return _card_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Nested record for c2s_Check_Card_Release_Request. All three ids are required, so each element
/// always encodes all three, with zeros written explicitly.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"CardReleaseInfo")]
public class CardReleaseInfo : global::ProtoBuf.IExtensible
{
  public CardReleaseInfo() {}
  
  private uint _card_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint card_id
  {
    get { return _card_id; }
    set { _card_id = value; }
  }
  private uint _castle_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint castle_id
  {
    get { return _castle_id; }
    set { _castle_id = value; }
  }
  private uint _tar_castle_id;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tar_castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint tar_castle_id
  {
    get { return _tar_castle_id; }
    set { _tar_castle_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Pairs a card_id with a signed state, the same two values that s2c_if_card_can_used_response
/// gives for a single card but without error_code. Both fields are required, so a state of 0 is
/// written.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"CardReleaseData")]
public class CardReleaseData : global::ProtoBuf.IExtensible
{
  public CardReleaseData() {}
  
  private uint _card_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint card_id
  {
    get { return _card_id; }
    set { _card_id = value; }
  }
  private int _state;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int state
  {
    get { return _state; }
    set { _state = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
