/*
 * Carries a league id and a replacement description text as two required fields of a protobuf-net
 * contract, with no behaviour beyond the property accessors.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_change_league_describe_request")]
  public partial class c2s_change_league_describe_request : global::ProtoBuf.IExtensible
  {
    public c2s_change_league_describe_request() {}
    
    private uint _league_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    private string _league_des;
    /// <summary>
    /// DataFormat.Default on a string means a length-prefixed UTF-8 field; a 10-byte description is
    /// written as tag byte 0x12, the length 10, then the bytes.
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
