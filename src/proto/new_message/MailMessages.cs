/*
 * Defines the message classes that protobuf-net reads and writes for the mail exchange. Each class
 * is a ProtoContract, and each property is a ProtoMember whose number is its field tag on the
 * wire. Scalar members are plain backing fields with a getter and setter. Repeated members are
 * read-only List properties that the serializer fills through the getter, so they are never null,
 * and an empty list means nothing was sent for that tag. Every class implements IExtensible and
 * keeps an extensionObject, so fields that a sender adds and these classes do not declare are kept
 * when an instance is read and are written back out again. The classes hold no logic and share no
 * state; mail_type_count is used only as the element type of s2c_get_type_mail_response.mail.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
/// <summary>
/// Serializable serves .NET's own serializers; protobuf-net goes only by the ProtoContract and
/// ProtoMember attributes. Renaming the class or a property therefore leaves the bytes unchanged,
/// while changing a member number breaks every peer that reads the message.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_new_mail_count_request")]
public class c2s_get_new_mail_count_request : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// protobuf-net creates instances through this parameterless constructor when it reads a message.
  /// Removing it, or adding only constructors that take arguments, stops this type from being
  /// deserialized.
  /// </summary>
  public c2s_get_new_mail_count_request() {}
  
  private string _reverse;
  /// <summary>
  /// A string member is written as a length-delimited UTF-8 field; for example, "ab" under tag 1
  /// becomes the bytes 0x0A 0x02 0x61 0x62.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string reverse
  {
    get { return _reverse; }
    set { _reverse = value; }
  }
  /// <summary>
  /// Stays null until protobuf-net, or a caller passing createIfMissing true, needs somewhere to
  /// keep fields whose numbers this class does not declare.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  /// <summary>
  /// This is an explicit interface implementation, reachable only through an IExtensible reference.
  /// Extensible.GetExtensionObject creates the store lazily through the ref field; with
  /// createIfMissing false it returns whatever is there, which may still be null.
  /// </summary>
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_new_mail_count_response")]
public class s2c_get_new_mail_count_response : global::ProtoBuf.IExtensible
{
  public s2c_get_new_mail_count_response() {}
  
  private uint _count;
  /// <summary>
  /// TwosComplement on an unsigned member is the plain varint. Because of IsRequired, a count of 0
  /// still goes out, as the two bytes 0x08 0x00; a count of 300 goes out as 0x08 0xAC 0x02.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint count
  {
    get { return _count; }
    set { _count = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_new_mail_notify")]
public class s2c_new_mail_notify : global::ProtoBuf.IExtensible
{
  public s2c_new_mail_notify() {}
  
  private uint _type;
  /// <summary>
  /// With one required field, every serialized notify is at least two bytes long; type 5 encodes as
  /// 0x08 0x05.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint type
  {
    get { return _type; }
    set { _type = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_op_mail_request")]
public class c2s_op_mail_request : global::ProtoBuf.IExtensible
{
  public c2s_op_mail_request() {}
  
  private uint _op;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint op
  {
    get { return _op; }
    set { _op = value; }
  }
  /// <summary>
  /// Read-only and created with the instance, so the serializer has no setter to call and adds each
  /// decoded element to this list. Deserializing into an object that already holds items appends to
  /// them instead of replacing them.
  /// </summary>
  private readonly global::System.Collections.Generic.List<string> _mail = new global::System.Collections.Generic.List<string>();
  /// <summary>
  /// A repeated field has no IsRequired, since it holds no single value. Each string is its own tag
  /// 2 entry, so the items "a" and "b" give 0x12 0x01 0x61 0x12 0x01 0x62, and an empty list writes
  /// nothing.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<string> mail
  {
    get { return _mail; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_op_mail_response")]
public class s2c_op_mail_response : global::ProtoBuf.IExtensible
{
  public s2c_op_mail_response() {}
  
  private int _error_id;
  /// <summary>
  /// A signed int written as TwosComplement is sign-extended to 64 bits. An error_id of 0 costs two
  /// bytes, but -1 costs eleven: the 0x08 key plus ten varint bytes.
  /// </summary>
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

[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_op_person_request")]
public class c2s_op_person_request : global::ProtoBuf.IExtensible
{
  public c2s_op_person_request() {}
  
  private uint _op;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint op
  {
    get { return _op; }
    set { _op = value; }
  }
  private ulong _roleid;
  /// <summary>
  /// A ulong varint takes one to ten bytes, and values above long.MaxValue fit because the member
  /// is unsigned; ulong.MaxValue needs the full ten bytes.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong roleid
  {
    get { return _roleid; }
    set { _roleid = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Has the same single required reverse string at tag 1 as c2s_get_new_mail_count_request. The
/// bytes of the two are identical for the same value, so only whatever routes the message tells
/// them apart.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_type_mail_request")]
public class c2s_get_type_mail_request : global::ProtoBuf.IExtensible
{
  public c2s_get_type_mail_request() {}
  
  private string _reverse;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string reverse
  {
    get { return _reverse; }
    set { _reverse = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_type_mail_response")]
public class s2c_get_type_mail_response : global::ProtoBuf.IExtensible
{
  public s2c_get_type_mail_response() {}
  
  /// <summary>
  /// Each mail_type_count element is written as an embedded, length-delimited message under tag 1,
  /// in list order, and that order is kept when the list is read back.
  /// </summary>
  private readonly global::System.Collections.Generic.List<mail_type_count> _mail = new global::System.Collections.Generic.List<mail_type_count>();
  [global::ProtoBuf.ProtoMember(1, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<mail_type_count> mail
  {
    get { return _mail; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, global::ProtoBuf.ProtoContract(Name = @"mail_type_count")]
public class mail_type_count : global::ProtoBuf.IExtensible
{
  public mail_type_count() {}
  
  private uint _type;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint type
  {
    get { return _type; }
    set { _type = value; }
  }
  /// <summary>
  /// type is unsigned but total is signed, so a negative total serializes without error, at the
  /// cost of a ten-byte varint.
  /// </summary>
  private int _total;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int total
  {
    get { return _total; }
    set { _total = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_confirm_userName_request")]
public class c2s_confirm_userName_request : global::ProtoBuf.IExtensible
{
  public c2s_confirm_userName_request() {}
  
  private string _user_name;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string user_name
  {
    get { return _user_name; }
    set { _user_name = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_confirm_userName_response")]
public class s2c_confirm_userName_response : global::ProtoBuf.IExtensible
{
  public s2c_confirm_userName_response() {}
  
  private int _confirm_id;
  /// <summary>
  /// confirm_id is signed while recieve_id at tag 2 is a ulong, so the two cannot share one numeric
  /// type without changing what the reader decodes.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"confirm_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int confirm_id
  {
    get { return _confirm_id; }
    set { _confirm_id = value; }
  }
  private ulong _recieve_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"recieve_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong recieve_id
  {
    get { return _recieve_id; }
    set { _recieve_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Five required members with tags 1 to 5: the two ids as varints and the three strings as
/// length-delimited fields. protobuf-net writes them in tag order, whatever order the properties
/// are set in.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_send_email_request")]
public class c2s_send_email_request : global::ProtoBuf.IExtensible
{
  public c2s_send_email_request() {}
  
  private ulong _sender_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sender_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong sender_id
  {
    get { return _sender_id; }
    set { _sender_id = value; }
  }
  private ulong _recieve_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"recieve_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong recieve_id
  {
    get { return _recieve_id; }
    set { _recieve_id = value; }
  }
  private string _receiver_name;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"receiver_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string receiver_name
  {
    get { return _receiver_name; }
    set { _receiver_name = value; }
  }
  private string _titel;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"titel", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string titel
  {
    get { return _titel; }
    set { _titel = value; }
  }
  private string _content;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
/// Has the same single signed error_id at tag 1 as s2c_op_mail_response, so the two produce
/// identical bytes for the same value.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_send_email_response")]
public class s2c_send_email_response : global::ProtoBuf.IExtensible
{
  public s2c_send_email_response() {}
  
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

[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_mail_reward_request")]
public class c2s_get_mail_reward_request : global::ProtoBuf.IExtensible
{
  public c2s_get_mail_reward_request() {}
  
  private string _guid;
  /// <summary>
  /// guid is carried as a string under tag 1, so its wire length is simply the UTF-8 length of
  /// whatever text it holds.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string guid
  {
    get { return _guid; }
    set { _guid = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Seven required members with tags 1 to 7. With IsRequired, the five numeric ones at tags 2 to 6
/// are sent even when they are 0, so a record whose numbers are all defaults still carries those
/// five keys.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"MailDataEx")]
public class MailDataEx : global::ProtoBuf.IExtensible
{
  public MailDataEx() {}
  
  private string _guid;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string guid
  {
    get { return _guid; }
    set { _guid = value; }
  }
  private uint _type;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint type
  {
    get { return _type; }
    set { _type = value; }
  }
  private uint _subType;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"subType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint subType
  {
    get { return _subType; }
    set { _subType = value; }
  }
  private int _state;
  /// <summary>
  /// state is the only signed number in this record, so a negative state costs ten varint bytes
  /// where the unsigned siblings never do.
  /// </summary>
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int state
  {
    get { return _state; }
    set { _state = value; }
  }
  /// <summary>
  /// get is only a contextual keyword in C#, so a member may bear that name; the accessor just
  /// below is the ordinary getter of this property.
  /// </summary>
  private uint _get;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"get", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint get
  {
    get { return _get; }
    set { _get = value; }
  }
  private uint _stamp;
  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"stamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint stamp
  {
    get { return _stamp; }
    set { _stamp = value; }
  }
  private string _digest;
  [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"digest", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string digest
  {
    get { return _digest; }
    set { _digest = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Declares no members of its own, so an instance serializes to zero bytes, and any fields it is
/// given when read end up in its extension object.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name = @"MailData")]
public class MailData : global::ProtoBuf.IExtensible
{
  public MailData() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
