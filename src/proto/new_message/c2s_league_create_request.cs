/*
 * Carries the data for creating a league as a protobuf-net message. Name, tag, icon id, language
 * and leader user id are required, while a flag value and a reserve string are optional and are
 * sent only when they differ from their defaults.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_create_request")]
public class c2s_league_create_request : global::ProtoBuf.IExtensible
{
  public c2s_league_create_request() {}
  
  private string _creat_league_name;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"creat_league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string creat_league_name
  {
    get { return _creat_league_name; }
    set { _creat_league_name = value; }
  }
  private string _creat_league_tag;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"creat_league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string creat_league_tag
  {
    get { return _creat_league_tag; }
    set { _creat_league_tag = value; }
  }
  private int _creat_league_iconid;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"creat_league_iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int creat_league_iconid
  {
    get { return _creat_league_iconid; }
    set { _creat_league_iconid = value; }
  }
  private int _creat_league_language;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"creat_league_language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int creat_league_language
  {
    get { return _creat_league_language; }
    set { _creat_league_language = value; }
  }
  /// <summary>
  /// Unsigned 64-bit varint under key byte 0x28, which is field 5 with wire type 0.
  /// </summary>
  private ulong _creat_leader_userid;
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"creat_leader_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong creat_leader_userid
  {
    get { return _creat_leader_userid; }
    set { _creat_leader_userid = value; }
  }
  /// <summary>
  /// Unlike the other optional members, this backing field has no explicit initializer. It still
  /// starts at 0, which matches its DefaultValue, so a flag left untouched is not written.
  /// </summary>
  private int _creat_league_flag;
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"creat_league_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int creat_league_flag
  {
    get { return _creat_league_flag; }
    set { _creat_league_flag = value; }
  }
  /// <summary>
  /// Starts as "" to match its DefaultValue, so a request that never sets reserve sends nothing for
  /// field 7, and a receiver that gets no field 7 sees "".
  /// </summary>
  private string _reserve = "";
  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [DefaultValue("")]
  public string reserve
  {
    get { return _reserve; }
    set { _reserve = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
