/*
 * Holds only a required error code for a league mail send reply.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_send_League_email_response")]
  public partial class s2c_send_League_email_response : global::ProtoBuf.IExtensible
  {
    public s2c_send_League_email_response() {}
    
    private uint _error_code;
    /// <summary>
    /// Here error_code is a uint rather than the int used by the other replies, so it is decoded as
    /// unsigned and a negative code cannot appear.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
