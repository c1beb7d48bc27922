/*
 * Names a league by its 32-bit id and a user by a 64-bit id, as the two required fields of a
 * protobuf-net message.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_destroy_request")]
public class c2s_league_destroy_request : global::ProtoBuf.IExtensible
{
  public c2s_league_destroy_request() {}
  
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  /// <summary>
  /// Field 2 is written as key byte 0x10 followed by the id as an unsigned varint of up to ten
  /// bytes.
  /// </summary>
  private ulong _user_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong user_id
  {
    get { return _user_id; }
    set { _user_id = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
