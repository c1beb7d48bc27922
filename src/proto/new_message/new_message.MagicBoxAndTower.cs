/*
 * Declares protobuf-net message contracts for magic boxes, magic tower skills and castle magic
 * state, with no behaviour beyond property storage. Each c2s_ type holds the ids a caller fills in
 * before serialization. The unlock, upgrade, prepare, devour and release s2c_ responses put a
 * required error_code at tag 1 and echo the request's castle_id, shifting the request's tags up by
 * one. Other s2c_ types hold state snapshots or events keyed by castle_id. The four *Info types at
 * the top are standalone records. Repeated members are getter-only lists that deserialization
 * fills in place, and each type reports no extension object.
 */
namespace proto.new_message{
  /// <summary>
  /// Every member here is IsRequired, so protobuf-net writes all four values even when they are
  /// zero. On the wire they are identified only by tags 1 to 4, not by the Name strings.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LegendMagicBoxInfo")]
  public class LegendMagicBoxInfo : global::ProtoBuf.IExtensible
  {
    private uint _itemid;
    private int _state;
    private int _total_time;
    private int _cur_time;
    /// <summary>
    /// A uint with TwosComplement is written as a plain varint, so small ids stay short: 300 takes
    /// two bytes after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    /// <summary>
    /// Signed ints with TwosComplement use no zigzag step, so a negative state such as -1 is
    /// sign-extended to 64 bits and always costs ten varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_time
    {
      get { return _total_time; }
      set { _total_time = value; }
    }
    /// <summary>
    /// Nothing in this class relates cur_time to total_time, so any pair of int values serializes
    /// as given, including cur_time greater than total_time.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cur_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_time
    {
      get { return _cur_time; }
      set { _cur_time = value; }
    }
    /// <summary>
    /// Returns null whatever createIfMissing is, so instances carry no extension storage of their
    /// own.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// The Name strings use mixed case (Item_Id, Item_count), but the wire uses only tags 1 and 2.
  /// Renaming a property is invisible to peers, while changing a tag number breaks compatibility.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MagicBoxInfo")]
  public class MagicBoxInfo : global::ProtoBuf.IExtensible
  {
    private uint _Item_Id;
    private uint _Item_count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Item_Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Item_Id
    {
      get { return _Item_Id; }
      set { _Item_Id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Item_count
    {
      get { return _Item_count; }
      set { _Item_count = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Mixes three required members with two optional ones (tags 4 and 5) that carry DefaultValue 0,
  /// so the two groups follow different write rules.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DragonBoxInfo")]
  public class DragonBoxInfo : global::ProtoBuf.IExtensible
  {
    private uint _itemid;
    private int _times;
    private int _itemcount;
    private int _total_time;
    private int _left_time;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemcount
    {
      get { return _itemcount; }
      set { _itemcount = value; }
    }
    /// <summary>
    /// With IsRequired false and DefaultValue 0, a total_time of 0 is left out of the output. When
    /// tag 4 is absent on read the field keeps its initial 0, so "zero" and "not sent" read back
    /// the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_time
    {
      get { return _total_time; }
      set { _total_time = value; }
    }
    /// <summary>
    /// Same rule as total_time: a left_time of 0 is not written, and a message without tag 5 leaves
    /// it 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Both strings are required but start as null, since nothing initializes _role_name or
  /// _league_tag. The optional string members further down start as "" instead.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MagicRecordInfo")]
  public class MagicRecordInfo : global::ProtoBuf.IExtensible
  {
    private string _role_name;
    private string _league_tag;
    private uint _magic_id;
    private int _magic_time;
    /// <summary>
    /// Strings with DataFormat.Default go out as length-prefixed UTF-8, so the byte count grows
    /// with the name's encoded length, not its character count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string role_name
    {
      get { return _role_name; }
      set { _role_name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_tag
    {
      get { return _league_tag; }
      set { _league_tag = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magic_id
    {
      get { return _magic_id; }
      set { _magic_id = value; }
    }
    /// <summary>
    /// magic_time is a signed int with TwosComplement, so a negative value takes ten bytes, as with
    /// state above.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"magic_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_time
    {
      get { return _magic_time; }
      set { _magic_time = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Both ids are required, so a request built without setting them still sends 0 for each.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_magic_skill_unlock_request")]
  public class c2s_magic_skill_unlock_request : global::ProtoBuf.IExtensible
  {
    private uint _castle_id;
    private uint _skill_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint skill_id
    {
      get { return _skill_id; }
      set { _skill_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Carries the request's castle_id and skill_id at tags 2 and 3, one higher than in the request,
  /// because error_code takes tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_magic_skill_unlock_response")]
  public class s2c_magic_skill_unlock_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    private uint _castle_id;
    private uint _skill_id;
    /// <summary>
    /// The ItemList reference is null until set or read from the wire; nothing here creates one.
    /// </summary>
    private ItemList _Item_list;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint skill_id
    {
      get { return _skill_id; }
      set { _skill_id = value; }
    }
    /// <summary>
    /// Item_list is required; its contents are defined by the ItemList type, not here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ItemList Item_list
    {
      get { return _Item_list; }
      set { _Item_list = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Same shape and tags as the unlock request, so the two can only be told apart by the type the
  /// caller chooses to deserialize into.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_magic_skill_upgrade_request")]
  public class c2s_magic_skill_upgrade_request : global::ProtoBuf.IExtensible
  {
    private uint _castle_id;
    private uint _skill_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint skill_id
    {
      get { return _skill_id; }
      set { _skill_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Extends the unlock response shape with skill_level at tag 4, which moves Item_list to tag 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_magic_skill_upgrade_response")]
  public class s2c_magic_skill_upgrade_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    private uint _castle_id;
    private uint _skill_id;
    private int _skill_level;
    private ItemList _Item_list;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint skill_id
    {
      get { return _skill_id; }
      set { _skill_id = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skill_level
    {
      get { return _skill_level; }
      set { _skill_level = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ItemList Item_list
    {
      get { return _Item_list; }
      set { _Item_list = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Pairs one castle_id with a repeated list of skill ids.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_magic_tower_skill_prepare_request")]
  public class c2s_magic_tower_skill_prepare_request : global::ProtoBuf.IExtensible
  {
    private uint _castle_id;
    /// <summary>
    /// The list is created with the object and the property has no setter, so deserialization
    /// appends into this same instance. skill_list is never null, and an absent tag 2 leaves it
    /// empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _skill_list = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    /// <summary>
    /// No IsPacked is set, so each element is written with its own tag: skill ids 5 and 7 become
    /// two tag/varint pairs. An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"skill_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> skill_list
    {
      get { return _skill_list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Echoes castle_id and the skill list and adds left_time; the caller reads error_code to know
  /// whether the other values apply.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_magic_tower_skill_prepare_response")]
  public class s2c_magic_tower_skill_prepare_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    private uint _castle_id;
    private int _left_time;
    /// <summary>
    /// Readonly and pre-allocated like the request's list, so items read from tag 3 are added to it
    /// in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _skill_list = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"skill_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> skill_list
    {
      get { return _skill_list; }
    }
  
    /// <summary>
    /// Declared after skill_list in source but tagged 4; field numbers, not source position,
    /// identify members on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// magic_material_list follows the same getter-only, unpacked repeated-uint pattern as
  /// skill_list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_magic_strength_devour_request")]
  public class c2s_magic_strength_devour_request : global::ProtoBuf.IExtensible
  {
    private uint _castle_id;
    private readonly global::System.Collections.Generic.List<uint> _magic_material_list = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    /// <summary>
    /// Each material id is written with its own tag 2; sending the same id twice sends two entries,
    /// since nothing here removes duplicates.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"magic_material_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> magic_material_list
    {
      get { return _magic_material_list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Returns magic_strength_lv and magic_strength_exp as separate required ints alongside the
  /// ItemList; this class does not derive one from the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_magic_strength_devour_response")]
  public class s2c_magic_strength_devour_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    private uint _castle_id;
    private int _magic_strength_lv;
    private int _magic_strength_exp;
    private ItemList _Item_list;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magic_strength_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_strength_lv
    {
      get { return _magic_strength_lv; }
      set { _magic_strength_lv = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"magic_strength_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_strength_exp
    {
      get { return _magic_strength_exp; }
      set { _magic_strength_exp = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ItemList Item_list
    {
      get { return _Item_list; }
      set { _Item_list = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Holds only the castle id that the matching response echoes at its own tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_self_magic_tower_info_request")]
  public class c2s_self_magic_tower_info_request : global::ProtoBuf.IExtensible
  {
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Combines required scalars (tags 1 to 5), a required nested release_magic_list (tag 7) and two
  /// repeated message lists (tags 6 and 8). The lists start empty, and release_magic_list starts
  /// null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_self_magic_tower_info_response")]
  public class s2c_self_magic_tower_info_response : global::ProtoBuf.IExtensible
  {
    private uint _castle_id;
    private int _magic_level;
    private int _magic_exp;
    private int _prepare_total_time;
    private int _prepare_left_time;
    private magic_card_list _release_magic_list;
    /// <summary>
    /// Readonly and created up front, so prepare_magic_list is empty rather than null when the
    /// message holds no tag 6 entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<magic_card_info> _prepare_magic_list = new global::System.Collections.Generic.List<magic_card_info>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"magic_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_level
    {
      get { return _magic_level; }
      set { _magic_level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magic_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_exp
    {
      get { return _magic_exp; }
      set { _magic_exp = value; }
    }
    /// <summary>
    /// prepare_total_time and prepare_left_time are independent required ints; this class does not
    /// check that left is at most total.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"prepare_total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int prepare_total_time
    {
      get { return _prepare_total_time; }
      set { _prepare_total_time = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"prepare_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int prepare_left_time
    {
      get { return _prepare_left_time; }
      set { _prepare_left_time = value; }
    }
    [global::ProtoBuf.ProtoMember(6, Name=@"prepare_magic_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<magic_card_info> prepare_magic_list
    {
      get { return _prepare_magic_list; }
    }
  
    /// <summary>
    /// Tagged 7 although its property is declared after the tag 6 list; wire order follows tag
    /// numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"release_magic_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public magic_card_list release_magic_list
    {
      get { return _release_magic_list; }
      set { _release_magic_list = value; }
    }
    /// <summary>
    /// Declared between properties rather than with the other fields, which has no effect on
    /// serialization; it is still a readonly list filled in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<buff_info> _buff_info_list = new global::System.Collections.Generic.List<buff_info>();
    [global::ProtoBuf.ProtoMember(8, Name=@"buff_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<buff_info> buff_info_list
    {
      get { return _buff_info_list; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Names the caster's castle, the skill, and a target castle with x/y coordinates, all required,
  /// plus an optional free-form param.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_magic_tower_skill_release_request")]
  public class c2s_magic_tower_skill_release_request : global::ProtoBuf.IExtensible
  {
    private uint _castle_id;
    private uint _skill_id;
    private uint _targert_castle_id;
    private int _targert_x;
    private int _targert_y;
    /// <summary>
    /// Starting at "" matches DefaultValue(""), so an unset param is not written, and a message
    /// without tag 6 reads back as "" rather than null.
    /// </summary>
    private string _param = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint skill_id
    {
      get { return _skill_id; }
      set { _skill_id = value; }
    }
    /// <summary>
    /// The targert_ members are written like any other required member; the code puts no range on
    /// the ids or coordinates.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"targert_castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint targert_castle_id
    {
      get { return _targert_castle_id; }
      set { _targert_castle_id = value; }
    }
    /// <summary>
    /// Coordinates are signed ints, so negative x or y values are allowed but cost ten bytes each
    /// under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"targert_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targert_x
    {
      get { return _targert_x; }
      set { _targert_x = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"targert_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targert_y
    {
      get { return _targert_y; }
      set { _targert_y = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string param
    {
      get { return _param; }
      set { _param = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Adds left_time to the echoed castle and skill ids; the class does not say whether it is valid
  /// when error_code is nonzero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_magic_tower_skill_release_response")]
  public class s2c_magic_tower_skill_release_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    private uint _castle_id;
    private uint _skill_id;
    private int _left_time;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint skill_id
    {
      get { return _skill_id; }
      set { _skill_id = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Asks for details by castle_id and targert_x/targert_y, with no skill id, unlike the release
  /// request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_castle_magic_detail_info_request")]
  public class c2s_castle_magic_detail_info_request : global::ProtoBuf.IExtensible
  {
    private uint _castle_id;
    private int _targert_x;
    private int _targert_y;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targert_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targert_x
    {
      get { return _targert_x; }
      set { _targert_x = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"targert_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targert_y
    {
      get { return _targert_y; }
      set { _targert_y = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Both repeated lists start empty, skill_list starts null, and league_name starts as "", so a
  /// fresh instance differs from one read off the wire only in what the wire supplied.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castle_magic_detail_info_response")]
  public class s2c_castle_magic_detail_info_response : global::ProtoBuf.IExtensible
  {
    private uint _castle_id;
    private int _magic_strength;
    private magic_card_list _skill_list;
    private string _user_name;
    private uint _league_id;
    private readonly global::System.Collections.Generic.List<buff_info> _buff_list = new global::System.Collections.Generic.List<buff_info>();
    private readonly global::System.Collections.Generic.List<magic_keep_info> _magic_keep_list = new global::System.Collections.Generic.List<magic_keep_info>();
    /// <summary>
    /// Matches DefaultValue("") on league_name, so an empty name is not written and an absent tag 8
    /// reads back as "".
    /// </summary>
    private string _league_name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"magic_strength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_strength
    {
      get { return _magic_strength; }
      set { _magic_strength = value; }
    }
    /// <summary>
    /// buff_list and magic_keep_list hold tags 3 and 4 yet come before tag 5 skill_list in source,
    /// which does not change their wire numbering.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"buff_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<buff_info> buff_list
    {
      get { return _buff_list; }
    }
  
    [global::ProtoBuf.ProtoMember(4, Name=@"magic_keep_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<magic_keep_info> magic_keep_list
    {
      get { return _magic_keep_list; }
    }
  
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"skill_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public magic_card_list skill_list
    {
      get { return _skill_list; }
      set { _skill_list = value; }
    }
    /// <summary>
    /// user_name is required yet starts as null, like the strings in MagicRecordInfo.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string user_name
    {
      get { return _user_name; }
      set { _user_name = value; }
    }
    /// <summary>
    /// league_id is a required uint, so 0 is still written; this class gives 0 no special meaning.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string league_name
    {
      get { return _league_name; }
      set { _league_name = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Locates an event by castle id and targert_x/targert_y and carries a single buff_info with an
  /// int notify_type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castle_magic_event_notify")]
  public class s2c_castle_magic_event_notify : global::ProtoBuf.IExtensible
  {
    private uint _castle_id;
    private int _targert_x;
    private int _targert_y;
    private int _notify_type;
    private buff_info _buff_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targert_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targert_x
    {
      get { return _targert_x; }
      set { _targert_x = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"targert_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targert_y
    {
      get { return _targert_y; }
      set { _targert_y = value; }
    }
    /// <summary>
    /// notify_type is passed through as a raw int; nothing here maps it to named cases, so callers
    /// decide what each value means.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"notify_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int notify_type
    {
      get { return _notify_type; }
      set { _notify_type = value; }
    }
    /// <summary>
    /// The property shares its type's name; C# allows this, and inside the class buff_info resolves
    /// to the type or member from context.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"buff_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public buff_info buff_info
    {
      get { return _buff_info; }
      set { _buff_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Carries castle_id and a repeated skill id list, tagged 1 and 2 like the prepare request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castle_magic_finish_prepare_notify")]
  public class s2c_castle_magic_finish_prepare_notify : global::ProtoBuf.IExtensible
  {
    private uint _castle_id;
    private readonly global::System.Collections.Generic.List<uint> _skill_list = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    /// <summary>
    /// Same unpacked, append-in-place list as the prepare request's skill_list; an empty list
    /// writes no tag 2 at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"skill_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> skill_list
    {
      get { return _skill_list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

}
