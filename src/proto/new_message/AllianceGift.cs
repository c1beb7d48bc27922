/*
 * Describes one alliance gift as a protobuf-net message made of four required scalars and a
 * repeated list of Reward_Item_Data entries.
 */
using global::System;
using global::System.ComponentModel;
using global::System.Collections.Generic;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceGift")]
public class AllianceGift : global::ProtoBuf.IExtensible
{
  public AllianceGift() {}
  
  /// <summary>
  /// Signed 64-bit varint. A negative id is sign-extended before encoding, so it always takes ten
  /// bytes, while 0 to 127 take one.
  /// </summary>
  private long _this_id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public long this_id
  {
    get { return _this_id; }
    set { _this_id = value; }
  }
  private uint _gift_id;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gift_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint gift_id
  {
    get { return _gift_id; }
    set { _gift_id = value; }
  }
  private int _receive_time;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"receive_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int receive_time
  {
    get { return _receive_time; }
    set { _receive_time = value; }
  }
  private int _gift_state;
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gift_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int gift_state
  {
    get { return _gift_state; }
    set { _gift_state = value; }
  }
  /// <summary>
  /// The list has no setter, so protobuf-net fills it by adding to the existing list, and merging
  /// into an instance that already holds items appends to them. Each element is written as its own
  /// length-prefixed entry under tag 5, and an empty list writes nothing.
  /// </summary>
  private readonly global::System.Collections.Generic.List<Reward_Item_Data> _item_list = new global::System.Collections.Generic.List<Reward_Item_Data>();
  [global::ProtoBuf.ProtoMember(5, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public global::System.Collections.Generic.List<Reward_Item_Data> item_list
  {
    get { return _item_list; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
