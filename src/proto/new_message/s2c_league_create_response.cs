/*
 * Returns the outcome of creating a league as a required int error code plus a nested
 * league_base_info, both written by protobuf-net.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_create_response")]
public class s2c_league_create_response : global::ProtoBuf.IExtensible
{
  public s2c_league_create_response() {}
  
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  /// <summary>
  /// Starts null. When set, it is written as key byte 0x12, a length, and the nested
  /// league_base_info bytes.
  /// </summary>
  private league_base_info _league_info = null;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public league_base_info league_info
  {
    get { return _league_info; }
    set { _league_info = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
