/*
 * Returns an error code, the league id and a repeated list of league_member_info records under
 * tags 1 to 3.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_member_info_response")]
  public partial class s2c_league_member_info_response : global::ProtoBuf.IExtensible
  {
    public s2c_league_member_info_response() {}
    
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
    /// <summary>
    /// The list has no setter, so fill it with Add before sending. Members are written in list
    /// order as separate tag-3 records and read back in that order, so a list of three members
    /// yields three records and three entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<league_member_info> _member_list = new global::System.Collections.Generic.List<league_member_info>();
    [global::ProtoBuf.ProtoMember(3, Name=@"member_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<league_member_info> member_list
    {
      get { return _member_list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
