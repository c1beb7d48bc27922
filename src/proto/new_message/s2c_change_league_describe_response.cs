/*
 * Returns an error code with the league description string, both required, under tags 1 and 2.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_change_league_describe_response")]
  public partial class s2c_change_league_describe_response : global::ProtoBuf.IExtensible
  {
    public s2c_change_league_describe_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private string _league_des;
    /// <summary>
    /// league_des has tag 2 here as in c2s_change_league_describe_request, but tag 1 differs:
    /// error_code here versus league_id there.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_des", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_des
    {
      get { return _league_des; }
      set { _league_des = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
