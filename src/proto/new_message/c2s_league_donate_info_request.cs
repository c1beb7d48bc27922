/*
 * Bundles four required values for a donation-info query: the role id, city id, target role id and
 * resource type, each a varint written under tags 1 to 4 in declaration order.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_donate_info_request")]
  public partial class c2s_league_donate_info_request : global::ProtoBuf.IExtensible
  {
    public c2s_league_donate_info_request() {}
    
    private ulong _role_id;
    /// <summary>
    /// A ulong id uses up to ten varint bytes; a value below 128 fits in one byte after the tag
    /// 0x08.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private ulong _city_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    private ulong _target_role_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong target_role_id
    {
      get { return _target_role_id; }
      set { _target_role_id = value; }
    }
    private uint _resource_type;
    /// <summary>
    /// resource_type is a uint, so its varint is never sign-extended, unlike the int fields
    /// elsewhere in this namespace.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"resource_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint resource_type
    {
      get { return _resource_type; }
      set { _resource_type = value; }
    }
    /// <summary>
    /// Supplies no extension object, so this instance has nowhere to hold extension data.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
