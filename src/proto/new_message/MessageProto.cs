/*
 * Declares protobuf-net contracts for messages sent between a game client and a server; the
 * classes only store values and hold no logic of their own. Every class pairs private backing
 * fields with public properties, and the number in each ProtoMember attribute, not the property
 * name, decides what goes on the wire. Renaming a property therefore keeps existing bytes
 * readable, while changing a number or a type breaks them. The league types nest:
 * league_base_info_ex holds a league_base_info, which, like league_simple_info, holds a
 * league_flag_info built from three ColorInfo values, and league_base_info also keeps a list of
 * league_rank_info. Objects share no state beyond these references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace proto.new_message
{
    /// <summary>
    /// Tags 1 and 2 are marked required, so protobuf-net writes them even when they are 0. Tag 3 is
    /// written only when extend differs from the empty string given in DefaultValue. A fresh
    /// instance therefore encodes as the four bytes 08 00 10 00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_heartbeat_response")]
    public class s2c_heartbeat_response : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Under TwosComplement a ulong is sent as a plain varint of seven-bit groups, so 300
        /// becomes AC 02. Values of 2^63 or more need the full ten bytes.
        /// </summary>
        private ulong _local_time;
        /// <summary>
        /// protobuf-net calls this parameterless constructor when it builds an instance while
        /// reading. Field initializers, such as the one on _extend, therefore run before any tag
        /// from the stream is applied.
        /// </summary>
        public s2c_heartbeat_response()
        {
        }

        /// <summary>
        /// The explicit IExtensible member ignores createIfMissing and returns null on every call,
        /// as it does in each class below.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        /// <summary>
        /// The key byte for tag 1 with the varint wire type is (1 &lt;&lt; 3) | 0 = 0x08. Name only
        /// labels the field in schema output and takes no part in reading or writing bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"local_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong local_time
        {
            get
            {
                return this._local_time;
            }
            set
            {
                this._local_time = value;
            }
        }
        private ulong _server_time;
        /// <summary>
        /// Tag 2 with the varint wire type gives the key byte (2 &lt;&lt; 3) | 0 = 0x10. A
        /// server_time of 0 is still written as 10 00 because the member is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"server_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong server_time
        {
            get
            {
                return this._server_time;
            }
            set
            {
                this._server_time = value;
            }
        }
        /// <summary>
        /// The string.Empty initializer matches the DefaultValue below. When tag 3 is absent from
        /// incoming bytes, the initializer's value stays, so readers see "" rather than null.
        /// </summary>
        private string _extend = string.Empty;
        /// <summary>
        /// Strings go out length-delimited in UTF-8 under the key (3 &lt;&lt; 3) | 2 = 0x1A, so
        /// extend = "ok" becomes 1A 02 6F 6B. Because IsRequired is false and a DefaultValue is
        /// given, an empty extend adds no bytes at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extend
        {
            get
            {
                return this._extend;
            }
            set
            {
                this._extend = value;
            }
        }
    }

    /// <summary>
    /// This message has a single field: a user_id of 5 encodes as 08 05. Because the field is
    /// required, a 0 is still written as 08 00 instead of leaving the payload empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_recreate_role_request")]
    public class c2s_recreate_role_request : global::ProtoBuf.IExtensible
    {
        private ulong _user_id;
        public c2s_recreate_role_request()
        {
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id
        {
            get
            {
                return this._user_id;
            }
            set
            {
                this._user_id = value;
            }
        }
    }
    /// <summary>
    /// Both fields are required 32-bit unsigned varints. Thirty-two bits split into seven-bit
    /// groups need at most five bytes, so each value costs one key byte plus one to five data
    /// bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_server_status_notify")]
    public class c2s_server_status_notify : global::ProtoBuf.IExtensible
    {
        private uint _serverID;
        public c2s_server_status_notify()
        {
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"serverID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint serverID
        {
            get
            {
                return this._serverID;
            }
            set
            {
                this._serverID = value;
            }
        }
        /// <summary>
        /// A status left at its initial 0 is written exactly like one set to 0. The bytes cannot
        /// tell the two apart, so a receiver sees 0 in both cases.
        /// </summary>
        private uint _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }
    }

    /// <summary>
    /// The message has eleven required tags: a uint at tag 1 and ten strings at tags 2 through 11.
    /// None of the string backing fields has an initializer, so each stays null on a new instance
    /// until it is assigned or read from the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_mobile_data_request")]
    public class c2s_mobile_data_request : global::ProtoBuf.IExtensible
    {
        private uint _role_id;
        public c2s_mobile_data_request()
        {
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint role_id
        {
            get
            {
                return this._role_id;
            }
            set
            {
                this._role_id = value;
            }
        }
        /// <summary>
        /// Unlike _extend in the heartbeat response, this field has no initializer and no
        /// DefaultValue, so a new instance holds null rather than "".
        /// </summary>
        private string _game_version;
        /// <summary>
        /// Tag 2 with the length-delimited wire type gives the key (2 &lt;&lt; 3) | 2 = 0x12, so
        /// "1.0" goes out as 12 03 31 2E 30. The length prefix counts UTF-8 bytes, not chars, so
        /// any character outside ASCII adds more than one to it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"game_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string game_version
        {
            get
            {
                return this._game_version;
            }
            set
            {
                this._game_version = value;
            }
        }
        private string _pack_name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"pack_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string pack_name
        {
            get
            {
                return this._pack_name;
            }
            set
            {
                this._pack_name = value;
            }
        }
        /// <summary>
        /// channel_id is carried as a string, not a number, so digits in it are sent as text, one
        /// byte per digit, behind a length prefix.
        /// </summary>
        private string _channel_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"channel_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string channel_id
        {
            get
            {
                return this._channel_id;
            }
            set
            {
                this._channel_id = value;
            }
        }
        private string _IDFA;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"IDFA", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string IDFA
        {
            get
            {
                return this._IDFA;
            }
            set
            {
                this._IDFA = value;
            }
        }
        private string _android_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"android_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string android_id
        {
            get
            {
                return this._android_id;
            }
            set
            {
                this._android_id = value;
            }
        }
        private string _google_aid;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"google_aid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string google_aid
        {
            get
            {
                return this._google_aid;
            }
            set
            {
                this._google_aid = value;
            }
        }
        private string _os_type;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"os_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string os_type
        {
            get
            {
                return this._os_type;
            }
            set
            {
                this._os_type = value;
            }
        }
        private string _os_version;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"os_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string os_version
        {
            get
            {
                return this._os_version;
            }
            set
            {
                this._os_version = value;
            }
        }
        private string _app_version;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"app_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string app_version
        {
            get
            {
                return this._app_version;
            }
            set
            {
                this._app_version = value;
            }
        }
        /// <summary>
        /// Tag 11 is the highest here and still gets a one-byte key, since tags 1 to 15 fit in one
        /// byte: (11 &lt;&lt; 3) | 2 = 0x5A.
        /// </summary>
        private string _device_model;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"device_model", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string device_model
        {
            get
            {
                return this._device_model;
            }
            set
            {
                this._device_model = value;
            }
        }
    }
    /// <summary>
    /// The message has nineteen tags mixing uint, int, long, ulong, strings, a nested
    /// league_flag_info at tag 7 and a repeated league_rank_info at tag 13. Tags 16 to 19 are past
    /// the one-byte key range, so each of their keys takes two bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"league_base_info")]
    public class league_base_info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Uses the same uint type as league_id in league_member_info and league_simple_info, so
        /// ids copied between them need no cast.
        /// </summary>
        private uint _league_id;
        public league_base_info()
        {
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get
            {
                return this._league_id;
            }
            set
            {
                this._league_id = value;
            }
        }
        private uint _league_kingdom;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"league_kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_kingdom
        {
            get
            {
                return this._league_kingdom;
            }
            set
            {
                this._league_kingdom = value;
            }
        }
        private string _league_name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_name
        {
            get
            {
                return this._league_name;
            }
            set
            {
                this._league_name = value;
            }
        }
        private string _league_tag;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_tag
        {
            get
            {
                return this._league_tag;
            }
            set
            {
                this._league_tag = value;
            }
        }
        private string _league_title;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"league_title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_title
        {
            get
            {
                return this._league_title;
            }
            set
            {
                this._league_title = value;
            }
        }
        /// <summary>
        /// Signed ints under TwosComplement are not zigzag-encoded, so a negative value takes ten
        /// data bytes: -1 becomes FF FF FF FF FF FF FF FF FF 01. A 1 takes just 01.
        /// </summary>
        private int _league_level;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"league_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_level
        {
            get
            {
                return this._league_level;
            }
            set
            {
                this._league_level = value;
            }
        }
        /// <summary>
        /// This field has no initializer, so it is null until assigned or read. When written, the
        /// whole league_flag_info becomes one length-delimited block under the key (7 &lt;&lt; 3) |
        /// 2 = 0x3A, with its byte length in front and its ColorInfo values nested inside.
        /// </summary>
        private league_flag_info _league_emblem;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"league_emblem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_flag_info league_emblem
        {
            get
            {
                return this._league_emblem;
            }
            set
            {
                this._league_emblem = value;
            }
        }
        private string _league_declar;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"league_declar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_declar
        {
            get
            {
                return this._league_declar;
            }
            set
            {
                this._league_declar = value;
            }
        }
        /// <summary>
        /// This is a signed 32-bit int, so it holds values up to 2,147,483,647. The same ten-byte
        /// cost for negatives applies as for _league_level.
        /// </summary>
        private int _league_createtime;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"league_createtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_createtime
        {
            get
            {
                return this._league_createtime;
            }
            set
            {
                this._league_createtime = value;
            }
        }
        private int _league_autoaccept;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"league_autoaccept", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_autoaccept
        {
            get
            {
                return this._league_autoaccept;
            }
            set
            {
                this._league_autoaccept = value;
            }
        }
        /// <summary>
        /// This value is a long, while leader_power at tag 16 is an int. A league total can
        /// therefore exceed 2,147,483,647 but the leader's value cannot, and moving league_power
        /// into leader_power needs an explicit cast that, unchecked, drops the high 32 bits.
        /// </summary>
        private long _league_power;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"league_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long league_power
        {
            get
            {
                return this._league_power;
            }
            set
            {
                this._league_power = value;
            }
        }
        private int _league_mbercount;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"league_mbercount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_mbercount
        {
            get
            {
                return this._league_mbercount;
            }
            set
            {
                this._league_mbercount = value;
            }
        }
        /// <summary>
        /// The list is created with the object and has no setter, so callers fill it through
        /// league_rank.Add. protobuf-net adds each decoded tag-13 entry to this same list. Each
        /// entry is written as its own block under key 0x6A, and an empty list writes nothing.
        /// Merging bytes into an instance that already has entries appends to them rather than
        /// replacing them.
        /// </summary>
        private readonly List<league_rank_info> _league_rank = new List<league_rank_info>();
        [global::ProtoBuf.ProtoMember(13, Name = @"league_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<league_rank_info> league_rank
        {
            get
            {
                return this._league_rank;
            }
        }
        /// <summary>
        /// Uses the same ulong type as user_id in league_member_info, so the two compare without
        /// conversion.
        /// </summary>
        private ulong _leader_userid;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"leader_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong leader_userid
        {
            get
            {
                return this._leader_userid;
            }
            set
            {
                this._leader_userid = value;
            }
        }
        private string _leader_name;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string leader_name
        {
            get
            {
                return this._leader_name;
            }
            set
            {
                this._leader_name = value;
            }
        }
        private int _leader_power;
        /// <summary>
        /// Tag 16 is the first tag to need a two-byte key: (16 &lt;&lt; 3) | 0 = 128, which as a
        /// varint is 80 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"leader_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leader_power
        {
            get
            {
                return this._leader_power;
            }
            set
            {
                this._leader_power = value;
            }
        }
        private int _leader_iconid;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"leader_iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leader_iconid
        {
            get
            {
                return this._leader_iconid;
            }
            set
            {
                this._leader_iconid = value;
            }
        }
        private int _league_language;
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"league_language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_language
        {
            get
            {
                return this._league_language;
            }
            set
            {
                this._league_language = value;
            }
        }
        private int _league_army_color;
        /// <summary>
        /// The key for tag 19 is (19 &lt;&lt; 3) | 0 = 152, sent as 98 01, followed by the value's
        /// varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"league_army_color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_army_color
        {
            get
            {
                return this._league_army_color;
            }
            set
            {
                this._league_army_color = value;
            }
        }
    }

    /// <summary>
    /// Wraps a league_base_info at tag 1, adds a required int at tag 2 and an optional string at
    /// tag 3. The wrapped object is written as one length-delimited block under key 0x0A, so the
    /// whole nineteen-tag payload sits inside it with its length in front.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"league_base_info_ex")]
    public class league_base_info_ex : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This field is null on a new instance; it stays null unless it is assigned or tag 1 is
        /// read from the wire.
        /// </summary>
        private league_base_info _base_info;
        /// <summary>
        /// This field is declared apart from its property, but source order has no effect on
        /// encoding; only the tag number 2 in its attribute places it.
        /// </summary>
        private int _declare_war;
        public league_base_info_ex()
        {
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"base_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_base_info base_info
        {
            get
            {
                return this._base_info;
            }
            set
            {
                this._base_info = value;
            }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"declare_war", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int declare_war
        {
            get
            {
                return this._declare_war;
            }
            set
            {
                this._declare_war = value;
            }
        }
        /// <summary>
        /// This field works like extend in the heartbeat response: it starts as "" and is left out
        /// of the bytes whenever it still equals the DefaultValue below.
        /// </summary>
        private string _reverse = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reverse
        {
            get
            {
                return this._reverse;
            }
            set
            {
                this._reverse = value;
            }
        }
    }

    /// <summary>
    /// This is the entry type stored in league_base_info.league_rank, with three required fields.
    /// Each entry is encoded on its own, so a list of three entries gives three separate tag-13
    /// blocks.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"league_rank_info")]
    public class league_rank_info : global::ProtoBuf.IExtensible
    {
        private int _rank_level;
        public league_rank_info()
        {
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rank_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_level
        {
            get
            {
                return this._rank_level;
            }
            set
            {
                this._rank_level = value;
            }
        }
        private string _rank_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"rank_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string rank_name
        {
            get
            {
                return this._rank_name;
            }
            set
            {
                this._rank_name = value;
            }
        }
        /// <summary>
        /// This is an int, not a bool, so whatever number is assigned is sent as a varint; nothing
        /// here limits it to 0 and 1.
        /// </summary>
        private int _is_default;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"is_default", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_default
        {
            get
            {
                return this._is_default;
            }
            set
            {
                this._is_default = value;
            }
        }
    }

    /// <summary>
    /// The message has ten required fields. Its rank_level uses the same int type as rank_level in
    /// league_rank_info, and its league_id the same uint as the other league types. Nothing in
    /// these classes links the values, so matching a member to a rank entry is left to the code
    /// that reads them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"league_member_info")]
    public class league_member_info : global::ProtoBuf.IExtensible
    {
        private ulong _user_id;
        public league_member_info()
        {
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id
        {
            get
            {
                return this._user_id;
            }
            set
            {
                this._user_id = value;
            }
        }
        private string _user_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string user_name
        {
            get
            {
                return this._user_name;
            }
            set
            {
                this._user_name = value;
            }
        }
        /// <summary>
        /// Because this field is required, a member with league_id 0 still sends 18 00 under tag 3,
        /// so a receiver can always read a value.
        /// </summary>
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get
            {
                return this._league_id;
            }
            set
            {
                this._league_id = value;
            }
        }
        private int _rank_level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"rank_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_level
        {
            get
            {
                return this._rank_level;
            }
            set
            {
                this._rank_level = value;
            }
        }
        private int _kill_num;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"kill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kill_num
        {
            get
            {
                return this._kill_num;
            }
            set
            {
                this._kill_num = value;
            }
        }
        private int _head_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"head_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int head_id
        {
            get
            {
                return this._head_id;
            }
            set
            {
                this._head_id = value;
            }
        }
        private string _sign_info;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"sign_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sign_info
        {
            get
            {
                return this._sign_info;
            }
            set
            {
                this._sign_info = value;
            }
        }
        private int _user_power;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"user_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int user_power
        {
            get
            {
                return this._user_power;
            }
            set
            {
                this._user_power = value;
            }
        }
        /// <summary>
        /// Both login and logout times are plain ints, so no value above 2,147,483,647 fits. The
        /// bytes carry only the number, with no unit or zone.
        /// </summary>
        private int _last_logout_time;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"last_logout_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_logout_time
        {
            get
            {
                return this._last_logout_time;
            }
            set
            {
                this._last_logout_time = value;
            }
        }
        private int _last_login_time;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"last_login_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_login_time
        {
            get
            {
                return this._last_login_time;
            }
            set
            {
                this._last_login_time = value;
            }
        }
    }

    /// <summary>
    /// Many names overlap with league_base_info, but the tags differ: league_name is tag 2 here and
    /// tag 3 there, and tag 13 here is an int while there it is a repeated message. Bytes of one
    /// type cannot be decoded as the other, so data moves between them property by property.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"league_simple_info")]
    public class league_simple_info : global::ProtoBuf.IExtensible
    {
        private uint _league_id;
        public league_simple_info()
        {
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get
            {
                return this._league_id;
            }
            set
            {
                this._league_id = value;
            }
        }
        /// <summary>
        /// The string stays null until it is assigned or read; it is sent length-delimited under
        /// the key (2 &lt;&lt; 3) | 2 = 0x12.
        /// </summary>
        private string _league_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_name
        {
            get
            {
                return this._league_name;
            }
            set
            {
                this._league_name = value;
            }
        }
        private string _league_tag;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_tag
        {
            get
            {
                return this._league_tag;
            }
            set
            {
                this._league_tag = value;
            }
        }
        private league_flag_info _league_emblem;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"league_emblem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_flag_info league_emblem
        {
            get
            {
                return this._league_emblem;
            }
            set
            {
                this._league_emblem = value;
            }
        }
        private string _league_declar;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"league_declar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_declar
        {
            get
            {
                return this._league_declar;
            }
            set
            {
                this._league_declar = value;
            }
        }
        private long _league_power;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"league_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long league_power
        {
            get
            {
                return this._league_power;
            }
            set
            {
                this._league_power = value;
            }
        }
        private ulong _leader_userid;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"leader_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong leader_userid
        {
            get
            {
                return this._leader_userid;
            }
            set
            {
                this._leader_userid = value;
            }
        }
        private string _leader_name;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string leader_name
        {
            get
            {
                return this._leader_name;
            }
            set
            {
                this._leader_name = value;
            }
        }
        private int _leader_power;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"leader_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leader_power
        {
            get
            {
                return this._leader_power;
            }
            set
            {
                this._leader_power = value;
            }
        }
        private int _leader_iconid;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"leader_iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leader_iconid
        {
            get
            {
                return this._leader_iconid;
            }
            set
            {
                this._leader_iconid = value;
            }
        }
        private int _league_language;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"league_language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_language
        {
            get
            {
                return this._league_language;
            }
            set
            {
                this._league_language = value;
            }
        }
        private int _league_mbercount;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"league_mbercount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_mbercount
        {
            get
            {
                return this._league_mbercount;
            }
            set
            {
                this._league_mbercount = value;
            }
        }
        /// <summary>
        /// This is an int sent as a varint of whatever value it holds, with no limit to 0 and 1.
        /// </summary>
        private int _is_applyed;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"is_applyed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_applyed
        {
            get
            {
                return this._is_applyed;
            }
            set
            {
                this._is_applyed = value;
            }
        }
    }

    /// <summary>
    /// Holds four required ints. Nothing here limits them, so any int, including a negative one, is
    /// stored and sent, and a negative value costs ten bytes. A ColorInfo with all four at 0
    /// encodes as eight bytes: 08 00 10 00 18 00 20 00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ColorInfo")]
    public class ColorInfo : global::ProtoBuf.IExtensible
    {
        private int _color_type;
        public ColorInfo()
        {
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        /// <summary>
        /// color_type is tag 1 and comes first in the bytes; the three channel values follow at
        /// tags 2, 3 and 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"color_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color_type
        {
            get
            {
                return this._color_type;
            }
            set
            {
                this._color_type = value;
            }
        }
        /// <summary>
        /// A channel value of 200 needs two varint bytes, C8 01, because anything above 127 spills
        /// into a second seven-bit group.
        /// </summary>
        private int _color_r;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"color_r", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color_r
        {
            get
            {
                return this._color_r;
            }
            set
            {
                this._color_r = value;
            }
        }
        private int _color_g;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"color_g", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color_g
        {
            get
            {
                return this._color_g;
            }
            set
            {
                this._color_g = value;
            }
        }
        private int _color_b;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"color_b", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color_b
        {
            get
            {
                return this._color_b;
            }
            set
            {
                this._color_b = value;
            }
        }
    }

    /// <summary>
    /// Combines four required ints with three ColorInfo references at tags 3, 4 and 6. Each
    /// ColorInfo is written as a nested block, so an all-zero color at tag 3 appears as 1A 08
    /// followed by its eight bytes. The ColorInfo fields start as null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"league_flag_info")]
    public class league_flag_info : global::ProtoBuf.IExtensible
    {
        private int _flag_form;
        public league_flag_info()
        {
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"flag_form", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flag_form
        {
            get
            {
                return this._flag_form;
            }
            set
            {
                this._flag_form = value;
            }
        }
        private int _flag_pattern;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"flag_pattern", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flag_pattern
        {
            get
            {
                return this._flag_pattern;
            }
            set
            {
                this._flag_pattern = value;
            }
        }
        /// <summary>
        /// The fully qualified type proto.new_message.ColorInfo is the same ColorInfo declared in
        /// this namespace; the qualification changes nothing in the encoding.
        /// </summary>
        private proto.new_message.ColorInfo _flag_bf_color1;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"flag_bf_color1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public proto.new_message.ColorInfo flag_bf_color1
        {
            get
            {
                return this._flag_bf_color1;
            }
            set
            {
                this._flag_bf_color1 = value;
            }
        }
        /// <summary>
        /// If the same ColorInfo object is assigned to both color fields, it is written twice as
        /// separate blocks. Reading the bytes back gives two distinct objects that no longer share
        /// changes.
        /// </summary>
        private proto.new_message.ColorInfo _flag_bf_color2;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"flag_bf_color2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public proto.new_message.ColorInfo flag_bf_color2
        {
            get
            {
                return this._flag_bf_color2;
            }
            set
            {
                this._flag_bf_color2 = value;
            }
        }
        private int _flag_icon;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"flag_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flag_icon
        {
            get
            {
                return this._flag_icon;
            }
            set
            {
                this._flag_icon = value;
            }
        }
        private proto.new_message.ColorInfo _flag_icon_color;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"flag_icon_color", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public proto.new_message.ColorInfo flag_icon_color
        {
            get
            {
                return this._flag_icon_color;
            }
            set
            {
                this._flag_icon_color = value;
            }
        }
        private int _flag_effect;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"flag_effect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flag_effect
        {
            get
            {
                return this._flag_effect;
            }
            set
            {
                this._flag_effect = value;
            }
        }
    }
    /// <summary>
    /// The message has ten required fields mixing ulong ids, ints and one string. cur_help_count
    /// and max_help_count are independent ints, and nothing in the class keeps one at or below the
    /// other; both are sent as assigned.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"league_help_info")]
    public class league_help_info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A ulong id under TwosComplement is a plain varint, so small ids stay short: 1 encodes as
        /// 08 01 under tag 1.
        /// </summary>
        private ulong _help_id;
        public league_help_info()
        {
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong help_id
        {
            get
            {
                return this._help_id;
            }
            set
            {
                this._help_id = value;
            }
        }
        private uint _city_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id
        {
            get
            {
                return this._city_id;
            }
            set
            {
                this._city_id = value;
            }
        }
        private int _operate_type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int operate_type
        {
            get
            {
                return this._operate_type;
            }
            set
            {
                this._operate_type = value;
            }
        }
        private int _pox_index;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"pox_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pox_index
        {
            get
            {
                return this._pox_index;
            }
            set
            {
                this._pox_index = value;
            }
        }
        private int _config_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int config_id
        {
            get
            {
                return this._config_id;
            }
            set
            {
                this._config_id = value;
            }
        }
        /// <summary>
        /// Uses the same ulong type as user_id in league_member_info, so an applicant can be
        /// compared with a member id directly.
        /// </summary>
        private ulong _applicant_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"applicant_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong applicant_id
        {
            get
            {
                return this._applicant_id;
            }
            set
            {
                this._applicant_id = value;
            }
        }
        private string _applicant_name;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"applicant_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string applicant_name
        {
            get
            {
                return this._applicant_name;
            }
            set
            {
                this._applicant_name = value;
            }
        }
        private int _rank_level;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"rank_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_level
        {
            get
            {
                return this._rank_level;
            }
            set
            {
                this._rank_level = value;
            }
        }
        /// <summary>
        /// This is a signed int, so a negative count is stored and sent like any other value, at a
        /// cost of ten data bytes.
        /// </summary>
        private int _cur_help_count;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"cur_help_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_help_count
        {
            get
            {
                return this._cur_help_count;
            }
            set
            {
                this._cur_help_count = value;
            }
        }
        private int _max_help_count;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"max_help_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_help_count
        {
            get
            {
                return this._max_help_count;
            }
            set
            {
                this._max_help_count = value;
            }
        }
    }

    /// <summary>
    /// Holds three required signed ints. grid_x and grid_y are not zigzag-encoded, so a grid_x of
    /// -1 takes eleven bytes with its key, against two bytes for a grid_x of 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"league_coord_info")]
    public class league_coord_info : global::ProtoBuf.IExtensible
    {
        private int _leaguer_type;
        public league_coord_info()
        {
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"leaguer_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leaguer_type
        {
            get
            {
                return this._leaguer_type;
            }
            set
            {
                this._leaguer_type = value;
            }
        }
        private int _grid_x;
        /// <summary>
        /// Tag 2 uses the varint wire type, giving key 0x10; grid_y follows under key 0x18.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grid_x
        {
            get
            {
                return this._grid_x;
            }
            set
            {
                this._grid_x = value;
            }
        }
        private int _grid_y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grid_y
        {
            get
            {
                return this._grid_y;
            }
            set
            {
                this._grid_y = value;
            }
        }
    }

    /// <summary>
    /// Two long values and an int, all required. Nothing here ties cur_boom to max_boom, so a
    /// cur_boom above max_boom is stored and sent unchanged.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"league_boom_info")]
    public class league_boom_info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// As a long varint, 1,000,000 encodes as C0 84 3D, three bytes, since its twenty
        /// significant bits fit in three seven-bit groups.
        /// </summary>
        private long _cur_boom;
        public league_boom_info()
        {
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cur_boom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long cur_boom
        {
            get
            {
                return this._cur_boom;
            }
            set
            {
                this._cur_boom = value;
            }
        }
        private long _max_boom;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"max_boom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long max_boom
        {
            get
            {
                return this._max_boom;
            }
            set
            {
                this._max_boom = value;
            }
        }
        /// <summary>
        /// recover_speed is an int while both boom values are long, so arithmetic mixing them is
        /// carried out in long, and storing a result back into this field needs an explicit cast.
        /// </summary>
        private int _recover_speed;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"recover_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recover_speed
        {
            get
            {
                return this._recover_speed;
            }
            set
            {
                this._recover_speed = value;
            }
        }
    }
}
