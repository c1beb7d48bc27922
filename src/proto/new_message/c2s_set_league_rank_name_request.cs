/*
 * Sends a league id together with a nested league_rank_info object, both required, at tags 1 and
 * 2.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_league_rank_name_request")]
  public partial class c2s_set_league_rank_name_request : global::ProtoBuf.IExtensible
  {
    public c2s_set_league_rank_name_request() {}
    
    private uint _league_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    private league_rank_info _rank_info;
    /// <summary>
    /// DataFormat.Default on a class-typed member writes it as a length-prefixed embedded message
    /// under tag 2, whose inner bytes come from league_rank_info's own ProtoMember attributes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rank_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public league_rank_info rank_info
    {
      get { return _rank_info; }
      set { _rank_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
