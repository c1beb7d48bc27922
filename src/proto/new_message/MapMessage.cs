/*
 * Message contracts for protobuf-net that carry map state between client and server: map points
 * with their optional payloads, mass and league fight data, positions, and the request, response
 * and notify messages for entering, moving over and leaving the map and for marching. Every class
 * follows one pattern: a parameterless constructor, an explicit IExtensible hook that returns
 * null, and private fields exposed through properties whose ProtoMember tag numbers fix the wire
 * layout. The messages nest. The enter, move, new-object and change-object messages wrap a
 * ManyPointInfo, which holds a list of PointInfo. Mass_Base_Info, reached from LeagueFightInfo and
 * Mass_Info, embeds a PointInfo target of its own. No class has logic beyond storing values, so
 * properties can be set in any order before serialization.
 */
namespace proto.new_message
{
  
    /// <summary>
    /// Fight record whose eight members are all marked IsRequired, so protobuf-net writes the three
    /// int fields even when they are 0. A reader therefore always sees an explicit fight_type,
    /// left_time and init_time rather than falling back to a default.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LeagueFightInfo")]
    public class LeagueFightInfo : global::ProtoBuf.IExtensible
    {
        public LeagueFightInfo() {}
        
        /// <summary>
        /// Returning null gives protobuf-net no extension store. Fields whose tags this class does
        /// not declare are skipped when reading and lost if the object is written back out. Every
        /// class below repeats this hook with the same effect.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        
        private int _fight_type;
        /// <summary>
        /// TwosComplement encodes a plain varint with no zigzag step. A fight_type of 3 takes one
        /// byte after the 0x08 key, while any negative value is sign-extended to ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fight_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fight_type
        {
            get { return _fight_type; }
            set { _fight_type = value; }
        }
        private PlayerFightInfo _player_attacker = null;
        /// <summary>
        /// Tags 2 to 6 are embedded messages (DataFormat.Default), each written as a key, a byte
        /// length, then the nested message's own fields. For tag 2 the key byte is (2 &lt;&lt; 3) |
        /// 2 = 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlayerFightInfo player_attacker
        {
            get { return _player_attacker; }
            set { _player_attacker = value; }
        }
        private Mass_Base_Info _mass_attacker = null;
        /// <summary>
        /// Mass_Base_Info is declared below and embeds its own PointInfo target, so this field can
        /// carry a chain of nested messages: LeagueFightInfo, then Mass_Base_Info, then PointInfo
        /// and its optional payloads.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mass_attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Mass_Base_Info mass_attacker
        {
            get { return _mass_attacker; }
            set { _mass_attacker = value; }
        }
        private PlayerFightInfo _player_defender = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"player_defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlayerFightInfo player_defender
        {
            get { return _player_defender; }
            set { _player_defender = value; }
        }
        private LeagueCastleFightInfo _lcastle_defender = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"lcastle_defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LeagueCastleFightInfo lcastle_defender
        {
            get { return _lcastle_defender; }
            set { _lcastle_defender = value; }
        }
        private TribeGroundInfo _tribe_defender = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"tribe_defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TribeGroundInfo tribe_defender
        {
            get { return _tribe_defender; }
            set { _tribe_defender = value; }
        }
        private int _left_time;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }
        private int _init_time;
        /// <summary>
        /// Changing a tag number here or anywhere in the file changes the bytes, and peers built
        /// against the old numbers will misread the field. Renaming the property or its Name keeps
        /// the wire format unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"init_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int init_time
        {
            get { return _init_time; }
            set { _init_time = value; }
        }
        
    }

    /// <summary>
    /// Describes one map point as an int Ptype plus eight optional sub-objects at tags 2 to 9.
    /// Nothing in the class ties Ptype to which sub-object is present, or stops several from being
    /// set at once. Each unset payload stays null and is left off the wire, so a reader must
    /// null-check every payload it uses.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PointInfo")]
    public class PointInfo : global::ProtoBuf.IExtensible
    {
        public PointInfo() {}
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        
        private int _Ptype;
        /// <summary>
        /// Ptype is the only required member here. A PointInfo with every payload null still
        /// serializes, as the 0x08 key plus Ptype's varint: two bytes for a Ptype of 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Ptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Ptype
        {
            get { return _Ptype; }
            set { _Ptype = value; }
        }
        private CastleInfo _castle_info = null;
        /// <summary>
        /// IsRequired = false with DefaultValue(null) makes these members optional. protobuf-net
        /// writes one only when it is non-null, and after reading it stays null if its tag was
        /// absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public CastleInfo castle_info
        {
            get { return _castle_info; }
            set { _castle_info = value; }
        }
        private TribecastleInfo _tribe_castle_info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tribe_castle_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public TribecastleInfo tribe_castle_info
        {
            get { return _tribe_castle_info; }
            set { _tribe_castle_info = value; }
        }
        private MonsterInfo _monster_info = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"monster_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MonsterInfo monster_info
        {
            get { return _monster_info; }
            set { _monster_info = value; }
        }
        private ResourceInfo _resource_info = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"resource_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ResourceInfo resource_info
        {
            get { return _resource_info; }
            set { _resource_info = value; }
        }
        private MarchInfo _march_info = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"march_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MarchInfo march_info
        {
            get { return _march_info; }
            set { _march_info = value; }
        }
        private LeagueCastleInfo _league_castle = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"league_castle", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public LeagueCastleInfo league_castle
        {
            get { return _league_castle; }
            set { _league_castle = value; }
        }
        private EmptyInfo _empty_info = null;
        /// <summary>
        /// An EmptyInfo instance whose own fields are all omitted still goes out as key 0x42
        /// followed by length 0. The reader then gets a non-null object, which differs from leaving
        /// empty_info null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"empty_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public EmptyInfo empty_info
        {
            get { return _empty_info; }
            set { _empty_info = value; }
        }
        private RelicInfo _relic_info = null;
        /// <summary>
        /// The key for tag 9 is (9 &lt;&lt; 3) | 2 = 0x4A, still a single byte. Tags 1 to 15 fit a
        /// one-byte key, while tag 16 and above need two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"relic_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public RelicInfo relic_info
        {
            get { return _relic_info; }
            set { _relic_info = value; }
        }
        
    }
    /// <summary>
    /// Snapshot of one mass: ids and state, the source castle, the target point, two time values,
    /// and two pairs of army and march counts. All ten members are required, so the six uint and
    /// two int fields are written even at 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mass_Base_Info")]
    public class Mass_Base_Info : global::ProtoBuf.IExtensible
    {
        public Mass_Base_Info() {}
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        
        private uint _mass_id;
        /// <summary>
        /// A uint under TwosComplement is written as the varint of its unsigned value, with no sign
        /// extension. 300 takes two bytes (0xAC 0x02), and the maximum 4294967295 takes five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mass_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mass_id
        {
            get { return _mass_id; }
            set { _mass_id = value; }
        }
        private uint _mass_state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mass_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mass_state
        {
            get { return _mass_state; }
            set { _mass_state = value; }
        }
        private CastleInfo _castle = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"castle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CastleInfo castle
        {
            get { return _castle; }
            set { _castle = value; }
        }
        private PointInfo _target = null;
        /// <summary>
        /// The target embeds a full PointInfo inside this field's length prefix. A mass can
        /// therefore carry any of that point's optional payloads, each of which may be null after
        /// reading.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PointInfo target
        {
            get { return _target; }
            set { _target = value; }
        }
        private int _total_time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total_time
        {
            get { return _total_time; }
            set { _total_time = value; }
        }
        private int _left_time;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }
        private uint _allow_army;
        /// <summary>
        /// The paired counts are independent fields, and the class enforces no bound between
        /// allow_army and cur_army or between total_march and cur_march. Any limit check belongs to
        /// the code that sets or reads them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"allow_army", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint allow_army
        {
            get { return _allow_army; }
            set { _allow_army = value; }
        }
        private uint _cur_army;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"cur_army", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint cur_army
        {
            get { return _cur_army; }
            set { _cur_army = value; }
        }
        private uint _total_march;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"total_march", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint total_march
        {
            get { return _total_march; }
            set { _total_march = value; }
        }
        private uint _cur_march;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"cur_march", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint cur_march
        {
            get { return _cur_march; }
            set { _cur_march = value; }
        }
        
    }

    /// <summary>
    /// Pairs one Mass_Base_Info with the MarchInfo entries sent alongside it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mass_Info")]
    public class Mass_Info : global::ProtoBuf.IExtensible
    {
        public Mass_Info() {}
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        
        private Mass_Base_Info _mass_info = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mass_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Mass_Base_Info mass_info
        {
            get { return _mass_info; }
            set { _mass_info = value; }
        }
        /// <summary>
        /// The list is created with the object and has no setter: protobuf-net adds each decoded
        /// MarchInfo to it, and callers fill it with Add. Each element goes out under its own 0x12
        /// key and length prefix. An empty list writes nothing and reads back as an empty list, not
        /// null. Deserializing into an instance that already holds items appends to them, so
        /// merging onto a reused object can duplicate entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MarchInfo> _march_info = new global::System.Collections.Generic.List<MarchInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"march_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MarchInfo> march_info
        {
            get { return _march_info; }
        }
        
    }

    /// <summary>
    /// Wraps a repeated PointInfo field so the enter, move and notify messages can carry any number
    /// of points, including none, as one embedded field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ManyPointInfo")]
    public class ManyPointInfo : global::ProtoBuf.IExtensible
    {
        public ManyPointInfo() {}
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        
        /// <summary>
        /// Repeated elements are read back in the order they were written, so list positions
        /// survive a round trip. The same append-on-read and empty-list rules as
        /// Mass_Info.march_info apply.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PointInfo> _map_info = new global::System.Collections.Generic.List<PointInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PointInfo> map_info
        {
            get { return _map_info; }
        }
        
    }

    /// <summary>
    /// Four optional detail payloads with no type field, any or all of which may be null. A reader
    /// can tell which detail arrived only by checking which property is non-null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapPointDetail")]
    public class MapPointDetail : global::ProtoBuf.IExtensible
    {
        public MapPointDetail() {}
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        
        private ResourceInfoDetail _resDetail = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resDetail", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ResourceInfoDetail resDetail
        {
            get { return _resDetail; }
            set { _resDetail = value; }
        }
        private TribecastleDetail _tribeDetail = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tribeDetail", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public TribecastleDetail tribeDetail
        {
            get { return _tribeDetail; }
            set { _tribeDetail = value; }
        }
        private MonsterInfo _monsterDetail = null;
        /// <summary>
        /// monsterDetail reuses MonsterInfo, the same type PointInfo carries at monster_info, so
        /// one MonsterInfo instance can be assigned to either.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"monsterDetail", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public MonsterInfo monsterDetail
        {
            get { return _monsterDetail; }
            set { _monsterDetail = value; }
        }
        private RelicInfoDetail _relicDetail = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"relicDetail", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public RelicInfoDetail relicDetail
        {
            get { return _relicDetail; }
            set { _relicDetail = value; }
        }
        
    }

    /// <summary>
    /// Three required values: an unsigned kingID and a signed grid cell.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapPos")]
    public class MapPos : global::ProtoBuf.IExtensible
    {
        public MapPos() {}
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
                
        private uint _kingID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"kingID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint kingID
        {
            get { return _kingID; }
            set { _kingID = value; }
        }
        private int _gird_x;
        /// <summary>
        /// Grid coordinates are signed ints, so negative cells can be sent, but each negative value
        /// costs ten bytes under TwosComplement where a small positive value costs one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gird_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gird_x
        {
            get { return _gird_x; }
            set { _gird_x = value; }
        }
        private int _gird_y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gird_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gird_y
        {
            get { return _gird_y; }
            set { _gird_y = value; }
        }
    }

    /// <summary>
    /// Six required fields: two unsigned ids, two signed coordinates, a name string and an int
    /// type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C_Info")]
    public class C_Info : global::ProtoBuf.IExtensible
    {
        public C_Info() {}
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        
        private uint _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private uint _kingid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"kingid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint kingid
        {
            get { return _kingid; }
            set { _kingid = value; }
        }
        private int _xID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"xID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int xID
        {
            get { return _xID; }
            set { _xID = value; }
        }
        private int _yID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"yID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int yID
        {
            get { return _yID; }
            set { _yID = value; }
        }
        private string _cName;
        /// <summary>
        /// Strings go out as a length-prefixed UTF-8 value under key (5 &lt;&lt; 3) | 2 = 0x2A. A
        /// two-character ASCII name, for example, is 0x2A 0x02 followed by its two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cName
        {
            get { return _cName; }
            set { _cName = value; }
        }
        private int _cType;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"cType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cType
        {
            get { return _cType; }
            set { _cType = value; }
        }
    }

    /// <summary>
    /// Client request with a grid position, a server id and a user id. c2s_move_map_request
    /// declares the same four fields at the same tags with the same types, so for equal values the
    /// two serialize to identical bytes and cannot be told apart from the bytes alone.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_enter_map_request")]
    public class c2s_enter_map_request : global::ProtoBuf.IExtensible {
        public c2s_enter_map_request() {}		
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
		
		private int _gird_x;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gird_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gird_x
		{
			get { return _gird_x; }
			set { _gird_x = value; }
		}
		private int _gird_y;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gird_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gird_y
		{
			get { return _gird_y; }
			set { _gird_y = value; }
		}
		private uint _server_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint server_id
		{
			get { return _server_id; }
			set { _server_id = value; }
		}
		private ulong _user_id;
		/// <summary>
		/// A ulong varint takes one byte for values below 128 and up to ten bytes when the high
		/// bits are set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
	}
		
	/// <summary>
	/// Server reply with a server id, an error code and a ManyPointInfo. s2c_move_map_response has
	/// the same three tags and types, so the two share one byte layout.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_enter_map_response")]
	public class s2c_enter_map_response : global::ProtoBuf.IExtensible
	{
		public s2c_enter_map_response() {}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
		
		private uint _server_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint server_id
		{
			get { return _server_id; }
			set { _server_id = value; }
		}
		private uint _ErrCode;
		/// <summary>
		/// ErrCode is required, so a value of 0 is still written explicitly as 0x10 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ErrCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ErrCode
		{
			get { return _ErrCode; }
			set { _ErrCode = value; }
		}
		private ManyPointInfo _map_info = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ManyPointInfo map_info
		{
			get { return _map_info; }
			set { _map_info = value; }
		}
	}
	
	/// <summary>
	/// Matches c2s_enter_map_request field for field and tag for tag.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_move_map_request")]
	public class c2s_move_map_request : global::ProtoBuf.IExtensible {
		public c2s_move_map_request() {}		
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
		
		private int _gird_x;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gird_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gird_x
		{
			get { return _gird_x; }
			set { _gird_x = value; }
		}
		private int _gird_y;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gird_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gird_y
		{
			get { return _gird_y; }
			set { _gird_y = value; }
		}
		private uint _server_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint server_id
		{
			get { return _server_id; }
			set { _server_id = value; }
		}
		private ulong _user_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
	}
	
	/// <summary>
	/// Matches s2c_enter_map_response field for field and tag for tag.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_move_map_response")]
	public class s2c_move_map_response : global::ProtoBuf.IExtensible
	{
		public s2c_move_map_response() {}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
		
		private uint _server_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint server_id
		{
			get { return _server_id; }
			set { _server_id = value; }
		}
		private uint _ErrCode;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ErrCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ErrCode
		{
			get { return _ErrCode; }
			set { _ErrCode = value; }
		}
		private ManyPointInfo _map_info = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ManyPointInfo map_info
		{
			get { return _map_info; }
			set { _map_info = value; }
		}
	}
	
	/// <summary>
	/// Only the server and user ids are sent. Here they sit at tags 1 and 2, while the enter and
	/// move requests put them at tags 3 and 4, so code copying between these types must map fields
	/// by name, not by tag.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_leave_map_request")]
	public class c2s_leave_map_request : global::ProtoBuf.IExtensible {
		public c2s_leave_map_request() {}		
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
		
		private uint _server_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint server_id
		{
			get { return _server_id; }
			set { _server_id = value; }
		}
		private ulong _user_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
	}
	
	/// <summary>
	/// Carries only an error code, at tag 1, and no map data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_leave_map_response")]
	public class s2c_leave_map_response : global::ProtoBuf.IExtensible
	{
		public s2c_leave_map_response() {}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
		
		private uint _ErrCode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ErrCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ErrCode
		{
			get { return _ErrCode; }
			set { _ErrCode = value; }
		}
	}
	
	/// <summary>
	/// Carries a single ManyPointInfo at tag 1, with no event code and no server id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_new_mapobj_notify")]
	public class s2c_new_mapobj_notify : global::ProtoBuf.IExtensible
	{
		public s2c_new_mapobj_notify() {}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
		
		private ManyPointInfo _map_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ManyPointInfo map_info
		{
			get { return _map_info; }
			set { _map_info = value; }
		}
	}
	
	/// <summary>
	/// An unsigned event code at tag 1 followed by the affected points at tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_change_mapobj_notify")]
	public class s2c_change_mapobj_notify : global::ProtoBuf.IExtensible
	{
		public s2c_change_mapobj_notify() {}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
		
		private uint _event;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"event", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint @event
		{
			get { return _event; }
			set { _event = value; }
		}
		private ManyPointInfo _map_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ManyPointInfo map_info
		{
			get { return _map_info; }
			set { _map_info = value; }
		}
	}
	
	/// <summary>
	/// Client order naming a castle, a target cell, army entries, a hero, a MarchType and resource
	/// entries. mass_id is the only optional member; every scalar besides mass_id is required and
	/// written even at 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_march_request")]
	public class c2s_march_request : global::ProtoBuf.IExtensible
	{
		public c2s_march_request() {}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
		
		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _target_grid_x;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_grid_x
		{
			get { return _target_grid_x; }
			set { _target_grid_x = value; }
		}
		private int _target_grid_y;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_grid_y
		{
			get { return _target_grid_y; }
			set { _target_grid_y = value; }
		}
		private readonly global::System.Collections.Generic.List<ArmyInfo> _army_list = new global::System.Collections.Generic.List<ArmyInfo>();
		/// <summary>
		/// Repeated field at tag 4, written as one 0x22-keyed entry per ArmyInfo. It follows the
		/// same rules as the other read-only lists: fill it with Add, and an empty list sends
		/// nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ArmyInfo> army_list
		{
			get { return _army_list; }
		}
		private uint _hero_id;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		private MarchType _march_type;
		/// <summary>
		/// An enum under TwosComplement is written as the varint of its underlying integer value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"march_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public MarchType march_type
		{
			get { return _march_type; }
			set { _march_type = value; }
		}
		
		private readonly global::System.Collections.Generic.List<CollectRes> _rlist = new global::System.Collections.Generic.List<CollectRes>();
		/// <summary>
		/// Same list rules as army_list, with each CollectRes under key 0x3A.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name=@"rlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CollectRes> rlist
		{
			get { return _rlist; }
		}
		/// <summary>
		/// Optional with a default of 0: protobuf-net omits mass_id when it is 0, and a reader gets
		/// 0 back when the tag is absent, so 0 and not-sent cannot be told apart. A value of 7 goes
		/// out as 0x40 0x07.
		/// </summary>
		private uint _mass_id = default(uint);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"mass_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		public uint mass_id
		{
			get { return _mass_id; }
			set { _mass_id = value; }
		}
	}
	
	/// <summary>
	/// Reply to c2s_march_request: the castle, a marching id, time left, speed entries, an error
	/// code and an int colour value. Every member except the Speedlist list is required.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_march_response")]
	public class c2s_march_response : global::ProtoBuf.IExtensible
	{
		public c2s_march_response() {}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
		
		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private uint _marching_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint marching_id
		{
			get { return _marching_id; }
			set { _marching_id = value; }
		}
		private int _marching_left_time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"marching_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int marching_left_time
		{
			get { return _marching_left_time; }
			set { _marching_left_time = value; }
		}
		private readonly global::System.Collections.Generic.List<MarchSpeedInfo> _Speedlist = new global::System.Collections.Generic.List<MarchSpeedInfo>();
		/// <summary>
		/// Speed entries arrive as a repeated field in the order sent. An empty list reads back
		/// empty, not null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"Speedlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MarchSpeedInfo> Speedlist
		{
			get { return _Speedlist; }
		}
		private uint _error_code;
		/// <summary>
		/// error_code is required, so it is written even when 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private int _marching_color;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"marching_color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int marching_color
		{
			get { return _marching_color; }
			set { _marching_color = value; }
		}
	}

	/// <summary>
	/// Pushes one MarchInfo together with an int event code and the castle id. All three are
	/// required.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_marchinging_event_notify")]
	public class s2c_marchinging_event_notify : global::ProtoBuf.IExtensible
		{     
		public s2c_marchinging_event_notify() {}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
		
		/// <summary>
		/// This field has no initializer, but as a reference field it still starts as null, the
		/// same as the fields above that are set to null explicitly.
		/// </summary>
		private MarchInfo _marching_info;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public MarchInfo marching_info
		{
			get { return _marching_info; }
			set { _marching_info = value; }
		}
		private int _march_event;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"march_event", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int march_event
		{
			get { return _march_event; }
			set { _march_event = value; }
		}
		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
	}
}
