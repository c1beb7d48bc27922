/*
 * Defines the protobuf-net contracts that client and server exchange for hero and equipment
 * features. These cover equipment operations and lists, hero lists, putting equipment on and
 * taking it off, hero jobs, hero properties, skill points and job unlocks. Most c2s_ types carry a
 * request's inputs and pair with an s2c_ type carrying the reply, which usually starts with an
 * error field at tag 1. On the wire a field is identified only by its ProtoMember number and wire
 * type, so both ends must keep numbers and types stable, while C# names can change. Every type
 * keeps an extension store so that fields it does not declare survive a read and rewrite.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
/// <summary>
/// Request naming one equipment item and an operation code. The ProtoContract name is what a
/// generated schema calls the message; the serialised bytes carry only field numbers and values.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_Operation_Equip_Request")]
public class c2s_Operation_Equip_Request : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// protobuf-net creates an instance with this constructor and then assigns members as their tags
  /// arrive, so any field not on the wire keeps its C# default of 0 or null.
  /// </summary>
  public c2s_Operation_Equip_Request() {}
  
  private uint _equip_id;
  /// <summary>
  /// IsRequired = true makes protobuf-net write this member even when it is 0, so the tag is always
  /// present; TwosComplement encodes it as a plain varint. For example, equip_id = 300 serialises
  /// as tag byte 0x08 (field 1, wire type 0) followed by 0xAC 0x02.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint equip_id
  {
    get { return _equip_id; }
    set { _equip_id = value; }
  }
  private uint _operation_type;
  /// <summary>
  /// operation_type is a uint here but an int at the same tag in the reply; both are varints, so
  /// values from 0 to int.MaxValue produce identical bytes either way. Its tag byte is 0x10 (field
  /// 2, wire type 0).
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"operation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint operation_type
  {
    get { return _operation_type; }
    set { _operation_type = value; }
  }
  /// <summary>
  /// Holds any fields read from the stream whose numbers this class does not declare, so they are
  /// written back out on reserialisation instead of being lost; it stays null until first
  /// requested.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  /// <summary>
  /// Explicit IExtensible member called by protobuf-net. Extensible.GetExtensionObject creates the
  /// store through the ref only when createIfMissing is true; otherwise it returns the current
  /// value, which may be null.
  /// </summary>
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply to an equipment operation: an error code, the operation echoed back as an int, an optional
/// equipment record and two time counters.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_Operation_Equip_response")]
public class s2c_Operation_Equip_response : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// Fields start at 0 and eqGroup at null until deserialisation fills them.
  /// </summary>
  public s2c_Operation_Equip_response() {}
  
  private int _error_code;
  /// <summary>
  /// error_code is a signed int under TwosComplement, so a negative code is sign-extended and costs
  /// ten varint bytes, while 0 costs one byte after the tag; because it is required, it is written
  /// even when 0.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private int _operation_type;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"operation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int operation_type
  {
    get { return _operation_type; }
    set { _operation_type = value; }
  }
  private EquipmentInfo _eqGroup = null;
  /// <summary>
  /// eqGroup is optional with DefaultValue(null). When null, nothing is written for tag 3, and
  /// after a read it stays null unless the sender included it, so readers must check for null.
  /// DataFormat.Default sends it as a length-delimited nested message.
  /// </summary>
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"eqGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public EquipmentInfo eqGroup
  {
    get { return _eqGroup; }
    set { _eqGroup = value; }
  }
  private int _left_time;
  /// <summary>
  /// left_time and total_time are both required, so both are always on the wire even when zero;
  /// this class does not relate the two values, so any comparison between them is left to the code
  /// using it.
  /// </summary>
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
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request with no declared fields. Apart from any extension data, its serialised form is zero
/// bytes.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_Get_Equipment_list_request")]
public class c2s_Get_Equipment_list_request : global::ProtoBuf.IExtensible
{
  public c2s_Get_Equipment_list_request() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply listing equipment records after an error code at tag 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_Get_Equipment_list_response")]
public class s2c_Get_Equipment_list_response : global::ProtoBuf.IExtensible
{
  public s2c_Get_Equipment_list_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  /// <summary>
  /// Repeated field behind a get-only property over a readonly list. It is never null, and callers
  /// fill it with Add. protobuf-net appends each decoded element to this existing list, so reading
  /// into an instance that already holds items merges rather than replaces. An empty list writes
  /// nothing for tag 2.
  /// </summary>
  private readonly global::System.Collections.Generic.List<EquipmentInfo> _equipment_list = new global::System.Collections.Generic.List<EquipmentInfo>();
  [global::ProtoBuf.ProtoMember(2, Name=@"equipment_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<EquipmentInfo> equipment_list
  {
    get { return _equipment_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request whose only content is the required string reverce at tag 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_hero_request")]
public class c2s_get_hero_request : global::ProtoBuf.IExtensible
{
  public c2s_get_hero_request() {}
  
  private string _reverce;
  /// <summary>
  /// Strings under DataFormat.Default are length-delimited: tag byte 0x0A (field 1, wire type 2), a
  /// varint byte count, then the UTF-8 bytes. For example, "ab" becomes 0A 02 61 62.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string reverce
  {
    get { return _reverce; }
    set { _reverce = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply holding only a HeroInfo list, with no error field; an empty list and no extensions
/// serialise to zero bytes.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_hero_response")]
public class s2c_get_hero_response : global::ProtoBuf.IExtensible
{
  public s2c_get_hero_response() {}
  
  /// <summary>
  /// Same repeated-field rule as the other lists: get-only, never null, filled by appending
  /// HeroInfo entries in wire order.
  /// </summary>
  private readonly global::System.Collections.Generic.List<HeroInfo> _heroList = new global::System.Collections.Generic.List<HeroInfo>();
  [global::ProtoBuf.ProtoMember(1, Name=@"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<HeroInfo> heroList
  {
    get { return _heroList; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request identifying one hero by heroid. The matching reply echoes the id together with that
/// hero's equipment slots.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_hero_equip_request")]
public class c2s_get_hero_equip_request : global::ProtoBuf.IExtensible
{
  public c2s_get_hero_equip_request() {}
  
  private uint _heroid;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroid
  {
    get { return _heroid; }
    set { _heroid = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply echoing heroid at tag 1 and listing EquipData slot entries at tag 2.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_hero_equip_response")]
public class s2c_get_hero_equip_response : global::ProtoBuf.IExtensible
{
  public s2c_get_hero_equip_response() {}
  
  private uint _heroid;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroid
  {
    get { return _heroid; }
    set { _heroid = value; }
  }
  /// <summary>
  /// Each EquipData arrives as its own length-delimited entry under tag 2, and the list keeps wire
  /// order. Nothing here requires unique pos values, so two entries for one slot would both be
  /// kept.
  /// </summary>
  private readonly global::System.Collections.Generic.List<EquipData> _equiplist = new global::System.Collections.Generic.List<EquipData>();
  [global::ProtoBuf.ProtoMember(2, Name=@"equiplist", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<EquipData> equiplist
  {
    get { return _equiplist; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request to place equipment equipid on hero heroid at slot pos; all three are required uint
/// varints at tags 1 to 3, each written even when 0.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_put_on_equip_request")]
public class c2s_put_on_equip_request : global::ProtoBuf.IExtensible
{
  public c2s_put_on_equip_request() {}
  
  private uint _heroid;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroid
  {
    get { return _heroid; }
    set { _heroid = value; }
  }
  private uint _equipid;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"equipid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint equipid
  {
    get { return _equipid; }
    set { _equipid = value; }
  }
  private uint _pos;
  /// <summary>
  /// pos here uses the same uint slot numbering that EquipData.pos and the take-off request carry.
  /// </summary>
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint pos
  {
    get { return _pos; }
    set { _pos = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply carrying error_id and the equipid. The error field is named error_id here and error_code
/// in the earlier replies, but both are a signed varint at tag 1, so the wire layout is the same.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_put_on_equip_response")]
public class s2c_put_on_equip_response : global::ProtoBuf.IExtensible
{
  public s2c_put_on_equip_response() {}
  
  private int _error_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_id
  {
    get { return _error_id; }
    set { _error_id = value; }
  }
  private uint _equipid;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"equipid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint equipid
  {
    get { return _equipid; }
    set { _equipid = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request to clear slot pos on hero heroid. No equipment id is sent, so the hero and slot alone
/// select what is removed.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_take_off_equip_request")]
public class c2s_take_off_equip_request : global::ProtoBuf.IExtensible
{
  public c2s_take_off_equip_request() {}
  
  private uint _heroid;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroid
  {
    get { return _heroid; }
    set { _heroid = value; }
  }
  private uint _pos;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint pos
  {
    get { return _pos; }
    set { _pos = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply carrying only error_id. Because it is required, even a zero result is written as two
/// bytes, 08 00.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_take_off_equip_response")]
public class s2c_take_off_equip_response : global::ProtoBuf.IExtensible
{
  public s2c_take_off_equip_response() {}
  
  private int _error_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_id
  {
    get { return _error_id; }
    set { _error_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request assigning hero heroid to job position jobpos, both required uint varints.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_set_herojob_request")]
public class c2s_set_herojob_request : global::ProtoBuf.IExtensible
{
  public c2s_set_herojob_request() {}
  
  private uint _heroid;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroid
  {
    get { return _heroid; }
    set { _heroid = value; }
  }
  private uint _jobpos;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"jobpos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint jobpos
  {
    get { return _jobpos; }
    set { _jobpos = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply echoing error_id, heroid and jobpos at tags 1 to 3, so the reply itself identifies the
/// hero and position it concerns.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_set_herojob_response")]
public class s2c_set_herojob_response : global::ProtoBuf.IExtensible
{
  public s2c_set_herojob_response() {}
  
  private int _error_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_id
  {
    get { return _error_id; }
    set { _error_id = value; }
  }
  private uint _heroid;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroid
  {
    get { return _heroid; }
    set { _heroid = value; }
  }
  private uint _jobpos;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"jobpos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint jobpos
  {
    get { return _jobpos; }
    set { _jobpos = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request for one hero's property list, keyed by heroid.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_hero_property_request")]
public class c2s_hero_property_request : global::ProtoBuf.IExtensible
{
  public c2s_hero_property_request() {}
  
  private uint _heroid;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroid
  {
    get { return _heroid; }
    set { _heroid = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with heroid and a repeated list of EquipProperty entries.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_hero_property_response")]
public class s2c_hero_property_response : global::ProtoBuf.IExtensible
{
  public s2c_hero_property_response() {}
  
  private uint _heroid;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroid
  {
    get { return _heroid; }
    set { _heroid = value; }
  }
  /// <summary>
  /// Starts empty and is filled by appending one EquipProperty per tag 2 entry read; an empty list
  /// writes nothing.
  /// </summary>
  private readonly global::System.Collections.Generic.List<EquipProperty> _hero_property = new global::System.Collections.Generic.List<EquipProperty>();
  [global::ProtoBuf.ProtoMember(2, Name=@"hero_property", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<EquipProperty> hero_property
  {
    get { return _hero_property; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request naming a hero and one of its skills by hero_skillID; both are required, so a zero id is
/// still sent explicitly.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_hero_add_skillpoint_request")]
public class c2s_hero_add_skillpoint_request : global::ProtoBuf.IExtensible
{
  public c2s_hero_add_skillpoint_request() {}
  
  private uint _heroid;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroid
  {
    get { return _heroid; }
    set { _heroid = value; }
  }
  private uint _hero_skillID;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hero_skillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint hero_skillID
  {
    get { return _hero_skillID; }
    set { _hero_skillID = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply carrying only a signed error_id at tag 1.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_hero_add_skillpoint_response")]
public class s2c_hero_add_skillpoint_response : global::ProtoBuf.IExtensible
{
  public s2c_hero_add_skillpoint_response() {}
  
  private int _error_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_id
  {
    get { return _error_id; }
    set { _error_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request to unlock job jobid; it carries no hero or user id.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_hero_job_unlock_request")]
public class c2s_hero_job_unlock_request : global::ProtoBuf.IExtensible
{
  public c2s_hero_job_unlock_request() {}
  
  private uint _jobid;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"jobid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint jobid
  {
    get { return _jobid; }
    set { _jobid = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with error_id and the jobid echoed at tag 2.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_hero_job_unlock_response")]
public class s2c_hero_job_unlock_response : global::ProtoBuf.IExtensible
{
  public s2c_hero_job_unlock_response() {}
  
  private int _error_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_id
  {
    get { return _error_id; }
    set { _error_id = value; }
  }
  private uint _jobid;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"jobid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint jobid
  {
    get { return _jobid; }
    set { _jobid = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Request for job information keyed by user_id rather than by hero.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_hero_job_info_request")]
public class c2s_hero_job_info_request : global::ProtoBuf.IExtensible
{
  public c2s_hero_job_info_request() {}
  
  private uint _user_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint user_id
  {
    get { return _user_id; }
    set { _user_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply with error_id and a PlayerJobInfo list.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_hero_job_info_response")]
public class s2c_hero_job_info_response : global::ProtoBuf.IExtensible
{
  public s2c_hero_job_info_response() {}
  
  private int _error_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_id
  {
    get { return _error_id; }
    set { _error_id = value; }
  }
  /// <summary>
  /// Filled by appending in wire order; it is never null, and an empty list writes nothing for tag
  /// 2.
  /// </summary>
  private readonly global::System.Collections.Generic.List<PlayerJobInfo> _jobInfoList = new global::System.Collections.Generic.List<PlayerJobInfo>();
  [global::ProtoBuf.ProtoMember(2, Name=@"jobInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<PlayerJobInfo> jobInfoList
  {
    get { return _jobInfoList; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Per-hero record carried in s2c_get_hero_response: nine required scalar and string fields at tags
/// 1 to 9 and a repeated job list at tag 10. All tags are at most 15, so each field's tag fits in
/// one byte.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"HeroInfo")]
public class HeroInfo : global::ProtoBuf.IExtensible
{
  public HeroInfo() {}
  
  private uint _heroID;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroID
  {
    get { return _heroID; }
    set { _heroID = value; }
  }
  private string _heroName;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"heroName", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string heroName
  {
    get { return _heroName; }
    set { _heroName = value; }
  }
  /// <summary>
  /// heroFace, heroLevel, heroState and heroPower are signed ints; under TwosComplement any
  /// negative value among them costs ten varint bytes.
  /// </summary>
  private int _heroFace;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"heroFace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int heroFace
  {
    get { return _heroFace; }
    set { _heroFace = value; }
  }
  private int _heroLevel;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"heroLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int heroLevel
  {
    get { return _heroLevel; }
    set { _heroLevel = value; }
  }
  /// <summary>
  /// heroExp is unsigned, so its varint grows one byte per seven bits of value; for example, 16384
  /// takes three bytes.
  /// </summary>
  private uint _heroExp;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"heroExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroExp
  {
    get { return _heroExp; }
    set { _heroExp = value; }
  }
  private int _heroState;
  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"heroState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int heroState
  {
    get { return _heroState; }
    set { _heroState = value; }
  }
  private uint _heroCity;
  [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"heroCity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroCity
  {
    get { return _heroCity; }
    set { _heroCity = value; }
  }
  private uint _heroPos;
  [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"heroPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroPos
  {
    get { return _heroPos; }
    set { _heroPos = value; }
  }
  private int _heroPower;
  [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"heroPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int heroPower
  {
    get { return _heroPower; }
    set { _heroPower = value; }
  }
  /// <summary>
  /// heroJob is a repeated uint without packing, so each entry is written with its own tag byte
  /// 0x50 (field 10, wire type 0) followed by its varint. For example, [3, 200] becomes 50 03 50 C8
  /// 01.
  /// </summary>
  private readonly global::System.Collections.Generic.List<uint> _heroJob = new global::System.Collections.Generic.List<uint>();
  [global::ProtoBuf.ProtoMember(10, Name=@"heroJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public global::System.Collections.Generic.List<uint> heroJob
  {
    get { return _heroJob; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// One equipment slot on a hero: a required pos and an optional nested EquipmentInfo.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipData")]
public class EquipData : global::ProtoBuf.IExtensible
{
  public EquipData() {}
  
  private uint _pos;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint pos
  {
    get { return _pos; }
    set { _pos = value; }
  }
  private EquipmentInfo _equip = null;
  /// <summary>
  /// Optional with DefaultValue(null): a null equip writes no tag 2, and an entry read without it
  /// keeps equip as null, so readers must check for null before use.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue(null)]
  public EquipmentInfo equip
  {
    get { return _equip; }
    set { _equip = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Job record carried in s2c_hero_job_info_response, with three required fields: type, a signed
/// state and heroID.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerJobInfo")]
public class PlayerJobInfo : global::ProtoBuf.IExtensible
{
  public PlayerJobInfo() {}
  
  private uint _type;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint type
  {
    get { return _type; }
    set { _type = value; }
  }
  private int _state;
  /// <summary>
  /// state is a signed int, so a negative value costs ten varint bytes. Because it is required, it
  /// is always present even when 0.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int state
  {
    get { return _state; }
    set { _state = value; }
  }
  private uint _heroID;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint heroID
  {
    get { return _heroID; }
    set { _heroID = value; }
  }
  /// <summary>
  /// Same extension store as the other types, so unknown tags in job records also survive a read
  /// and rewrite.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
