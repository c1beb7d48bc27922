/*
 * Holds a grid coordinate pair, both required signed ints, for a castle-creation request; no
 * league id travels in this message.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_create_castle_request")]
  public partial class c2s_league_create_castle_request : global::ProtoBuf.IExtensible
  {
    public c2s_league_create_castle_request() {}
    
    private int _grid_x;
    /// <summary>
    /// Signed ints under TwosComplement are not zigzag-encoded, so a negative grid_x such as -3
    /// costs ten bytes while 3 costs one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int grid_x
    {
      get { return _grid_x; }
      set { _grid_x = value; }
    }
    private int _grid_y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int grid_y
    {
      get { return _grid_y; }
      set { _grid_y = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
