/*
 * Carries one id and count pair as a protobuf-net message. PlayerAidArmy nests a list of these
 * under its aid_list field.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"AidArmyInfo")]
public class AidArmyInfo : global::ProtoBuf.IExtensible
{
  public AidArmyInfo() {}
  
  private int _aid_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"aid_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int aid_id
  {
    get { return _aid_id; }
    set { _aid_id = value; }
  }
  private int _aid_count;
  /// <summary>
  /// Both members are required, so each is written even when it is zero. A count of 300 takes key
  /// byte 0x10 plus two varint bytes.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"aid_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int aid_count
  {
    get { return _aid_count; }
    set { _aid_count = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
