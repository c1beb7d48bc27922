/*
 * Defines the protobuf-net request and response for a search by name that starts at an index. The
 * request carries a signed search_type, the search_name text and a start_index. The response
 * repeats search_type and carries two repeated result lists plus an is_last flag.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_search_player_or_league_requestEx")]
public class c2s_search_player_or_league_requestEx : global::ProtoBuf.IExtensible
{
  public c2s_search_player_or_league_requestEx() {}
  
  private int _search_type;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"search_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int search_type
  {
    get { return _search_type; }
    set { _search_type = value; }
  }
  private string _search_name;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"search_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string search_name
  {
    get { return _search_name; }
    set { _search_name = value; }
  }
  private int _start_index;
  /// <summary>
  /// start_index is signed, so a negative start still serializes, as a ten-byte varint.
  /// </summary>
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"start_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int start_index
  {
    get { return _start_index; }
    set { _start_index = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_search_player_or_league_responseEx")]
public class s2c_search_player_or_league_responseEx : global::ProtoBuf.IExtensible
{
  public s2c_search_player_or_league_responseEx() {}
  
  private int _search_type;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"search_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int search_type
  {
    get { return _search_type; }
    set { _search_type = value; }
  }
  private readonly global::System.Collections.Generic.List<SearchPlayerInfo> _player_list = new global::System.Collections.Generic.List<SearchPlayerInfo>();
  /// <summary>
  /// player_list at tag 2 and league_list at tag 3 are separate repeated fields; either may be
  /// empty, which writes nothing for it.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, Name=@"player_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<SearchPlayerInfo> player_list
  {
    get { return _player_list; }
  }
  
  private readonly global::System.Collections.Generic.List<SearchLeagueInfo> _league_list = new global::System.Collections.Generic.List<SearchLeagueInfo>();
  [global::ProtoBuf.ProtoMember(3, Name=@"league_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<SearchLeagueInfo> league_list
  {
    get { return _league_list; }
  }
  
  private bool _is_last;
  /// <summary>
  /// A bool with TwosComplement is a varint of 0 or 1, and IsRequired sends is_last even when it is
  /// false, as the bytes 0x20 0x00.
  /// </summary>
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"is_last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public bool is_last
  {
    get { return _is_last; }
    set { _is_last = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
