/*
 * Answers a league detail lookup with an int error_id and a nested league_base_info.
 * s2c_league_create_response carries the same pair of types under different member names.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_info_response")]
public class s2c_league_info_response : global::ProtoBuf.IExtensible
{
  public s2c_league_info_response() {}
  
  private int _error_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_id
  {
    get { return _error_id; }
    set { _error_id = value; }
  }
  /// <summary>
  /// Starts null, so a reader that receives no field 2 gets null here and must check it before use.
  /// </summary>
  private league_base_info _league_base = null;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public league_base_info league_base
  {
    get { return _league_base; }
    set { _league_base = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
