/*
 * Requests a rank change for one league member, carrying the league id, an int operation code, the
 * member's user id and the target rank level. All four fields are required varints at tags 1 to 4.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_league_member_rank_request")]
  public partial class c2s_set_league_member_rank_request : global::ProtoBuf.IExtensible
  {
    public c2s_set_league_member_rank_request() {}
    
    private uint _league_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    private int _opt_type;
    /// <summary>
    /// opt_type is a bare int, so the set of valid operations is fixed by the code on each end
    /// rather than by this contract.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"opt_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int opt_type
    {
      get { return _opt_type; }
      set { _opt_type = value; }
    }
    private ulong _user_id;
    /// <summary>
    /// user_id is a ulong while league_id is a uint, so the two ids have different widths and
    /// cannot be copied between these fields without a range check.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    private int _rank_level;
    /// <summary>
    /// rank_level is signed, so negative levels can be sent but cost ten bytes each.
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
