/*
 * A one-field protobuf-net message naming a league by its unsigned 32-bit id under field 1, so an
 * id of 5 encodes as the two bytes 0x08 0x05.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_info_request")]
public class c2s_league_info_request : global::ProtoBuf.IExtensible
{
  public c2s_league_info_request() {}
  
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
