/*
 * Message contracts for marching armies and league war data, serialized by protobuf-net. Each
 * class holds only private fields behind public properties, and every ProtoMember number ties a
 * property to a field number on the wire. Nested messages are how they fit together: MarchInfo
 * carries lists of ArmyInfo, CollectRes, MarchSpeedInfo and MarchRelicInfo plus an optional single
 * ArmyInfo, ManyArmy wraps a list of ArmyInfo, and EnemyLeagueInfo and HistoryWarInfo each embed a
 * league_flag_info message. The classes share no state and need no call order; a caller fills the
 * properties and hands the object to the serializer, or reads them after deserialization.
 */
namespace proto.new_message {
  /// <summary>
  /// Every ArmyInfo field is required, so all three are written even at zero. AID 5, ACount 10,
  /// userID 7 encode as 08 05 10 0A 18 07, six bytes: each tag is the field number shifted left by
  /// three with wire type 0 for varint.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"ArmyInfo")]
  public class ArmyInfo : global::ProtoBuf.IExtensible
  {
    private uint _AID;
    private int _ACount;
    private ulong _userID;

    /// <summary>
    /// Every contract in this namespace answers this call with null, so no instance carries an
    /// extension store of its own.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => null;

    /// <summary>
    /// As a uint under TwosComplement this is a plain varint: values up to 127 take one byte after
    /// the tag, and 4294967295 takes five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"AID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint AID
    {
      get { return _AID; }
      set { _AID = value; }
    }
    /// <summary>
    /// TwosComplement on an int sign-extends negatives to 64 bits before varint encoding, so ACount
    /// of -1 costs ten bytes after the tag while 1 costs one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ACount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ACount
    {
      get { return _ACount; }
      set { _ACount = value; }
    }
    /// <summary>
    /// A ulong varint can run to ten bytes for values at or above 2^63; small ids stay short.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
  }

  /// <summary>
  /// Wraps a repeated ArmyInfo field so a list of armies can travel as one message.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"ManyArmy")]
  public class ManyArmy : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and created with the object, so army_list is never null; callers change its
    /// contents but cannot swap the list itself.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArmyInfo> _army_list = new global::System.Collections.Generic.List<ArmyInfo>();
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => null;

