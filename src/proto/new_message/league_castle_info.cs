/*
 * Describes a league castle: a required state and grid position, a repeated list of
 * league_build_info entries, and an optional kingdom. protobuf-net writes members in field-number
 * order, so kingdom, field 5, follows every building entry.
 */
using global::System;
using global::System.ComponentModel;
using global::System.Collections.Generic;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"league_castle_info")]
public class league_castle_info : global::ProtoBuf.IExtensible
{
  public league_castle_info() {}
  
  private int _state;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int state
  {
    get { return _state; }
    set { _state = value; }
  }
  private int _grid_x;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int grid_x
  {
    get { return _grid_x; }
    set { _grid_x = value; }
  }
  private int _grid_y;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int grid_y
  {
    get { return _grid_y; }
    set { _grid_y = value; }
  }
  /// <summary>
  /// Each building is written as key byte 0x22, a length and its nested message. Two buildings with
  /// small type and level values take 2 × (1 + 1 + 4) = 12 bytes.
  /// </summary>
  private readonly global::System.Collections.Generic.List<league_build_info> _build = new global::System.Collections.Generic.List<league_build_info>();
  [global::ProtoBuf.ProtoMember(4, Name=@"build", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<league_build_info> build
  {
    get { return _build; }
  }

  /// <summary>
  /// Optional with default 0, so kingdom 0 is omitted and an absent field leaves 0. The kingdom
  /// member in LocalInfo is required instead.
  /// </summary>
  private int _kingdom = default(int);
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int kingdom
  {
    get { return _kingdom; }
    set { _kingdom = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
