/*
 * Describes a rename message made of a user id, a castle id, an enum operation kind, the new name
 * and an optional reserve string. Field numbers 1 to 5 fix the wire layout, and the enum travels
 * as its integer value.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_change_name_request")]
  public partial class c2s_change_name_request : global::ProtoBuf.IExtensible
  {
    public c2s_change_name_request() {}
    
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private proto.new_message.Change_Name_Type _op_type;
    /// <summary>
    /// The Change_Name_Type value is written as a varint of its numeric value, so renumbering that
    /// enum's members changes what the receiving side decodes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public proto.new_message.Change_Name_Type op_type
    {
      get { return _op_type; }
      set { _op_type = value; }
    }
    private string _op_name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"op_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string op_name
    {
      get { return _op_name; }
      set { _op_name = value; }
    }
    private string _reserve = "";
    /// <summary>
    /// Optional with DefaultValue "", so protobuf-net skips writing reserve when it equals the
    /// default, and a reader that finds no field 5 keeps the initializer value rather than null.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
