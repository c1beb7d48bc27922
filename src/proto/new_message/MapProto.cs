/*
 * Declares three protobuf-net message classes that do nothing but hold values: one carries a
 * string type and an int error_code, and a pair carries an eventAttrID, the second one adding an
 * error_code. Each property is backed by a private field and bound to a fixed wire field number.
 * The numbers, not the C# names, identify the values on the wire, so they must stay in step with
 * whatever schema the peer uses.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_config_response")]
  public partial class s2c_set_config_response : global::ProtoBuf.IExtensible
  {
    public s2c_set_config_response() {}
    private string _type;
    /// <summary>
    /// This is a required string with no initializer, so it is null until set. It is encoded
    /// length-delimited as UTF-8 under tag byte (1&lt;&lt;3)|2 = 0x0A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _error_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_finish_event_request")]
  public partial class c2s_finish_event_request : global::ProtoBuf.IExtensible
  {
    public c2s_finish_event_request() {}
    private int _eventAttrID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventAttrID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventAttrID
    {
      get { return _eventAttrID; }
      set { _eventAttrID = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_finish_event_response")]
  public partial class s2c_finish_event_response : global::ProtoBuf.IExtensible
  {
    public s2c_finish_event_response() {}
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private int _eventAttrID;
    /// <summary>
    /// eventAttrID is field 2 here but field 1 in c2s_finish_event_request, so any code that maps
    /// raw fields between the two messages must go by number, not by position.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"eventAttrID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventAttrID
    {
      get { return _eventAttrID; }
      set { _eventAttrID = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

}
