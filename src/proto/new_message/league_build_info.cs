/*
 * Pairs a building type with its level as two required unsigned varints. league_castle_info nests
 * a repeated list of these pairs.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"league_build_info")]
public class league_build_info : global::ProtoBuf.IExtensible
{
  public league_build_info() {}
  
  private uint _type;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint type
  {
    get { return _type; }
    set { _type = value; }
  }
  /// <summary>
  /// Type 1 at level 1 encodes as 0x08 0x01 0x10 0x01, so each entry takes four bytes while both
  /// values stay below 128.
  /// </summary>
  private uint _level;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint level
  {
    get { return _level; }
    set { _level = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
