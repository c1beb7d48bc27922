/*
 * Groups one player's aid into a single protobuf-net message: a name, a rank, an arrival time and
 * a repeated list of AidArmyInfo id and count pairs.
 */
using global::System;
using global::System.ComponentModel;
using global::System.Collections.Generic;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerAidArmy")]
public class PlayerAidArmy : global::ProtoBuf.IExtensible
{
  public PlayerAidArmy() {}
  
  /// <summary>
  /// A string with DataFormat.Default is written as key byte 0x0A, a length and the UTF-8 bytes.
  /// </summary>
  private string _player_name;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string player_name
  {
    get { return _player_name; }
    set { _player_name = value; }
  }
  private int _player_rank;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int player_rank
  {
    get { return _player_rank; }
    set { _player_rank = value; }
  }
  private int _arrived_time;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"arrived_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int arrived_time
  {
    get { return _arrived_time; }
    set { _arrived_time = value; }
  }
  /// <summary>
  /// Each AidArmyInfo is written as a separate tag-4 entry that holds its own nested message. The
  /// list starts empty and has no setter, so callers add to it rather than assign a new one.
  /// </summary>
  private readonly global::System.Collections.Generic.List<AidArmyInfo> _aid_list = new global::System.Collections.Generic.List<AidArmyInfo>();
  [global::ProtoBuf.ProtoMember(4, Name=@"aid_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<AidArmyInfo> aid_list
  {
    get { return _aid_list; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
