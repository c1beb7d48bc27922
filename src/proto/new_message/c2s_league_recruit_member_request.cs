/*
 * Carries a league id and an integer operation code for a recruitment action, both required
 * varints at tags 1 and 2.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_recruit_member_request")]
  public partial class c2s_league_recruit_member_request : global::ProtoBuf.IExtensible
  {
    public c2s_league_recruit_member_request() {}
    
    private uint _league_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    private int _opt_type;
    /// <summary>
    /// opt_type is a raw int with no enum type here, so the values it may take are set by the code
    /// that fills and reads it, not by this contract.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"opt_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int opt_type
    {
      get { return _opt_type; }
      set { _opt_type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
