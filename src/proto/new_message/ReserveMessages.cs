/*
 * Defines the protobuf-net message classes for a lookup by user id and for a change keyed by
 * city_id. The lookup response is made of three repeated lists, and the change response adds an
 * error_id and two unsigned time counts to a city_id and two lists. As elsewhere in this
 * namespace, every list is read-only and filled by the serializer through its getter, and unknown
 * fields go to each class's extension object. The element types are declared elsewhere, and the
 * encoding keeps only their order within each list.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_ReserveService_request")]
public class c2s_get_ReserveService_request : global::ProtoBuf.IExtensible
{
  public c2s_get_ReserveService_request() {}
  
  private ulong _user_id;
  /// <summary>
  /// user_id is a ulong varint, so any unsigned 64-bit id fits, and IsRequired sends it even when
  /// it is 0.
  /// </summary>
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

[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_ReserveService_response")]
public class s2c_get_ReserveService_response : global::ProtoBuf.IExtensible
{
  public s2c_get_ReserveService_response() {}
  
  /// <summary>
  /// Three independent repeated fields at tags 1 to 3. Any of them may be empty; an empty one
  /// leaves no bytes on the wire, and the reader then gets an empty list, never null.
  /// </summary>
  private readonly global::System.Collections.Generic.List<army_num_info> _reserveservice_list = new global::System.Collections.Generic.List<army_num_info>();
  [global::ProtoBuf.ProtoMember(1, Name=@"reserveservice_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<army_num_info> reserveservice_list
  {
    get { return _reserveservice_list; }
  }
  
  /// <summary>
  /// Here calluping_group holds AllCity_army_Info elements, while the field of the same name in
  /// s2c_callup_response holds army_num_info, so code handling both responses must not treat the
  /// two lists as one type.
  /// </summary>
  private readonly global::System.Collections.Generic.List<AllCity_army_Info> _calluping_group = new global::System.Collections.Generic.List<AllCity_army_Info>();
  [global::ProtoBuf.ProtoMember(2, Name=@"calluping_group", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<AllCity_army_Info> calluping_group
  {
    get { return _calluping_group; }
  }
  
  private readonly global::System.Collections.Generic.List<rsincity_callupmaxvalue> _callupmaxvalue_group = new global::System.Collections.Generic.List<rsincity_callupmaxvalue>();
  [global::ProtoBuf.ProtoMember(3, Name=@"callupmaxvalue_group", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<rsincity_callupmaxvalue> callupmaxvalue_group
  {
    get { return _callupmaxvalue_group; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_callup_request")]
public class c2s_callup_request : global::ProtoBuf.IExtensible
{
  public c2s_callup_request() {}
  
  private int _city_id;
  /// <summary>
  /// city_id is signed; a negative id is accepted by the serializer but costs ten varint bytes.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int city_id
  {
    get { return _city_id; }
    set { _city_id = value; }
  }
  private readonly global::System.Collections.Generic.List<army_num_info> _reserveservice_list = new global::System.Collections.Generic.List<army_num_info>();
  [global::ProtoBuf.ProtoMember(2, Name=@"reserveservice_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<army_num_info> reserveservice_list
  {
    get { return _reserveservice_list; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_callup_response")]
public class s2c_callup_response : global::ProtoBuf.IExtensible
{
  public s2c_callup_response() {}
  
  private int _error_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_id
  {
    get { return _error_id; }
    set { _error_id = value; }
  }
  private int _city_id;
  /// <summary>
  /// city_id sits at tag 2 here, because error_id takes tag 1, whereas c2s_callup_request puts
  /// city_id at tag 1. Copying tag numbers between the two classes would misread the fields.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int city_id
  {
    get { return _city_id; }
    set { _city_id = value; }
  }
  private readonly global::System.Collections.Generic.List<army_num_info> _reserveservice_list = new global::System.Collections.Generic.List<army_num_info>();
  [global::ProtoBuf.ProtoMember(3, Name=@"reserveservice_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<army_num_info> reserveservice_list
  {
    get { return _reserveservice_list; }
  }
  
  private readonly global::System.Collections.Generic.List<army_num_info> _calluping_group = new global::System.Collections.Generic.List<army_num_info>();
  [global::ProtoBuf.ProtoMember(4, Name=@"calluping_group", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<army_num_info> calluping_group
  {
    get { return _calluping_group; }
  }
  
  private uint _left_time;
  /// <summary>
  /// left_time and total_time are unsigned, at tags 5 and 6, and both are sent even when 0 because
  /// of IsRequired. These classes do not check that left_time is at most total_time.
  /// </summary>
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint left_time
  {
    get { return _left_time; }
    set { _left_time = value; }
  }
  private uint _total_time;
  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint total_time
  {
    get { return _total_time; }
    set { _total_time = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
