/*
 * Requests castle data for one league, identified solely by a required league_id at tag 1.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_get_castle_request")]
  public partial class c2s_league_get_castle_request : global::ProtoBuf.IExtensible
  {
    public c2s_league_get_castle_request() {}
    
    private uint _league_id;
    /// <summary>
    /// Because IsRequired is set, a league_id of 0 is still written, as the two bytes 0x08 0x00.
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
