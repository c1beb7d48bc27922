/*
 * Carries eight floats, a _cur and a _fur value for each of food, wood, stone and iron, as
 * required fields of a protobuf-net message. Odd field numbers hold the _cur values and even ones
 * the _fur values.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"league_donate_price_info")]
public class league_donate_price_info : global::ProtoBuf.IExtensible
{
  public league_donate_price_info() {}
  
  /// <summary>
  /// FixedSize makes each float a 32-bit fixed value with wire type 5. Every field costs exactly
  /// five bytes, key byte 0x0D for field 1 and then four data bytes, so the whole message is 40
  /// bytes whatever the values.
  /// </summary>
  private float _food_cur;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"food_cur", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public float food_cur
  {
    get { return _food_cur; }
    set { _food_cur = value; }
  }
  /// <summary>
  /// A float keeps about seven significant decimal digits, so a value such as 16777217 is stored
  /// and sent as 16777216.
  /// </summary>
  private float _food_fur;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"food_fur", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public float food_fur
  {
    get { return _food_fur; }
    set { _food_fur = value; }
  }
  private float _wood_cur;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wood_cur", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public float wood_cur
  {
    get { return _wood_cur; }
    set { _wood_cur = value; }
  }
  private float _wood_fur;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"wood_fur", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public float wood_fur
  {
    get { return _wood_fur; }
    set { _wood_fur = value; }
  }
  private float _stone_cur;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"stone_cur", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public float stone_cur
  {
    get { return _stone_cur; }
    set { _stone_cur = value; }
  }
  private float _stone_fur;
  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"stone_fur", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public float stone_fur
  {
    get { return _stone_fur; }
    set { _stone_fur = value; }
  }
  private float _iron_cur;
  [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"iron_cur", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public float iron_cur
  {
    get { return _iron_cur; }
    set { _iron_cur = value; }
  }
  private float _iron_fur;
  [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"iron_fur", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public float iron_fur
  {
    get { return _iron_fur; }
    set { _iron_fur = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
