/*
 * Requests attribute data for a league with a required league id at tag 1 and a repeated integer
 * list at tag 2.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_attr_request")]
  public partial class c2s_league_attr_request : global::ProtoBuf.IExtensible
  {
    public c2s_league_attr_request() {}
    
    private uint _league_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    /// <summary>
    /// The list is created once and exposed without a setter, so callers fill it with Add. Each
    /// element is written as its own tag-2 varint because the member is not packed, and an empty
    /// list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _attr = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> attr
    {
      get { return _attr; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
