/*
 * Returns an error code and one required league_castle_info record at tags 1 and 2.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_create_castle_response")]
  public partial class s2c_league_create_castle_response : global::ProtoBuf.IExtensible
  {
    public s2c_league_create_castle_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private league_castle_info _info;
    /// <summary>
    /// The castle info is an embedded message at tag 2 encoded by league_castle_info's own
    /// contract, and IsRequired means it is written whenever it is set, whatever error_code holds.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public league_castle_info info
    {
      get { return _info; }
      set { _info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
