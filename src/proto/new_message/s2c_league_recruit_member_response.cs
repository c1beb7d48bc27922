/*
 * Returns an error code and the int operation code, which sits at tag 2 like opt_type in
 * c2s_league_recruit_member_request.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_recruit_member_response")]
  public partial class s2c_league_recruit_member_response : global::ProtoBuf.IExtensible
  {
    public s2c_league_recruit_member_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private int _opt_type;
    /// <summary>
    /// opt_type is at tag 2 in both messages, behind error_code here and behind league_id there.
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