    /// <summary>
    /// Getter-only, so protobuf-net fills the existing list during deserialization. Each element is
    /// a separate length-delimited entry with tag 0A; the six-byte ArmyInfo example above becomes
    /// 0A 06 plus those six bytes, eight bytes per army. An empty list writes nothing at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArmyInfo> army_list
    {
      get { return _army_list; }
    }

  }

  /// <summary>
  /// Two required varint ints and one optional uint; the same type fills both Rlist and Mlist in
  /// MarchInfo.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"CollectRes")]
  public class CollectRes : global::ProtoBuf.IExtensible
  {
    private int _rtype;
    private int _rcount;
    private uint _itemid;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => null;

    /// <summary>
    /// Required ints are written even when zero, so rtype 0 still costs the tag byte 08 plus one
    /// byte 00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rtype
    {
      get { return _rtype; }
      set { _rtype = value; }
    }
    /// <summary>
    /// Negative rcount values take ten bytes after the tag, as with every TwosComplement int here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rcount
    {
      get { return _rcount; }
      set { _rcount = value; }
    }
    /// <summary>
    /// Optional with a default of 0, so protobuf-net omits itemid when it equals 0. A reader then
    /// leaves the property at 0, which means a zero and an absent itemid look the same after a
    /// round trip.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
  }

  /// <summary>
  /// One float and one int, both required, so every MarchSpeedInfo writes both fields.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MarchSpeedInfo")]
  public class MarchSpeedInfo : global::ProtoBuf.IExtensible
  {
    private float _march_speed;
    private int _march_time;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => null;

    /// <summary>
    /// FixedSize writes the float as its raw four IEEE 754 bytes, little-endian, after tag 0D
    /// (field 1, wire type 5). march_speed 1.5 has bits 3FC00000 and goes out as 0D 00 00 C0 3F,
    /// five bytes whatever the value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"march_speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float march_speed
    {
      get { return _march_speed; }
      set { _march_speed = value; }
    }
    /// <summary>
    /// Field 2 varint, tag 10; a negative march_time takes ten bytes after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"march_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int march_time
    {
      get { return _march_time; }
      set { _march_time = value; }
    }
  }

  /// <summary>
  /// Three required varints; every relic entry writes all of them, so an entry with all zeros is
  /// six bytes.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MarchRelicInfo")]
  public class MarchRelicInfo : global::ProtoBuf.IExtensible
  {
    private uint _this_id;
    private uint _relic_id;
    private int _relic_level;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => null;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint this_id
    {
      get { return _this_id; }
      set { _this_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"relic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint relic_id
    {
      get { return _relic_id; }
      set { _relic_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"relic_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int relic_level
    {
      get { return _relic_level; }
      set { _relic_level = value; }
    }
  }

  /// <summary>
  /// The largest contract here: fields 1 to 14 are required scalars and strings, 15 to 18 and 29
  /// are repeated messages, and 19 to 28 are optional. Only field numbers reach the wire, so
  /// renaming a property keeps old data readable, but changing a number does not.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"MarchInfo")]
  public class MarchInfo : global::ProtoBuf.IExtensible
  {
    private ulong _userID;
    private string _userName;
    private uint _league_id;
    private uint _march_id;
    private int _Mtype;
    private int _kingdom;
    private int _sourceX;
    private int _sourceY;
    private int _TargetX;
    private int _TargetY;
    private ulong _targert_userID;
    private uint _targert_league_id;
    private int _total_time;
    private int _left_time;
    /// <summary>
    /// The four lists, like relic_list below, are readonly and created with the object, so their
    /// getters never return null and deserialization adds into them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArmyInfo> _Alist = new global::System.Collections.Generic.List<ArmyInfo>();
    private readonly global::System.Collections.Generic.List<CollectRes> _Rlist = new global::System.Collections.Generic.List<CollectRes>();
    private readonly global::System.Collections.Generic.List<MarchSpeedInfo> _Speedlist = new global::System.Collections.Generic.List<MarchSpeedInfo>();
    private readonly global::System.Collections.Generic.List<CollectRes> _Mlist = new global::System.Collections.Generic.List<CollectRes>();
    /// <summary>
    /// Starts null; the optional Wlist member below is left off the wire while it stays null.
    /// </summary>
    private ArmyInfo _Wlist;
    private int _army_weight;
    private float _res_get_speed;
    private int _marching_color;
    private uint _mass_id;
    private uint _hero_id;
    private uint _face_id;
    private uint _icon_id;
    private uint _launch_mass_userId;
    private uint _carry_point;
    private readonly global::System.Collections.Generic.List<MarchRelicInfo> _relic_list = new global::System.Collections.Generic.List<MarchRelicInfo>();
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => null;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    /// <summary>
    /// Written as a length-prefixed UTF-8 string with tag 12; a name of three ASCII letters costs
    /// 12 03 plus three bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userName
    {
      get { return _userName; }
      set { _userName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"march_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_id
    {
      get { return _march_id; }
      set { _march_id = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Mtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Mtype
    {
      get { return _Mtype; }
      set { _Mtype = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kingdom
    {
      get { return _kingdom; }
      set { _kingdom = value; }
    }
    /// <summary>
    /// The four coordinates are ints under TwosComplement, so any negative coordinate costs ten
    /// bytes after its tag while small positive ones cost one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"sourceX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sourceX
    {
      get { return _sourceX; }
      set { _sourceX = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"sourceY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sourceY
    {
      get { return _sourceY; }
      set { _sourceY = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"TargetX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TargetX
    {
      get { return _TargetX; }
      set { _TargetX = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"TargetY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TargetY
    {
      get { return _TargetY; }
      set { _TargetY = value; }
    }
    /// <summary>
    /// Field 11 holds a 64-bit user id beside the 32-bit league id at field 12, matching the widths
    /// of userID and league_id at fields 1 and 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"targert_userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong targert_userID
    {
      get { return _targert_userID; }
      set { _targert_userID = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"targert_league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint targert_league_id
    {
      get { return _targert_league_id; }
      set { _targert_league_id = value; }
    }
    /// <summary>
    /// total_time and left_time are independent required ints; nothing in this class ties left_time
    /// to total_time, so any bound between them has to be kept by whoever fills them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_time
    {
      get { return _total_time; }
      set { _total_time = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    /// <summary>
    /// Field 15 is the highest number whose tag fits one byte: (15 &lt;&lt; 3) | 2 is 122, hex 7A,
    /// written before each ArmyInfo entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, Name=@"Alist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArmyInfo> Alist
    {
      get { return _Alist; }
    }

    /// <summary>
    /// From field 16 on, tags take two bytes: (16 &lt;&lt; 3) | 2 is 130, written as the varint 82
    /// 01. Rlist and Mlist both hold CollectRes and differ only by number 16 versus 18, so swapping
    /// those numbers would swap their contents without any error.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, Name=@"Rlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CollectRes> Rlist
    {
      get { return _Rlist; }
    }

    /// <summary>
    /// Each MarchSpeedInfo entry is exactly seven bytes inside its wrapper (two tags, four float
    /// bytes, a one-byte march_time up to 127), so the entry for field 17 is 8A 01 07 plus those
    /// seven bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, Name=@"Speedlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MarchSpeedInfo> Speedlist
    {
      get { return _Speedlist; }
    }

    /// <summary>
    /// Field 18, tag 92 01; same element type and encoding as Rlist.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, Name=@"Mlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CollectRes> Mlist
    {
      get { return _Mlist; }
    }

    /// <summary>
    /// A single optional nested message despite the list-like name. DefaultValue null means nothing
    /// is written while it is null; otherwise the ArmyInfo goes out length-delimited under tag (19
    /// &lt;&lt; 3) | 2 = 154, written 9A 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"Wlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyInfo Wlist
    {
      get { return _Wlist; }
      set { _Wlist = value; }
    }
    /// <summary>
    /// Optional int with default 0: army_weight 0 is not written and reads back as 0; a negative
    /// weight still costs ten bytes when present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"army_weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int army_weight
    {
      get { return _army_weight; }
      set { _army_weight = value; }
    }
    /// <summary>
    /// Optional FixedSize float: a value of 0 is omitted, any other value costs the two-byte tag AD
    /// 01 ((21 &lt;&lt; 3) | 5 = 173) plus four bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"res_get_speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float res_get_speed
    {
      get { return _res_get_speed; }
      set { _res_get_speed = value; }
    }
    /// <summary>
    /// Fields 22 to 28 are all optional varints defaulting to 0, so each is skipped on the wire
    /// while it holds 0 and reads back as 0 when absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"marching_color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int marching_color
    {
      get { return _marching_color; }
      set { _marching_color = value; }
    }
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"mass_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mass_id
    {
      get { return _mass_id; }
      set { _mass_id = value; }
    }
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero_id
    {
      get { return _hero_id; }
      set { _hero_id = value; }
    }
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"face_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint face_id
    {
      get { return _face_id; }
      set { _face_id = value; }
    }
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint icon_id
    {
      get { return _icon_id; }
      set { _icon_id = value; }
    }
    /// <summary>
    /// This is a 32-bit uint, while userID at field 1 is a 64-bit ulong, so copying a userID into
    /// it needs a narrowing cast that drops the high bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"launch_mass_userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint launch_mass_userId
    {
      get { return _launch_mass_userId; }
      set { _launch_mass_userId = value; }
    }
    /// <summary>
    /// Last optional scalar; at 0 it adds nothing to the encoded size.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"carry_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint carry_point
    {
      get { return _carry_point; }
      set { _carry_point = value; }
    }
    /// <summary>
    /// Field 29, tag (29 &lt;&lt; 3) | 2 = 234, written EA 01 before each relic entry; like the
    /// other lists it is append-only through deserialization.
    /// </summary>
    [global::ProtoBuf.ProtoMember(29, Name=@"relic_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MarchRelicInfo> relic_list
    {
      get { return _relic_list; }
    }

  }

  /// <summary>
  /// Seven required fields, two of them strings; all are written on every serialization, including
  /// zero times and ids.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"OtherMarchInfo")]
  public class OtherMarchInfo : global::ProtoBuf.IExtensible
  {
    private uint _relation_type;
    private string _userName;
    private uint _icon_id;
    private string _league_flag;
    private uint _march_id;
    private int _left_time;
    private int _total_time;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => null;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"relation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint relation_type
    {
      get { return _relation_type; }
      set { _relation_type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userName
    {
      get { return _userName; }
      set { _userName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint icon_id
    {
      get { return _icon_id; }
      set { _icon_id = value; }
    }
    /// <summary>
    /// Here league_flag is a plain string (wire type 2, tag 22), while EnemyLeagueInfo and
    /// HistoryWarInfo carry a league_flag_info message under the same name, so the two are not
    /// interchangeable between contracts.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"march_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_id
    {
      get { return _march_id; }
      set { _march_id = value; }
    }
    /// <summary>
    /// left_time and total_time sit at fields 6 and 7 here but at 14 and 13 in MarchInfo, so values
    /// are carried across by property, never by field number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_time
    {
      get { return _total_time; }
      set { _total_time = value; }
    }
  }

  /// <summary>
  /// Nine required fields, four of them strings, describing one league castle at a grid position.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"LeagueCastleInfo")]
  public class LeagueCastleInfo : global::ProtoBuf.IExtensible
  {
    private uint _league_id;
    private string _leagueName;
    private string _league_flag;
    private int _league_Lv;
    private int _gridX;
    private int _gridY;
    private int _isLose;
    private string _fighter_tag;
    private string _extend;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => null;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leagueName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string leagueName
    {
      get { return _leagueName; }
      set { _leagueName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_Lv
    {
      get { return _league_Lv; }
      set { _league_Lv = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX
    {
      get { return _gridX; }
      set { _gridX = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY
    {
      get { return _gridY; }
      set { _gridY = value; }
    }
    /// <summary>
    /// isLose is an int varint, so any nonzero value is carried as is; a 0 still costs tag 38 and
    /// one byte since the field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"isLose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isLose
    {
      get { return _isLose; }
      set { _isLose = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"fighter_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string fighter_tag
    {
      get { return _fighter_tag; }
      set { _fighter_tag = value; }
    }
    /// <summary>
    /// The last required string; an empty string still writes its tag and a zero length, two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string extend
    {
      get { return _extend; }
      set { _extend = value; }
    }
  }

  /// <summary>
  /// Twelve required fields, ending in a nested league_flag_info message at field 12.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"EnemyLeagueInfo")]
  public class EnemyLeagueInfo : global::ProtoBuf.IExtensible
  {
    private uint _league_id;
    private string _league_name;
    private string _league_tag;
    private int _league_lv;
    private int _leaguecastle_x;
    private int _leaguecastle_y;
    private int _kingdom_id;
    private int _league_power;
    private int _league_language;
    private int _protocol_state;
    private string _protocol_content;
    private league_flag_info _league_flag;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => null;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_name
    {
      get { return _league_name; }
      set { _league_name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_tag
    {
      get { return _league_tag; }
      set { _league_tag = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_lv
    {
      get { return _league_lv; }
      set { _league_lv = value; }
    }
    /// <summary>
    /// leaguecastle_x and leaguecastle_y are ints under TwosComplement, one byte each for values up
    /// to 127 and ten bytes for negatives.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"leaguecastle_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leaguecastle_x
    {
      get { return _leaguecastle_x; }
      set { _leaguecastle_x = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"leaguecastle_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leaguecastle_y
    {
      get { return _leaguecastle_y; }
      set { _leaguecastle_y = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"kingdom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kingdom_id
    {
      get { return _kingdom_id; }
      set { _kingdom_id = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"league_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_power
    {
      get { return _league_power; }
      set { _league_power = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"league_language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_language
    {
      get { return _league_language; }
      set { _league_language = value; }
    }
    /// <summary>
    /// protocol_state and protocol_content are stored side by side but this class keeps no rule
    /// between them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"protocol_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int protocol_state
    {
      get { return _protocol_state; }
      set { _protocol_state = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"protocol_content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string protocol_content
    {
      get { return _protocol_content; }
      set { _protocol_content = value; }
    }
    /// <summary>
    /// Written as a length-delimited nested message under tag (12 &lt;&lt; 3) | 2 = 98, hex 62,
    /// followed by the encoded length of the league_flag_info.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public league_flag_info league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
  }

  /// <summary>
  /// Eight required fields; the league_flag_info at field 7 is embedded the same way as in
  /// EnemyLeagueInfo but under a different field number.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"HistoryWarInfo")]
  public class HistoryWarInfo : global::ProtoBuf.IExtensible
  {
    private string _league_name;
    private string _league_tag;
    private int _league_lv;
    private int _league_power;
    private int _league_language;
    private int _result;
    private league_flag_info _league_flag;
    private int _end_time;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => null;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_name
    {
      get { return _league_name; }
      set { _league_name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_tag
    {
      get { return _league_tag; }
      set { _league_tag = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_lv
    {
      get { return _league_lv; }
      set { _league_lv = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_power
    {
      get { return _league_power; }
      set { _league_power = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"league_language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_language
    {
      get { return _league_language; }
      set { _league_language = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Tag (7 &lt;&lt; 3) | 2 = 58, hex 3A, before the nested message length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public league_flag_info league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    /// <summary>
    /// end_time is a signed 32-bit int, one to five bytes for non-negative values and ten for
    /// negatives.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }
  }

  /// <summary>
  /// Six required fields naming a player and map position.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"PlayerFightInfo")]
  public class PlayerFightInfo : global::ProtoBuf.IExtensible
  {
    private string _player_name;
    private int _icon_id;
    private string _league_tag;
    private int _posx;
    private int _posy;
    private int _kingdom_id;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => null;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    /// <summary>
    /// icon_id is an int here but a uint in MarchInfo and OtherMarchInfo; for values from 0 to
    /// 2147483647 both types give the same varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon_id
    {
      get { return _icon_id; }
      set { _icon_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_tag
    {
      get { return _league_tag; }
      set { _league_tag = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posx
    {
      get { return _posx; }
      set { _posx = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posy
    {
      get { return _posy; }
      set { _posy = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"kingdom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kingdom_id
    {
      get { return _kingdom_id; }
      set { _kingdom_id = value; }
    }
  }

  /// <summary>
  /// Same league_tag, posx, posy and kingdom_id as PlayerFightInfo but numbered 1 to 4 instead of 3
  /// to 6, so bytes of one type cannot be read as the other.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"LeagueCastleFightInfo")]
  public class LeagueCastleFightInfo : global::ProtoBuf.IExtensible
  {
    private string _league_tag;
    private int _posx;
    private int _posy;
    private int _kingdom_id;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => null;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_tag
    {
      get { return _league_tag; }
      set { _league_tag = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posx
    {
      get { return _posx; }
      set { _posx = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posy
    {
      get { return _posy; }
      set { _posy = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"kingdom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kingdom_id
    {
      get { return _kingdom_id; }
      set { _kingdom_id = value; }
    }
  }

  /// <summary>
  /// Shares posx, posy and kingdom_id at numbers 2 to 4 with LeagueCastleFightInfo, but field 1 is
  /// an int here and a string there, so the two contracts still read each other's bytes wrongly.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"TribeGroundInfo")]
  public class TribeGroundInfo : global::ProtoBuf.IExtensible
  {
    private int _cfg_id;
    private int _posx;
    private int _posy;
    private int _kingdom_id;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => null;

    /// <summary>
    /// Required varint; a negative cfg_id is carried but costs ten bytes after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posx
    {
      get { return _posx; }
      set { _posx = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posy
    {
      get { return _posy; }
      set { _posy = value; }
    }
    /// <summary>
    /// Required like the rest, so kingdom_id 0 is still written as tag 20 and byte 00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"kingdom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kingdom_id
    {
      get { return _kingdom_id; }
      set { _kingdom_id = value; }
    }
  }
}
