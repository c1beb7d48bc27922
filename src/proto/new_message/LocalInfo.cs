/*
 * Gives a location as three required integers, a kingdom number and two grid coordinates,
 * serialized by protobuf-net under field numbers 1 to 3.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"LocalInfo")]
public class LocalInfo : global::ProtoBuf.IExtensible
{
  public LocalInfo() {}
  
  private int _kingdom;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int kingdom
  {
    get { return _kingdom; }
    set { _kingdom = value; }
  }
  /// <summary>
  /// Only field number 2 fixes this member's wire position. Renaming the property leaves the
  /// encoded bytes unchanged, while changing the number does not.
  /// </summary>
  private int _gird_x;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gird_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int gird_x
  {
    get { return _gird_x; }
    set { _gird_x = value; }
  }
  private int _gird_y;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gird_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int gird_y
  {
    get { return _gird_y; }
    set { _gird_y = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
