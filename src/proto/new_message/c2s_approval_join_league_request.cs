/*
 * Declares the wire contract of a league-join approval message with three required scalar fields;
 * protobuf-net reads the ProtoMember attributes to serialize and deserialize it, and the class
 * holds no logic beyond the property accessors.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_approval_join_league_request")]
  public partial class c2s_approval_join_league_request : global::ProtoBuf.IExtensible
  {
    public c2s_approval_join_league_request() {}
    
    private uint _league_id;
    /// <summary>
    /// The field number 1 is the wire tag and IsRequired makes protobuf-net write the value even
    /// when it is zero, so the payload always carries an explicit league_id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    private ulong _reply_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reply_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong reply_id
    {
      get { return _reply_id; }
      set { _reply_id = value; }
    }
    private int _reply_type;
    /// <summary>
    /// An int under TwosComplement is a plain varint, so a negative reply_type such as -1 takes ten
    /// bytes on the wire while 1 takes one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reply_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reply_type
    {
      get { return _reply_type; }
      set { _reply_type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
