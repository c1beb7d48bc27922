/*
 * Carries a league id and a list of attr_info records at tag 2, whereas c2s_league_attr_request
 * carries plain ints at the same tag.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_attr_response_ntf")]
  public partial class s2c_league_attr_response_ntf : global::ProtoBuf.IExtensible
  {
    public s2c_league_attr_response_ntf() {}
    
    private uint _league_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    /// <summary>
    /// Each attr_info is written as a separate length-prefixed record under tag 2; with zero items
    /// the field is absent and the reader sees an empty list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<attr_info> _attr = new global::System.Collections.Generic.List<attr_info>();
    [global::ProtoBuf.ProtoMember(2, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<attr_info> attr
    {
      get { return _attr; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
