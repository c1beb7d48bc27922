/*
 * Reports the outcome of a join approval with a signed error code, the reply id it concerns and an
 * int result, all required.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_approval_join_league_response")]
  public partial class s2c_approval_join_league_response : global::ProtoBuf.IExtensible
  {
    public s2c_approval_join_league_response() {}
    
    private int _error_code;
    /// <summary>
    /// A negative code such as -1 encodes as ten bytes, while 0 still costs one byte plus the tag
    /// because the field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private ulong _reply_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reply_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong reply_id
    {
      get { return _reply_id; }
      set { _reply_id = value; }
    }
    private int _results;
    /// <summary>
    /// results is a bare int with no enum here, so its meaning lives in the code that fills it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"results", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int results
    {
      get { return _results; }
      set { _results = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
