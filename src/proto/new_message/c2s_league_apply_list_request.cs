/*
 * Asks for the apply list of one league, identified by a single required varint id and nothing
 * else.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_apply_list_request")]
  public partial class c2s_league_apply_list_request : global::ProtoBuf.IExtensible
  {
    public c2s_league_apply_list_request() {}
    
    private uint _league_id;
    /// <summary>
    /// Tag byte 0x08 precedes the id; a league_id of 300 follows as the two varint bytes 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
