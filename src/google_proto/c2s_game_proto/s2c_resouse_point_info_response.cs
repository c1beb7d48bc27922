/*
 * Carries the server's details for a resource point. error_code, left_recouse_count,
 * collect_left_time and marching_speed are required ints numbered 1 to 4, and who_collect and
 * league_flag are required strings at 5 and 6. Here error_code is field 1, whereas
 * s2c_unlock_tile_response puts it at field 4.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"s2c_resouse_point_info_response")]
  public class s2c_resouse_point_info_response : pb::IExtensible {
    public s2c_resouse_point_info_response() {}
    
    private int _error_code;
    [pb::ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private int _left_recouse_count;
    [pb::ProtoMember(2, IsRequired = true, Name=@"left_recouse_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_recouse_count
    {
      get { return _left_recouse_count; }
      set { _left_recouse_count = value; }
    }
    private int _collect_left_time;
    [pb::ProtoMember(3, IsRequired = true, Name=@"collect_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int collect_left_time
    {
      get { return _collect_left_time; }
      set { _collect_left_time = value; }
    }
    private int _marching_speed;
    [pb::ProtoMember(4, IsRequired = true, Name=@"marching_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_speed
    {
      get { return _marching_speed; }
      set { _marching_speed = value; }
    }
    private string _who_collect;
    /// <summary>
    /// Strings go out as a length prefix plus UTF-8 bytes, so a 3-letter ASCII who_collect costs 5
    /// bytes: tag 0x2A, length 0x03 and the three letters.
    /// </summary>
    [pb::ProtoMember(5, IsRequired = true, Name=@"who_collect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string who_collect
    {
      get { return _who_collect; }
      set { _who_collect = value; }
    }
    private string _league_flag;
    /// <summary>
    /// league_flag is field 6 with tag 0x32; a non-ASCII character takes more than one UTF-8 byte,
    /// so the length prefix counts bytes, not characters.
    /// </summary>
    [pb::ProtoMember(6, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
