/*
 * Summarizes one player for a search result. It pairs required identity and standing values with
 * an optional league name and tag, and SearchPlayerList collects these summaries.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"SearchPlayerInfo")]
public class SearchPlayerInfo : global::ProtoBuf.IExtensible
{
  public SearchPlayerInfo() {}
  
  /// <summary>
  /// Written as an unsigned varint under key byte 0x08. Ids of 2^63 or more still fit, taking ten
  /// bytes.
  /// </summary>
  private ulong _player_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong player_id
  {
    get { return _player_id; }
    set { _player_id = value; }
  }
  private string _player_name;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string player_name
  {
    get { return _player_name; }
    set { _player_name = value; }
  }
  private int _player_icon;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"player_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int player_icon
  {
    get { return _player_icon; }
    set { _player_icon = value; }
  }
  private int _player_power;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"player_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int player_power
  {
    get { return _player_power; }
    set { _player_power = value; }
  }
  /// <summary>
  /// The five numbered members 1 to 5 are required, so each is written even when its value is 0 or
  /// empty.
  /// </summary>
  private int _player_level;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"player_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int player_level
  {
    get { return _player_level; }
    set { _player_level = value; }
  }
  /// <summary>
  /// league_name and league_tag both start as "" to match their DefaultValue. An empty value is
  /// therefore not written, and a message lacking the field reads back as "" rather than null.
  /// </summary>
  private string _league_name = "";
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue("")]
  public string league_name
  {
    get { return _league_name; }
    set { _league_name = value; }
  }
  private string _league_tag = "";
  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue("")]
  public string league_tag
  {
    get { return _league_tag; }
    set { _league_tag = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
