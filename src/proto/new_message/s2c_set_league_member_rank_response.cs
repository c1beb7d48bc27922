/*
 * Reports a member rank change result with the error code, league id, user id and rank level, all
 * required varints at tags 1 to 4.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_league_member_rank_response")]
  public partial class s2c_set_league_member_rank_response : global::ProtoBuf.IExtensible
  {
    public s2c_set_league_member_rank_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private uint _league_id;
    /// <summary>
    /// league_id is a uint and user_id a ulong, matching the widths in
    /// c2s_set_league_member_rank_request, so values copied between the two messages fit without
    /// narrowing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    private int _rank_level;
    /// <summary>
    /// rank_level is signed; a value of 3 costs one byte after tag 0x20, while -1 costs ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rank_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank_level
    {
      get { return _rank_level; }
      set { _rank_level = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
