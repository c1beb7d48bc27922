/*
 * Reports the result of removing a league as a required error code and the affected league id.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_destroy_response")]
public class s2c_league_destroy_response : global::ProtoBuf.IExtensible
{
  public s2c_league_destroy_response() {}
  
  /// <summary>
  /// A negative error code is sign-extended and takes ten bytes plus the key, while codes 0 to 127
  /// take one byte.
  /// </summary>
  private int _error_code;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int error_code
  {
    get { return _error_code; }
    set { _error_code = value; }
  }
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
