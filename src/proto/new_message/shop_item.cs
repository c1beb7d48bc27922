/*
 * Pairs a shop item id with a count as the two required fields of a protobuf-net message.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"shop_item")]
public class shop_item : global::ProtoBuf.IExtensible
{
  public shop_item() {}
  
  private uint _item_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint item_id
  {
    get { return _item_id; }
    set { _item_id = value; }
  }
  /// <summary>
  /// item_id is unsigned but item_count is signed, so a count of -1 is representable and encodes as
  /// ten value bytes after key 0x10.
  /// </summary>
  private int _item_count;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int item_count
  {
    get { return _item_count; }
    set { _item_count = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
