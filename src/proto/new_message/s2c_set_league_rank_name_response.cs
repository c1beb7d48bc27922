/*
 * Returns an error code, the league id and a league_rank_info record, the same nested type the
 * request sends at tag 2.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_league_rank_name_response")]
  public partial class s2c_set_league_rank_name_response : global::ProtoBuf.IExtensible
  {
    public s2c_set_league_rank_name_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private uint _league_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    private league_rank_info _rank_info;
    /// <summary>
    /// Here rank_info is at tag 3 instead of tag 2 as in c2s_set_league_rank_name_request, because
    /// error_code takes tag 1 and league_id tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rank_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public league_rank_info rank_info
    {
      get { return _rank_info; }
      set { _rank_info = value; }
    }
    /// <summary>
    /// No extension object is supplied, so this instance keeps no extension data.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
