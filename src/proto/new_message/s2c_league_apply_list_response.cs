/*
 * Returns an error code and a repeated list of league_apply_info entries, each written as an
 * embedded message.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_apply_list_response")]
  public partial class s2c_league_apply_list_response : global::ProtoBuf.IExtensible
  {
    public s2c_league_apply_list_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    /// <summary>
    /// The list reference is read-only and protobuf-net adds decoded entries into it, so merging
    /// into an instance that already holds entries adds to them. Each entry gets its own tag-2
    /// length-prefixed record, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<league_apply_info> _apply_list = new global::System.Collections.Generic.List<league_apply_info>();
    [global::ProtoBuf.ProtoMember(2, Name=@"apply_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<league_apply_info> apply_list
    {
      get { return _apply_list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
