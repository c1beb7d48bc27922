/*
 * Holds the state of one league technology entry as a protobuf-net message of six signed integers:
 * five are required and one is optional.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"LeagueTechnology")]
public class LeagueTechnology : global::ProtoBuf.IExtensible
{
  public LeagueTechnology() {}
  
  /// <summary>
  /// Required fields are always written, even at 0. With TwosComplement, a negative value such as
  /// -1 costs ten bytes plus the key, against one byte for values 0 to 127.
  /// </summary>
  private int _tech_type;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tech_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int tech_type
  {
    get { return _tech_type; }
    set { _tech_type = value; }
  }
  private int _tech_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tech_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int tech_id
  {
    get { return _tech_id; }
    set { _tech_id = value; }
  }
  private int _tech_level;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tech_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int tech_level
  {
    get { return _tech_level; }
    set { _tech_level = value; }
  }
  private int _tech_point;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"tech_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int tech_point
  {
    get { return _tech_point; }
    set { _tech_point = value; }
  }
  private int _tech_status;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"tech_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int tech_status
  {
    get { return _tech_status; }
    set { _tech_status = value; }
  }

  /// <summary>
  /// Optional with default 0, so a zero reward_item is not sent. A message without field 6 leaves 0
  /// here, because the initializer sets it and deserialization only assigns fields it finds.
  /// </summary>
  private int _reward_item = default(int);
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward_item", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int reward_item
  {
    get { return _reward_item; }
    set { _reward_item = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
