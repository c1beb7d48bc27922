/*
 * Replies to a rename with an error code followed by the same user id, castle id, operation kind,
 * name and optional reserve fields as c2s_change_name_request, each one tag later. The enum is
 * written as its integer value, and reserve stays out of the payload when it equals its default.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_change_name_response")]
  public partial class s2c_change_name_response : global::ProtoBuf.IExtensible
  {
    public s2c_change_name_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    /// <summary>
    /// The type is written unqualified here but resolves to proto.new_message.Change_Name_Type
    /// because the class sits in that namespace.
    /// </summary>
    private Change_Name_Type _op_type;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Change_Name_Type op_type
    {
      get { return _op_type; }
      set { _op_type = value; }
    }
    private string _op_name;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"op_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string op_name
    {
      get { return _op_name; }
      set { _op_name = value; }
    }
    private string _reserve = "";
    /// <summary>
    /// Tag 6 here matches tag 5 in the request, so copying fields between the two messages by tag
    /// number instead of by property would misalign them.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
