/*
 * Defines two pairs of protobuf-net messages, one for account binding and one for client uploads,
 * and all four share one shape: a required int selector at field 1 and an optional reserve string
 * at field 2. The classes are independent value holders; nothing links one to another beyond their
 * matching field layouts. Any change to a field number on one side must therefore be mirrored by
 * the peer, or values land in the wrong property.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_bind_account_request")]
  public partial class c2s_bind_account_request : global::ProtoBuf.IExtensible
  {
    public c2s_bind_account_request() {}
    private int _bind_type;
    /// <summary>
    /// bind_type uses TwosComplement varint encoding, so 3 goes out as tag 0x08 followed by 0x03. A
    /// negative value such as -1 takes ten bytes, because it is not zigzag encoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bind_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bind_type
    {
      get { return _bind_type; }
      set { _bind_type = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue("") agree, and that matters. protobuf-net omits a reserve
    /// equal to the default when writing, and a reader that finds the field absent keeps the
    /// initializer, so an unset reserve reads back as an empty string rather than null. If the two
    /// ever differed, an empty string written by one side would arrive as the initializer value on
    /// the other.
    /// </summary>
    private string _reserve = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      // Reports no extension store whatever createIfMissing asks. The same holds in all four
      // classes here.
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_bind_account_response")]
  public partial class s2c_bind_account_response : global::ProtoBuf.IExtensible
  {
    public s2c_bind_account_response() {}
    private int _bind_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bind_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bind_type
    {
      get { return _bind_type; }
      set { _bind_type = value; }
    }
    private string _reserve = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_client_upload_request")]
  public partial class c2s_client_upload_request : global::ProtoBuf.IExtensible
  {
    public c2s_client_upload_request() {}
    private int _upload_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"upload_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int upload_type
    {
      get { return _upload_type; }
      set { _upload_type = value; }
    }
    private string _reserve = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_client_upload_response")]
  public partial class s2c_client_upload_response : global::ProtoBuf.IExtensible
  {
    public s2c_client_upload_response() {}
    private int _upload_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"upload_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int upload_type
    {
      get { return _upload_type; }
      set { _upload_type = value; }
    }
    private string _reserve = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

}
