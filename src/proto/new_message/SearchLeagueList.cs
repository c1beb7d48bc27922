/*
 * Wraps league search results as a protobuf-net message whose only content is a repeated list of
 * SearchLeagueInfo under field 1.
 */
using global::System;
using global::System.ComponentModel;
using global::System.Collections.Generic;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"SearchLeagueList")]
public class SearchLeagueList : global::ProtoBuf.IExtensible
{
  public SearchLeagueList() {}
  
  /// <summary>
  /// An empty list encodes to zero bytes. Each entry adds key byte 0x0A, a length and the nested
  /// message.
  /// </summary>
  private readonly global::System.Collections.Generic.List<SearchLeagueInfo> _league_info = new global::System.Collections.Generic.List<SearchLeagueInfo>();
  [global::ProtoBuf.ProtoMember(1, Name=@"league_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<SearchLeagueInfo> league_info
  {
    get { return _league_info; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
