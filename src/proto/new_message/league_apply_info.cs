/*
 * Describes one application to a league as seven required fields of a protobuf-net message:
 * applicant id, name, icon, apply_sign text, power, kill count and time.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"league_apply_info")]
public class league_apply_info : global::ProtoBuf.IExtensible
{
  public league_apply_info() {}
  
  /// <summary>
  /// Required fields are written even when zero, so an apply_id of 0 still costs two bytes: key
  /// 0x08 and value 0x00.
  /// </summary>
  private ulong _apply_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"apply_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong apply_id
  {
    get { return _apply_id; }
    set { _apply_id = value; }
  }
  private string _apply_name;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"apply_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string apply_name
  {
    get { return _apply_name; }
    set { _apply_name = value; }
  }
  private int _apply_icon;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"apply_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int apply_icon
  {
    get { return _apply_icon; }
    set { _apply_icon = value; }
  }
  private string _apply_sign;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"apply_sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string apply_sign
  {
    get { return _apply_sign; }
    set { _apply_sign = value; }
  }
  private int _apply_power;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"apply_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int apply_power
  {
    get { return _apply_power; }
    set { _apply_power = value; }
  }
  /// <summary>
  /// apply_killnum is a signed 64-bit varint and holds counts beyond the int range, while
  /// apply_power is only 32-bit.
  /// </summary>
  private long _apply_killnum;
  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"apply_killnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public long apply_killnum
  {
    get { return _apply_killnum; }
    set { _apply_killnum = value; }
  }
  /// <summary>
  /// apply_time is a plain 32-bit signed int. This type attaches no unit or epoch to it, and a
  /// negative value encodes in ten bytes.
  /// </summary>
  private int _apply_time;
  [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"apply_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int apply_time
  {
    get { return _apply_time; }
    set { _apply_time = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
