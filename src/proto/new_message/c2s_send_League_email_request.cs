/*
 * Models a league mail send with sender id, league id, a subject field named titel and a body, all
 * required and written in tag order 1 to 4.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_send_League_email_request")]
  public partial class c2s_send_League_email_request : global::ProtoBuf.IExtensible
  {
    public c2s_send_League_email_request() {}
    
    private ulong _sender_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sender_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong sender_id
    {
      get { return _sender_id; }
      set { _sender_id = value; }
    }
    private uint _league_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    private string _titel;
    /// <summary>
    /// The wire name is spelled titel in both the Name argument and the property, so a schema
    /// matched by name must use that spelling; tag 3 is what actually goes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"titel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string titel
    {
      get { return _titel; }
      set { _titel = value; }
    }
    private string _content;
    /// <summary>
    /// Strings are length-prefixed; a 200-byte UTF-8 body writes tag 0x22, the length as the two
    /// varint bytes 0xC8 0x01, then the text.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
