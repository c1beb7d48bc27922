/*
 * Describes objects on a grid map as protobuf-net messages: empty cells, player castles, tribe
 * castles and their detail, monsters, resource points, relics and a relic carrier. Six of the ten
 * classes place their object with a gridX/gridY pair of plain ints. Two detail messages wrap a
 * base message as a nested submessage: RelicInfoDetail holds a RelicInfo plus an optional
 * CarryRelicInfo, and ResourceInfoDetail holds a ResourceInfo plus extra values. The classes run
 * no logic of their own, so the meaning of levels, states and times lives in the code that fills
 * or reads them.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmptyInfo")]
  public partial class EmptyInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// EmptyInfo holds only a cell position and a userID, as three required fields that are always
    /// written.
    /// </summary>
    public EmptyInfo() {}
    /// <summary>
    /// Grid coordinates are signed ints sent as plain varints. A cell at gridX 300 goes out as tag
    /// 0x08 followed by 0xAC 0x02, and a negative coordinate costs ten bytes.
    /// </summary>
    private int _gridX;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX
    {
      get { return _gridX; }
      set { _gridX = value; }
    }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY
    {
      get { return _gridY; }
      set { _gridY = value; }
    }
    private ulong _userID;
    /// <summary>
    /// userID is a ulong in TwosComplement format, which is an unsigned varint. Values above 2^63
    /// still round-trip, since no sign conversion is applied.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CastleInfo")]
  public partial class CastleInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// CastleInfo gathers owner, castle, league, king, buff flags, position and move type into one
    /// flat message with no nested types.
    /// </summary>
    public CastleInfo() {}
    /// <summary>
    /// All seventeen fields are required, so every value-type field is written even when it holds
    /// zero or false.
    /// </summary>
    private ulong _userID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    /// <summary>
    /// The six string fields here have no initializer, so they are null on a freshly built
    /// CastleInfo until they are assigned.
    /// </summary>
    private string _userName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userName
    {
      get { return _userName; }
      set { _userName = value; }
    }
    /// <summary>
    /// castle_id, league_id and kingID are uint while userID is a ulong. Assigning userID into any
    /// of them needs an explicit narrowing cast.
    /// </summary>
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private string _castle_Name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"castle_Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string castle_Name
    {
      get { return _castle_Name; }
      set { _castle_Name = value; }
    }
    private int _castle_Lv;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"castle_Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_Lv
    {
      get { return _castle_Lv; }
      set { _castle_Lv = value; }
    }
    private string _leagueName;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"leagueName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string leagueName
    {
      get { return _leagueName; }
      set { _leagueName = value; }
    }
    private string _league_flag;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    private uint _league_id;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    private uint _kingID;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"kingID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint kingID
    {
      get { return _kingID; }
      set { _kingID = value; }
    }
    private string _kingName;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"kingName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string kingName
    {
      get { return _kingName; }
      set { _kingName = value; }
    }
    /// <summary>
    /// The three buff flags are bools in Default format, encoded as varint 0 or 1. protected_buff
    /// set to true goes out as tag 0x58 followed by 0x01.
    /// </summary>
    private bool _protected_buff;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"protected_buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool protected_buff
    {
      get { return _protected_buff; }
      set { _protected_buff = value; }
    }
    private bool _gainBuff;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"gainBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool gainBuff
    {
      get { return _gainBuff; }
      set { _gainBuff = value; }
    }
    private bool _debuff;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"debuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool debuff
    {
      get { return _debuff; }
      set { _debuff = value; }
    }
    /// <summary>
    /// Field 14 gives tag byte (14&lt;&lt;3)|0 = 0x70. The last field number whose tag fits in a
    /// single byte is 15.
    /// </summary>
    private int _gridX;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX
    {
      get { return _gridX; }
      set { _gridX = value; }
    }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY
    {
      get { return _gridY; }
      set { _gridY = value; }
    }
    /// <summary>
    /// From field 16 on, tags need two bytes. (16&lt;&lt;3)|0 = 128 is written as 0x80 0x01, and
    /// extend at field 17 uses (17&lt;&lt;3)|2 = 138, written as 0x8A 0x01.
    /// </summary>
    private int _MoveCastleType;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"MoveCastleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MoveCastleType
    {
      get { return _MoveCastleType; }
      set { _MoveCastleType = value; }
    }
    private string _extend;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string extend
    {
      get { return _extend; }
      set { _extend = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TribecastleInfo")]
  public partial class TribecastleInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The first eight fields are required and always written. The last three are optional and are
    /// skipped when they are zero.
    /// </summary>
    public TribecastleInfo() {}
    private int _tribeLevel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tribeLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tribeLevel
    {
      get { return _tribeLevel; }
      set { _tribeLevel = value; }
    }
    private uint _AID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint AID
    {
      get { return _AID; }
      set { _AID = value; }
    }
    private int _Acount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Acount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Acount
    {
      get { return _Acount; }
      set { _Acount = value; }
    }
    private int _gridX;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX
    {
      get { return _gridX; }
      set { _gridX = value; }
    }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY
    {
      get { return _gridY; }
      set { _gridY = value; }
    }
    /// <summary>
    /// left_time and protected_time are signed ints in whatever unit the filler uses. As
    /// TwosComplement varints, a negative value would grow to ten bytes.
    /// </summary>
    private int _left_time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private int _protected_time;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"protected_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int protected_time
    {
      get { return _protected_time; }
      set { _protected_time = value; }
    }
    /// <summary>
    /// state is a raw int with no enum binding, so any integer round-trips and validation is left
    /// to the reader.
    /// </summary>
    private int _state;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// left_hire, hire_count and relic_id are optional with a default of 0. A zero value is not
    /// written, and a reader leaves an absent field at its initializer 0, so a receiver cannot tell
    /// an explicit 0 from a missing value.
    /// </summary>
    private int _left_hire = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"left_hire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_hire
    {
      get { return _left_hire; }
      set { _left_hire = value; }
    }
    private int _hire_count = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"hire_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hire_count
    {
      get { return _hire_count; }
      set { _hire_count = value; }
    }
    /// <summary>
    /// relic_id is an int here but a uint in RelicInfo. Both use the same varint bytes for
    /// non-negative values, so 5 reads as 5 in either class.
    /// </summary>
    private int _relic_id = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"relic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int relic_id
    {
      get { return _relic_id; }
      set { _relic_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TribecastleDetail")]
  public partial class TribecastleDetail : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This detail message does not nest a TribecastleInfo. It repeats tribeLevel at field 1 and
    /// adds ids, three ItemCount submessages and an optional timer.
    /// </summary>
    public TribecastleDetail() {}
    private int _tribeLevel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tribeLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tribeLevel
    {
      get { return _tribeLevel; }
      set { _tribeLevel = value; }
    }
    private uint _tribeID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tribeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tribeID
    {
      get { return _tribeID; }
      set { _tribeID = value; }
    }
    /// <summary>
    /// aid and tribeID are distinct uint fields, numbers 3 and 2. Swapping their numbers would
    /// silently exchange the two values between peers.
    /// </summary>
    private uint _aid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint aid
    {
      get { return _aid; }
      set { _aid = value; }
    }
    /// <summary>
    /// fight, sell and res are required nested ItemCount messages, each written length-delimited
    /// with wire type 2. They start null until assigned.
    /// </summary>
    private ItemCount _fight;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ItemCount fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    private ItemCount _sell;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"sell", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ItemCount sell
    {
      get { return _sell; }
      set { _sell = value; }
    }
    /// <summary>
    /// resID is a separate uint next to res, and the class does not tie the two together.
    /// </summary>
    private uint _resID;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"resID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint resID
    {
      get { return _resID; }
      set { _resID = value; }
    }
    private ItemCount _res;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ItemCount res
    {
      get { return _res; }
      set { _res = value; }
    }
    /// <summary>
    /// Unlike in TribecastleInfo, left_time is optional here. A 0 is not sent, and an absent field
    /// reads back as 0.
    /// </summary>
    private int _left_time = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterInfo")]
  public partial class MonsterInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every field is required, so all seven are written even when they are zero.
    /// </summary>
    public MonsterInfo() {}
    private int _monsterLevel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"monsterLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monsterLevel
    {
      get { return _monsterLevel; }
      set { _monsterLevel = value; }
    }
    private int _gridX;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX
    {
      get { return _gridX; }
      set { _gridX = value; }
    }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY
    {
      get { return _gridY; }
      set { _gridY = value; }
    }
    private uint _id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// cur_life and total_life are independent ints, and nothing here keeps cur_life within
    /// 0..total_life. Computing a fill ratio, such as 250 of 1000 giving 0.25, needs floating-point
    /// division and a guard against total_life = 0.
    /// </summary>
    private int _cur_life;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cur_life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_life
    {
      get { return _cur_life; }
      set { _cur_life = value; }
    }
    private int _total_life;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"total_life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_life
    {
      get { return _total_life; }
      set { _total_life = value; }
    }
    /// <summary>
    /// left_time is required here, unlike the optional left_time in TribecastleDetail, so a 0 is
    /// still put on the wire.
    /// </summary>
    private int _left_time;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResourceInfo")]
  public partial class ResourceInfo : global::ProtoBuf.IExtensible
  {
    public ResourceInfo() {}
    /// <summary>
    /// Rtype, resLevel and rescount are plain ints with no range checks, so the class holds
    /// whatever the sender wrote.
    /// </summary>
    private int _Rtype;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Rtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Rtype
    {
      get { return _Rtype; }
      set { _Rtype = value; }
    }
    private int _resLevel;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resLevel
    {
      get { return _resLevel; }
      set { _resLevel = value; }
    }
    private int _rescount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rescount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rescount
    {
      get { return _rescount; }
      set { _rescount = value; }
    }
    private int _gridX;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX
    {
      get { return _gridX; }
      set { _gridX = value; }
    }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY
    {
      get { return _gridY; }
      set { _gridY = value; }
    }
    /// <summary>
    /// resID is the last field, number 6, after the coordinates. ResourceInfoDetail embeds this
    /// whole message as its first field.
    /// </summary>
    private uint _resID;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"resID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint resID
    {
      get { return _resID; }
      set { _resID = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RelicInfo")]
  public partial class RelicInfo : global::ProtoBuf.IExtensible
  {
    public RelicInfo() {}
    private uint _relic_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"relic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint relic_id
    {
      get { return _relic_id; }
      set { _relic_id = value; }
    }
    private int _relic_level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"relic_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int relic_level
    {
      get { return _relic_level; }
      set { _relic_level = value; }
    }
    private int _gridX;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX
    {
      get { return _gridX; }
      set { _gridX = value; }
    }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY
    {
      get { return _gridY; }
      set { _gridY = value; }
    }
    /// <summary>
    /// total_carry and cur_carry are two separate ints, and the class does not enforce cur_carry
    /// &lt;= total_carry.
    /// </summary>
    private int _total_carry;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"total_carry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_carry
    {
      get { return _total_carry; }
      set { _total_carry = value; }
    }
    private int _cur_carry;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"cur_carry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_carry
    {
      get { return _cur_carry; }
      set { _cur_carry = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CarryRelicInfo")]
  public partial class CarryRelicInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Describes the carrier as ten required fields, mixing ulong, uint, int, long, string and
    /// float.
    /// </summary>
    public CarryRelicInfo() {}
    /// <summary>
    /// player_id is a ulong varint like userID in CastleInfo, so the two can be compared directly.
    /// </summary>
    private ulong _player_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    private uint _player_icon;
    /// <summary>
    /// player_icon is a uint sent as a varint, so icon numbers under 128 take one byte after the
    /// tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint player_icon
    {
      get { return _player_icon; }
      set { _player_icon = value; }
    }
    private int _player_level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"player_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_level
    {
      get { return _player_level; }
      set { _player_level = value; }
    }
    /// <summary>
    /// player_power is a long sent as a TwosComplement varint. A value such as 1,000,000 fits in
    /// three bytes: 0xC0 0x84 0x3D.
    /// </summary>
    private long _player_power;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"player_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long player_power
    {
      get { return _player_power; }
      set { _player_power = value; }
    }
    private string _player_name;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    private uint _league_id;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    /// <summary>
    /// league_tag and player_name have no initializer and start as null.
    /// </summary>
    private string _league_tag;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_tag
    {
      get { return _league_tag; }
      set { _league_tag = value; }
    }
    private int _left_time;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    /// <summary>
    /// left_time and tatol_time are both sent unconditionally, and no relation between them is
    /// checked here.
    /// </summary>
    private int _tatol_time;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"tatol_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tatol_time
    {
      get { return _tatol_time; }
      set { _tatol_time = value; }
    }
    /// <summary>
    /// hand_speed uses FixedSize, so it is sent as a 4-byte little-endian IEEE float with wire type
    /// 5. The tag is (10&lt;&lt;3)|5 = 0x55, followed by four bytes; 1.5f, for example, is 00 00 C0
    /// 3F.
    /// </summary>
    private float _hand_speed;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"hand_speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float hand_speed
    {
      get { return _hand_speed; }
      set { _hand_speed = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RelicInfoDetail")]
  public partial class RelicInfoDetail : global::ProtoBuf.IExtensible
  {
    public RelicInfoDetail() {}
    /// <summary>
    /// base_info is a required nested RelicInfo, written as a length-delimited submessage under tag
    /// 0x0A. It is null until assigned.
    /// </summary>
    private RelicInfo _base_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"base_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RelicInfo base_info
    {
      get { return _base_info; }
      set { _base_info = value; }
    }
    /// <summary>
    /// carry_info is optional with a default of null. Nothing is written while it is null, and a
    /// reader that finds it absent leaves it null, so every consumer must null-check it before
    /// reading the carrier's fields.
    /// </summary>
    private CarryRelicInfo _carry_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"carry_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CarryRelicInfo carry_info
    {
      get { return _carry_info; }
      set { _carry_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResourceInfoDetail")]
  public partial class ResourceInfoDetail : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Combines a nested ResourceInfo with three extra required values.
    /// </summary>
    public ResourceInfoDetail() {}
    /// <summary>
    /// baesInfo wraps a full ResourceInfo, so the detail message takes its coordinates and resID
    /// from the nested base instead of carrying its own.
    /// </summary>
    private ResourceInfo _baesInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"baesInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResourceInfo baesInfo
    {
      get { return _baesInfo; }
      set { _baesInfo = value; }
    }
    /// <summary>
    /// totoal is a required int sent even when it is zero. It is separate from the nested rescount.
    /// </summary>
    private int _totoal;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"totoal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totoal
    {
      get { return _totoal; }
      set { _totoal = value; }
    }
    /// <summary>
    /// speed is a FixedSize float. It is always four bytes after tag (3&lt;&lt;3)|5 = 0x1D,
    /// whatever its value.
    /// </summary>
    private float _speed;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private int _left_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    /// <summary>
    /// As in every class of this file, the IExtensible hook returns null for both values of
    /// createIfMissing, so no extension object is ever attached.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return null;
    }
  }

}
