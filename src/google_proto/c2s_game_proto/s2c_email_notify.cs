/*
 * Carries a server notice with three required ints, email_list_count, new_email_count and
 * email_type, numbered 1 to 3; protobuf-net writes each one even when it is 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"s2c_email_notify")]
  public class s2c_email_notify : pb::IExtensible {
    public s2c_email_notify() {}
    
    private int _email_list_count;
    [pb::ProtoMember(1, IsRequired = true, Name=@"email_list_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int email_list_count
    {
      get { return _email_list_count; }
      set { _email_list_count = value; }
    }
    private int _new_email_count;
    /// <summary>
    /// The two counts arrive as separate fields, and nothing in this class ties new_email_count to
    /// email_list_count, so a receiver cannot assume one is at most the other.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"new_email_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_email_count
    {
      get { return _new_email_count; }
      set { _new_email_count = value; }
    }
    private int _email_type;
    [pb::ProtoMember(3, IsRequired = true, Name=@"email_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int email_type
    {
      get { return _email_type; }
      set { _email_type = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// Creates the unknown-field store on demand, only when createIfMissing is true.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
