/*
 * Carries the client's request for a range of emails as three protobuf-net int fields,
 * start_index, count and type, numbered 1 to 3; all three stay 0 until a caller sets them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"c2s_emaillist_request")]
  public class c2s_emaillist_request : pb::IExtensible {
    public c2s_emaillist_request() {}
    
    private int _start_index;
    /// <summary>
    /// IsRequired makes protobuf-net write the value even when it is 0, so a start_index of 0 still
    /// sends the bytes 0x08 0x00.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"start_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int start_index
    {
      get { return _start_index; }
      set { _start_index = value; }
    }
    private int _count;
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
    private pb::IExtension extensionObject;
    /// <summary>
    /// Stores fields that the contract does not declare; the store is created only when
    /// createIfMissing is true.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
