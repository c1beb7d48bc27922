/*
 * Wraps player search results as a protobuf-net message that holds only a repeated list of
 * SearchPlayerInfo under field 1.
 */
using global::System;
using global::System.ComponentModel;
using global::System.Collections.Generic;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"SearchPlayerList")]
public class SearchPlayerList : global::ProtoBuf.IExtensible
{
  public SearchPlayerList() {}
  
  /// <summary>
  /// The list has no setter and starts empty. Each entry is written as key byte 0x0A plus a
  /// length-prefixed nested message, and no entries means no bytes.
  /// </summary>
  private readonly global::System.Collections.Generic.List<SearchPlayerInfo> _player_info = new global::System.Collections.Generic.List<SearchPlayerInfo>();
  [global::ProtoBuf.ProtoMember(1, Name=@"player_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<SearchPlayerInfo> player_info
  {
    get { return _player_info; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
