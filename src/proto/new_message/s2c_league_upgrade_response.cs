/*
 * Returns an error code plus two optional level ints, unlike most replies here, whose fields are
 * all required.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_upgrade_response")]
  public partial class s2c_league_upgrade_response : global::ProtoBuf.IExtensible
  {
    public s2c_league_upgrade_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private int _cur_level = default(int);
    /// <summary>
    /// Optional with default 0, so a cur_level of 0 is not written and a missing field reads back
    /// as 0; absent and zero can't be told apart. A level of 5 writes tag 0x10, then 0x05.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cur_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_level
    {
      get { return _cur_level; }
      set { _cur_level = value; }
    }
    private int _max_level = default(int);
    /// <summary>
    /// max_level follows the same rule at tag 3 (tag byte 0x18): a value of 0 never reaches the
    /// wire.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"max_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max_level
    {
      get { return _max_level; }
      set { _max_level = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
