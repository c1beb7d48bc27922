/*
 * Carries a server notice about one battle: ids and names for the attacking and defending users,
 * several x/y position pairs, notify and battle kinds as enums, a winner id and a time stamp. Nine
 * repeated members follow, eight armyprop lists split by side and by before, after, dead and
 * wounded, plus one resourceprop list. The scalars are required protobuf-net members, written even
 * at their defaults. Callers fill the lists through their getters, and deserialising into an
 * existing object adds to those lists rather than replacing them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace google_proto.c2s_game_proto {
  
  [global::System.Serializable, pb::ProtoContract(Name=@"s2c_battle_result_notify")]
  public class s2c_battle_result_notify : pb::IExtensible {
    public s2c_battle_result_notify() {}
    
    private int _attack_user_id;
    /// <summary>
    /// User ids are ints sent as varints; winner_id (field 8) is an int of the same kind, and
    /// nothing here checks that it matches either side's id.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"attack_user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack_user_id
    {
      get { return _attack_user_id; }
      set { _attack_user_id = value; }
    }
    private string _attack_user_name;
    /// <summary>
    /// DataFormat.Default sends a string as UTF-8 bytes after a length prefix, so a 4-letter ASCII
    /// name costs 1 tag byte, 1 length byte and 4 data bytes.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"attack_user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string attack_user_name
    {
      get { return _attack_user_name; }
      set { _attack_user_name = value; }
    }
    private int _defense_user_id;
    [pb::ProtoMember(3, IsRequired = true, Name=@"defense_user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense_user_id
    {
      get { return _defense_user_id; }
      set { _defense_user_id = value; }
    }
    private string _defense_user_name;
    [pb::ProtoMember(4, IsRequired = true, Name=@"defense_user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string defense_user_name
    {
      get { return _defense_user_name; }
      set { _defense_user_name = value; }
    }
    private int _attack_pox_x;
    /// <summary>
    /// Fields 5 and 6 carry one position as separate x and y ints; fields 20 to 23 carry two more
    /// such pairs.
    /// </summary>
    [pb::ProtoMember(5, IsRequired = true, Name=@"attack_pox_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack_pox_x
    {
      get { return _attack_pox_x; }
      set { _attack_pox_x = value; }
    }
    private int _attack_pox_y;
    [pb::ProtoMember(6, IsRequired = true, Name=@"attack_pox_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack_pox_y
    {
      get { return _attack_pox_y; }
      set { _attack_pox_y = value; }
    }
    private google_proto.message_common.notify_type _notifytype;
    /// <summary>
    /// Enum members are written as a varint, so the peer must map the same numeric values to the
    /// same notify_type names.
    /// </summary>
    [pb::ProtoMember(7, IsRequired = true, Name=@"notifytype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public google_proto.message_common.notify_type notifytype
    {
      get { return _notifytype; }
      set { _notifytype = value; }
    }
    private int _winner_id;
    [pb::ProtoMember(8, IsRequired = true, Name=@"winner_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int winner_id
    {
      get { return _winner_id; }
      set { _winner_id = value; }
    }
    private google_proto.message_common.battle_type _battletype;
    /// <summary>
    /// battletype follows the same varint rule as notifytype, at field 9.
    /// </summary>
    [pb::ProtoMember(9, IsRequired = true, Name=@"battletype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public google_proto.message_common.battle_type battletype
    {
      get { return _battletype; }
      set { _battletype = value; }
    }
    private int _time_stamp;
    /// <summary>
    /// time_stamp is a 32-bit int and can hold at most 2147483647.
    /// </summary>
    [pb::ProtoMember(10, IsRequired = true, Name=@"time_stamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time_stamp
    {
      get { return _time_stamp; }
      set { _time_stamp = value; }
    }
    
    /// <summary>
    /// readonly with a getter and no setter: the list object is never replaced, callers add to it,
    /// and protobuf-net adds decoded items to this same instance.
    /// </summary>
    private readonly scg::List<google_proto.message_common.armyprop> _before_attack = new scg::List<google_proto.message_common.armyprop>();
    /// <summary>
    /// Repeated members carry no IsRequired, so an empty list writes nothing, and each item is
    /// written as a separate entry tagged with field 11.
    /// </summary>
    [pb::ProtoMember(11, Name=@"before_attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<google_proto.message_common.armyprop> before_attack {
      get { return _before_attack; }
    }
    
    private readonly scg::List<google_proto.message_common.armyprop> _after_attack = new scg::List<google_proto.message_common.armyprop>();
    [pb::ProtoMember(12, Name=@"after_attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<google_proto.message_common.armyprop> after_attack {
      get { return _after_attack; }
    }
    
    private readonly scg::List<google_proto.message_common.armyprop> _dead_attack = new scg::List<google_proto.message_common.armyprop>();
    [pb::ProtoMember(13, Name=@"dead_attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<google_proto.message_common.armyprop> dead_attack {
      get { return _dead_attack; }
    }
    
    private readonly scg::List<google_proto.message_common.armyprop> _wounded_attack = new scg::List<google_proto.message_common.armyprop>();
    [pb::ProtoMember(14, Name=@"wounded_attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<google_proto.message_common.armyprop> wounded_attack {
      get { return _wounded_attack; }
    }
    
    /// <summary>
    /// Field 15 is the last field whose tag fits in one byte, because 15 shifted left by 3 is 120.
    /// </summary>
    private readonly scg::List<google_proto.message_common.armyprop> _before_defense = new scg::List<google_proto.message_common.armyprop>();
    [pb::ProtoMember(15, Name=@"before_defense", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<google_proto.message_common.armyprop> before_defense {
      get { return _before_defense; }
    }
    
    /// <summary>
    /// From field 16 on, the tag needs two varint bytes, because 16 shifted left by 3 is 128; every
    /// item or value from here down costs one byte more.
    /// </summary>
    private readonly scg::List<google_proto.message_common.armyprop> _after_defense = new scg::List<google_proto.message_common.armyprop>();
    [pb::ProtoMember(16, Name=@"after_defense", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<google_proto.message_common.armyprop> after_defense {
      get { return _after_defense; }
    }
    
    private readonly scg::List<google_proto.message_common.armyprop> _dead_defense = new scg::List<google_proto.message_common.armyprop>();
    [pb::ProtoMember(17, Name=@"dead_defense", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<google_proto.message_common.armyprop> dead_defense {
      get { return _dead_defense; }
    }
    
    private readonly scg::List<google_proto.message_common.armyprop> _wounded_defense = new scg::List<google_proto.message_common.armyprop>();
    [pb::ProtoMember(18, Name=@"wounded_defense", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<google_proto.message_common.armyprop> wounded_defense {
      get { return _wounded_defense; }
    }
    
    /// <summary>
    /// get_resource holds resourceprop items rather than armyprop, under field 19, and follows the
    /// same add-to-existing-list rules as the army lists.
    /// </summary>
    private readonly scg::List<google_proto.message_common.resourceprop> _get_resource = new scg::List<google_proto.message_common.resourceprop>();
    [pb::ProtoMember(19, Name=@"get_resource", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<google_proto.message_common.resourceprop> get_resource {
      get { return _get_resource; }
    }
    
    private int _attack_from_x;
    /// <summary>
    /// Field 20 as a varint has tag value 160, sent as 0xA0 0x01, so even an attack_from_x of 0
    /// costs three bytes because IsRequired forces it out.
    /// </summary>
    [pb::ProtoMember(20, IsRequired = true, Name=@"attack_from_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack_from_x
    {
      get { return _attack_from_x; }
      set { _attack_from_x = value; }
    }
    private int _attack_from_y;
    [pb::ProtoMember(21, IsRequired = true, Name=@"attack_from_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack_from_y
    {
      get { return _attack_from_y; }
      set { _attack_from_y = value; }
    }
    private int _defense_from_x;
    [pb::ProtoMember(22, IsRequired = true, Name=@"defense_from_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense_from_x
    {
      get { return _defense_from_x; }
      set { _defense_from_x = value; }
    }
    private int _defense_from_y;
    [pb::ProtoMember(23, IsRequired = true, Name=@"defense_from_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense_from_y
    {
      get { return _defense_from_y; }
      set { _defense_from_y = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// Lets protobuf-net keep any undeclared fields of a received notice, so a copy sent on still
    /// carries them.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion

#pragma warning restore 1591, 0612, 3021
