/*
 * Summarizes one league for a search result. Id, name, flag, leader name, tag and power are
 * required, while member count and language are optional. The flag is a nested league_flag_info
 * message, and SearchLeagueList carries a repeated list of these summaries.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"SearchLeagueInfo")]
public class SearchLeagueInfo : global::ProtoBuf.IExtensible
{
  public SearchLeagueInfo() {}
  
  private uint _league_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint league_id
  {
    get { return _league_id; }
    set { _league_id = value; }
  }
  private string _league_name;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string league_name
  {
    get { return _league_name; }
    set { _league_name = value; }
  }
  /// <summary>
  /// Starts null, unlike the value members. When set, it is written as a length-prefixed nested
  /// message under tag 3, with key byte 0x1A.
  /// </summary>
  private league_flag_info _league_flag = null;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public league_flag_info league_flag
  {
    get { return _league_flag; }
    set { _league_flag = value; }
  }
  private string _leader_name;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string leader_name
  {
    get { return _leader_name; }
    set { _leader_name = value; }
  }
  private string _league_tag;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string league_tag
  {
    get { return _league_tag; }
    set { _league_tag = value; }
  }
  /// <summary>
  /// Unsigned 64-bit varint with 7 bits per byte, so a power below 128 takes one byte and the full
  /// ulong range takes up to ten.
  /// </summary>
  private ulong _league_power;
  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"league_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong league_power
  {
    get { return _league_power; }
    set { _league_power = value; }
  }
  /// <summary>
  /// member_num and language are both optional with default 0. A zero is left out of the encoded
  /// bytes, and an absent field reads back as 0.
  /// </summary>
  private int _member_num = default(int);
  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int member_num
  {
    get { return _member_num; }
    set { _member_num = value; }
  }
  private int _language = default(int);
  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int language
  {
    get { return _language; }
    set { _language = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
