/*
 * Carries the server's page of emails: start_index, count and type reuse the numbers, names and
 * formats of c2s_emaillist_request, and field 4 adds a repeated list of email_msg_content items.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"s2c_emaillist_response")]
  public class s2c_emaillist_response : pb::IExtensible {
    public s2c_emaillist_response() {}
    
    private int _start_index;
    [pb::ProtoMember(1, IsRequired = true, Name=@"start_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int start_index
    {
      get { return _start_index; }
      set { _start_index = value; }
    }
    private int _count;
    /// <summary>
    /// count is a separate int from email_list, so its value is neither derived from nor checked
    /// against the number of items in the list.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private int _type;
    [pb::ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    
    /// <summary>
    /// Readonly and without a setter, so callers fill the existing list; an empty list puts no
    /// bytes on the wire, and the receiver then sees an empty list rather than null.
    /// </summary>
    private readonly scg::List<google_proto.message_common.email_msg_content> _email_list = new scg::List<google_proto.message_common.email_msg_content>();
    [pb::ProtoMember(4, Name=@"email_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<google_proto.message_common.email_msg_content> email_list {
      get { return _email_list; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
