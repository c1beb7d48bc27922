/*
 * Declares protobuf-net message contracts, most of them request and response pairs that match by
 * name, plus one notification. Each class only holds data: every property maps to a wire tag
 * through its ProtoMember number. That number is what the other side decodes; the property name
 * and the Name string only matter to code and to generated schema text. Required scalars are
 * written on every send, optional ones marked DefaultValue are dropped when they equal that
 * default, and list properties are get-only collections that deserialization fills in place.
 */
namespace proto
{
  namespace new_message
  {

    /// <summary>
    /// Tags 1 to 6 are required and written on every send, even when zero, so a reader finds all
    /// six in each message. Tags 7 to 10 are optional: the sender leaves out each one whose value
    /// equals its DefaultValue, and the reader then keeps the zero or null set by the field
    /// initializers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_donate_info_response")]
    public class s2c_league_donate_info_response : global::ProtoBuf.IExtensible
    {
      
      /// <summary>
      /// Stored as a plain varint. A negative code such as -1 is sign-extended to 64 bits and takes
      /// ten bytes after the key, while 0 takes a single byte.
      /// </summary>
      private int _error_code;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int error_code
      {
        get { return _error_code; }
        set { _error_code = value; }
      }

      /// <summary>
      /// Signed int with TwosComplement, so a value of 0 costs two bytes in all (key 0x10 plus
      /// 0x00), and any negative value costs eleven.
      /// </summary>
      private int _march_time;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"march_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int march_time
      {
        get { return _march_time; }
        set { _march_time = value; }
      }

      /// <summary>
      /// For an unsigned member TwosComplement is an ordinary unsigned varint. For example, 300 is
      /// written as 0xAC 0x02 after the one-byte key 0x18, which is tag 3 shifted left by three
      /// with wire type 0.
      /// </summary>
      private uint _target_kingdom;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint target_kingdom
      {
        get { return _target_kingdom; }
        set { _target_kingdom = value; }
      }

      /// <summary>
      /// Grid coordinates are signed, so negative values survive the round trip. Because the format
      /// is TwosComplement rather than ZigZag, each negative coordinate takes ten bytes of payload.
      /// </summary>
      private int _target_grid_x;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int target_grid_x
      {
        get { return _target_grid_x; }
        set { _target_grid_x = value; }
      }

      private int _target_grid_y;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int target_grid_y
      {
        get { return _target_grid_y; }
        set { _target_grid_y = value; }
      }

      /// <summary>
      /// Declared uint here, while s2c_march_arrive_ntf declares its march_type as int, so code
      /// that moves the value between the two classes needs an explicit cast.
      /// </summary>
      private uint _march_type;
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"march_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint march_type
      {
        get { return _march_type; }
        set { _march_type = value; }
      }

      /// <summary>
      /// The initializer and the DefaultValue attribute must agree. The serializer compares against
      /// the attribute to decide whether to omit the field, and a reader that finds no tag 7 is
      /// left with the initializer's value. With both at 0, a res_Tax of 0 never reaches the wire
      /// and still reads back as 0.
      /// </summary>
      private int _res_Tax = default(int);
      [global::System.ComponentModel.DefaultValue(default(int))]
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"res_Tax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int res_Tax
      {
        get { return _res_Tax; }
        set { _res_Tax = value; }
      }

      /// <summary>
      /// A 64-bit signed value, so large totals fit, but a negative one still takes ten bytes. Zero
      /// is both the initializer and the default, so 0 is not sent.
      /// </summary>
      private long _res_max = default(long);
      [global::System.ComponentModel.DefaultValue(default(long))]
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"res_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long res_max
      {
        get { return _res_max; }
        set { _res_max = value; }
      }

      /// <summary>
      /// A nested message written length-delimited under key 0x4A (tag 9, wire type 2). When price
      /// is null the whole field is skipped. A reader that sees no tag 9 keeps null, so code
      /// reading price has to handle null first.
      /// </summary>
      private league_donate_price_info _price = null;
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(null)]
      public league_donate_price_info price
      {
        get { return _price; }
        set { _price = value; }
      }

      /// <summary>
      /// The attribute order differs from res_Tax but has no effect on the contract. As with the
      /// other optional ints, a value of 0 is not written.
      /// </summary>
      private int _price_update_ltime = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"price_update_ltime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int price_update_ltime
      {
        get { return _price_update_ltime; }
        set { _price_update_ltime = value; }
      }
      /// <summary>
      /// Returning null leaves protobuf-net no extension object in which to keep fields it does not
      /// recognise. Any extra tags in an incoming message are skipped on read and are absent if the
      /// object is serialized again. Every class in this document implements the method the same
      /// way.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
    }
  }
}

namespace proto
{
  namespace new_message
  {

    /// <summary>
    /// Its single required tag means even a type of 0 goes out as the two bytes 0x08 0x00, so this
    /// request is never an empty payload.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_build_upgrade_request")]
    public class c2s_league_build_upgrade_request : global::ProtoBuf.IExtensible
    {
      
      private uint _type;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint type
      {
        get { return _type; }
        set { _type = value; }
      }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
    }
  }
}

namespace proto
{
  namespace new_message
  {

    /// <summary>
    /// Pairs an error_code that is always present with an optional league_build that is omitted
    /// when null. Nothing forces tag 2 to arrive, so after reading, league_build may be null
    /// whatever error_code says.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_build_upgrade_response")]
    public class s2c_league_build_upgrade_response : global::ProtoBuf.IExtensible
    {
      
      private int _error_code;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int error_code
      {
        get { return _error_code; }
        set { _error_code = value; }
      }

      /// <summary>
      /// Unlike the required nested members elsewhere in this document, this one is optional with a
      /// null default. A reply built without assigning it carries only the error code.
      /// </summary>
      private league_build_info _league_build = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"league_build", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(null)]
      public league_build_info league_build
      {
        get { return _league_build; }
        set { _league_build = value; }
      }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
    }
  }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// The only member is a required nested message with no initializer. A newly constructed
        /// request holds null until a caller assigns flag_info.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_league_flag_request")]
        public class c2s_set_league_flag_request : global::ProtoBuf.IExtensible
        {
          private league_flag_info _flag_info;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"flag_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public league_flag_info flag_info
          {
            get { return _flag_info; }
            set { _flag_info = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {
        /// <summary>
        /// Here flag_info is marked required, unlike league_build in the upgrade response, so the
        /// contract expects it in every reply next to error_code. A new instance still starts with
        /// it null.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_league_flag_response")]
        public class s2c_set_league_flag_response : global::ProtoBuf.IExtensible
        {
          
          private int _error_code;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int error_code
          {
            get { return _error_code; }
            set { _error_code = value; }
          }

          /// <summary>
          /// The nested message is written length-delimited under key 0x12 (tag 2, wire type 2).
          /// Its own fields are encoded inside that length prefix.
          /// </summary>
          private league_flag_info _flag_info;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"flag_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public league_flag_info flag_info
          {
            get { return _flag_info; }
            set { _flag_info = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {
        /// <summary>
        /// Both members are required, so search_type goes out even when 0, and search_name is
        /// always written as a length-prefixed UTF-8 string.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_search_player_or_league_request")]
        public class c2s_search_player_or_league_request : global::ProtoBuf.IExtensible
        {
          
          private int _search_type;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"search_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int search_type
          {
            get { return _search_type; }
            set { _search_type = value; }
          }

          /// <summary>
          /// An empty search_name still produces the two bytes 0x12 0x00 (key for tag 2, length 0),
          /// because the field is required. Non-ASCII characters take more than one byte each, so
          /// the length prefix counts bytes, not characters.
          /// </summary>
          private string _search_name;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"search_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public string search_name
          {
            get { return _search_name; }
            set { _search_name = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {
        /// <summary>
        /// Carries a required search_type next to two repeated lists. A list with no items writes
        /// nothing for its tag, so a reply with no hits is just the search_type field.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_search_player_or_league_response")]
        public class s2c_search_player_or_league_response : global::ProtoBuf.IExtensible
        {
          
          private int _search_type;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"search_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int search_type
          {
            get { return _search_type; }
            set { _search_type = value; }
          }

          /// <summary>
          /// Get-only and created once by the initializer. protobuf-net adds decoded items to this
          /// existing list rather than replacing it, so deserializing into an instance that already
          /// holds entries appends to them. Each SearchPlayerInfo goes on the wire as its own tag-2
          /// record.
          /// </summary>
          private readonly global::System.Collections.Generic.List<SearchPlayerInfo> _player_list = new global::System.Collections.Generic.List<SearchPlayerInfo>();
          [global::ProtoBuf.ProtoMember(2, Name=@"player_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public global::System.Collections.Generic.List<SearchPlayerInfo> player_list
          {
            get
            { return _player_list; }
          }

          /// <summary>
          /// Same pattern as player_list, on tag 3. Items are written in list order and read back
          /// in that order, and player records and league records stay separate because their tags
          /// differ.
          /// </summary>
          private readonly global::System.Collections.Generic.List<SearchLeagueInfo> _league_list = new global::System.Collections.Generic.List<SearchLeagueInfo>();
          [global::ProtoBuf.ProtoMember(3, Name=@"league_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public global::System.Collections.Generic.List<SearchLeagueInfo> league_list
          {
            get
            { return _league_list; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {
        /// <summary>
        /// All three members are required and written on every send, in tag order.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_block_player_or_league_request")]
        public class c2s_block_player_or_league_request : global::ProtoBuf.IExtensible
        {
          
          private int _opt_type;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"opt_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int opt_type
          {
            get { return _opt_type; }
            set { _opt_type = value; }
          }

          private int _block_type;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"block_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int block_type
          {
            get { return _block_type; }
            set { _block_type = value; }
          }

          /// <summary>
          /// A 64-bit unsigned varint: ids up to 127 take one byte, and ids at 2^63 or above take
          /// the full ten bytes.
          /// </summary>
          private ulong _opt_id;
          [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"opt_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public ulong opt_id
          {
            get { return _opt_id; }
            set { _opt_id = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {
        /// <summary>
        /// Only error_code is required. opt_type, block_type and opt_id are optional with zero
        /// defaults, so a reply where they are all zero and the error code is 0 encodes as just
        /// 0x08 0x00.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_block_player_or_league_response")]
        public class s2c_block_player_or_league_response : global::ProtoBuf.IExtensible
        {
          
          private int _error_code;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int error_code
          {
            get { return _error_code; }
            set { _error_code = value; }
          }

          /// <summary>
          /// Same name and tag type as opt_type in the request, but on tag 2 here instead of tag 1.
          /// The two messages share field names, not tag numbers.
          /// </summary>
          private int _opt_type = default(int);
          [global::System.ComponentModel.DefaultValue(default(int))]
          [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"opt_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int opt_type
          {
            get { return _opt_type; }
            set { _opt_type = value; }
          }

          private int _block_type = default(int);
          [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"block_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          [global::System.ComponentModel.DefaultValue(default(int))]
          public int block_type
          {
            get { return _block_type; }
            set { _block_type = value; }
          }

          private ulong _opt_id = default(ulong);
          [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"opt_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          [global::System.ComponentModel.DefaultValue(default(ulong))]
          public ulong opt_id
          {
            get { return _opt_id; }
            set { _opt_id = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {
        /// <summary>
        /// Has no members, so an instance serializes to an empty payload, and an empty payload
        /// deserializes into a new instance. Only the contract type tells it apart from other empty
        /// messages.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_block_player_and_league_request")]
        public class c2s_get_block_player_and_league_request : global::ProtoBuf.IExtensible
        {
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {
        /// <summary>
        /// Each result is wrapped in a single required nested message, whereas
        /// s2c_search_player_or_league_response uses repeated fields directly. Both properties
        /// start null on a new instance.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_block_player_and_league_response")]
        public class s2c_get_block_player_and_league_response : global::ProtoBuf.IExtensible
        {
          
          /// <summary>
          /// The SearchPlayerList and SearchLeagueList types are not shown, so how their contents
          /// are laid out is decided by their own contracts, not by this class.
          /// </summary>
          private SearchPlayerList _player_list;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public SearchPlayerList player_list
          {
            get { return _player_list; }
            set { _player_list = value; }
          }

          private SearchLeagueList _league_list;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public SearchLeagueList league_list
          {
            get { return _league_list; }
            set { _league_list = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// The one required signed int is written even when 0. Its meaning as a number is not
        /// defined in this class.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_league_language_request")]
        public class c2s_set_league_language_request : global::ProtoBuf.IExtensible
        {
            
            private int _language;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int language
            {
                get { return _language; }
                set { _language = value; }
            }
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// Both error_code and language are required, so a well-formed reply contains tags 1 and 2
        /// on every send, whatever the error code.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_league_language_response")]
        public class s2c_set_league_language_response : global::ProtoBuf.IExtensible
        {
          
          private int _error_code;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int error_code
          {
            get { return _error_code; }
            set { _error_code = value; }
          }

          private int _language;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int language
          {
            get { return _language; }
            set { _language = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// Holds one required unsigned id at tag 1, sent even when 0.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_aid_army_request")]
        public class c2s_get_aid_army_request : global::ProtoBuf.IExtensible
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
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// Has no error field. The reply is only a repeated list of PlayerAidArmy entries, so an
        /// empty list gives an empty payload, the same bytes as an empty request.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_aid_army_response")]
        public class s2c_get_aid_army_response : global::ProtoBuf.IExtensible
        {
          
          /// <summary>
          /// A read-only collection that deserialization fills by appending. Reuse a fresh instance
          /// for each decode, or entries from an earlier message remain in the list.
          /// </summary>
          private readonly global::System.Collections.Generic.List<PlayerAidArmy> _player_aid_list = new global::System.Collections.Generic.List<PlayerAidArmy>();
          [global::ProtoBuf.ProtoMember(1, Name=@"player_aid_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public global::System.Collections.Generic.List<PlayerAidArmy> player_aid_list
          {
            get
            { return _player_aid_list; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// Its layout is identical to c2s_get_aid_army_request: one required uint at tag 1. For
        /// equal castle_id values the two messages produce the same bytes, and only the contract
        /// type chosen by the caller separates them.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_check_aid_army_request")]
        public class c2s_check_aid_army_request : global::ProtoBuf.IExtensible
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
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// Tag 1 is named error_id here, while most responses in this document name it error_code.
        /// The wire carries only the tag number, so the difference shows up only in code and schema
        /// names.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_check_aid_army_response")]
        public class s2c_check_aid_army_response : global::ProtoBuf.IExtensible
        {
          
          private int _error_id;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int error_id
          {
            get { return _error_id; }
            set { _error_id = value; }
          }

          private uint _castle_id;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint castle_id
          {
            get { return _castle_id; }
            set { _castle_id = value; }
          }

          /// <summary>
          /// A signed int, so a negative left_cap encodes and decodes without error but takes ten
          /// bytes on the wire.
          /// </summary>
          private int _left_cap;
          [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_cap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int left_cap
          {
            get { return _left_cap; }
            set { _left_cap = value; }
          }

          /// <summary>
          /// A required nested LocalInfo message with no initializer. A new instance holds null
          /// until it is assigned.
          /// </summary>
          private LocalInfo _local;
          [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"local", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public LocalInfo local
          {
            get { return _local; }
            set { _local = value; }
          }

          /// <summary>
          /// Initialised to the empty string to match DefaultValue(""). An empty reserve is not
          /// written, and one that is absent reads back as that empty string rather than as null.
          /// </summary>
          private string _reserve = "";
          [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
          [global::System.ComponentModel.DefaultValue("")]
          public string reserve
          {
            get { return _reserve; }
            set { _reserve = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// A notification with no matching request among these contracts. Its only required member
        /// is march_type, so the smallest instance is two bytes.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_march_arrive_ntf")]
        public class s2c_march_arrive_ntf : global::ProtoBuf.IExtensible
        {
          
          private int _march_type;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"march_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int march_type
          {
            get { return _march_type; }
            set { _march_type = value; }
          }

          /// <summary>
          /// Follows the same empty-string default pattern as reserve in
          /// s2c_check_aid_army_response, and is skipped on the wire when empty.
          /// </summary>
          private string _reserve = "";
          [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
          [global::System.ComponentModel.DefaultValue("")]
          public string reserve
          {
            get { return _reserve; }
            set { _reserve = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// Two required unsigned ids at tags 1 and 2, both written on every send in that order.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_aid_army_call_back_request")]
        public class c2s_aid_army_call_back_request : global::ProtoBuf.IExtensible
        {
          
          private uint _role_id;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint role_id
          {
            get { return _role_id; }
            set { _role_id = value; }
          }

          private uint _target_id;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint target_id
          {
            get { return _target_id; }
            set { _target_id = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// Carries a single required int, so even a reply of 0 costs two bytes: 0x08 0x00.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_aid_army_call_back_response")]
        public class s2c_aid_army_call_back_response : global::ProtoBuf.IExtensible
        {
          
          private int _error_code;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int error_code
          {
            get { return _error_code; }
            set { _error_code = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// The third contract whose only member is a required uint castle_id at tag 1. Its payload
        /// cannot be told apart from the other two without the message type.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_aid_army_all_repatriate_request")]
        public class c2s_aid_army_all_repatriate_request : global::ProtoBuf.IExtensible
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
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// Has the same one-field shape as s2c_aid_army_call_back_response.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_aid_army_all_repatriate_response")]
        public class s2c_aid_army_all_repatriate_response : global::ProtoBuf.IExtensible
        {
          
          private int _error_code;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int error_code
          {
            get { return _error_code; }
            set { _error_code = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// league_id and tech_id are both required unsigned varints. A tech_id of 0 is sent as 0,
        /// not left out.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_league_target_tech_request")]
        public class c2s_set_league_target_tech_request : global::ProtoBuf.IExtensible
        {
          
          private uint _league_id;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint league_id
          {
            get { return _league_id; }
            set { _league_id = value; }
          }

          private uint _tech_id;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tech_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint tech_id
          {
            get { return _tech_id; }
            set { _tech_id = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// error_code, league_id and league_tech are all required.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_league_target_tech_response")]
        public class s2c_set_league_target_tech_response : global::ProtoBuf.IExtensible
        {
          
          private int _error_code;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int error_code
          {
            get { return _error_code; }
            set { _error_code = value; }
          }

          private uint _league_id;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint league_id
          {
            get { return _league_id; }
            set { _league_id = value; }
          }

          /// <summary>
          /// Has no initializer and is null on a new instance, so code that fills a reply assigns
          /// it explicitly.
          /// </summary>
          private LeagueTechnology _league_tech;
          [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_tech", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public LeagueTechnology league_tech
          {
            get { return _league_tech; }
            set { _league_tech = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// Holds a single required league_id. The contract name is used exactly as spelled, so
        /// changing its spelling changes the name that schema output shows.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_refulsh_league_system_tech_request")]
        public class c2s_refulsh_league_system_tech_request : global::ProtoBuf.IExtensible
        {
          
          private uint _league_id;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint league_id
          {
            get { return _league_id; }
            set { _league_id = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// Returns sys_tech as a repeated list, whereas the set-target and upgrade responses carry
        /// a single LeagueTechnology. Each element here is its own tag-3 record.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_refulsh_league_system_tech_response")]
        public class s2c_refulsh_league_system_tech_response : global::ProtoBuf.IExtensible
        {
          
          private int _error_code;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int error_code
          {
            get { return _error_code; }
            set { _error_code = value; }
          }

          private uint _league_id;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint league_id
          {
            get { return _league_id; }
            set { _league_id = value; }
          }

          /// <summary>
          /// Get-only. protobuf-net appends decoded LeagueTechnology items to this list, and an
          /// empty list writes nothing for tag 3.
          /// </summary>
          private readonly global::System.Collections.Generic.List<LeagueTechnology> _sys_tech = new global::System.Collections.Generic.List<LeagueTechnology>();
          [global::ProtoBuf.ProtoMember(3, Name=@"sys_tech", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public global::System.Collections.Generic.List<LeagueTechnology> sys_tech
          {
            get
            { return _sys_tech; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// Has the same two required uint tags as c2s_set_league_target_tech_request, so for equal
        /// ids the two payloads are byte-for-byte identical.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_upgrade_league_tech_request")]
        public class c2s_upgrade_league_tech_request : global::ProtoBuf.IExtensible
        {
          
          private uint _league_id;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint league_id
          {
            get { return _league_id; }
            set { _league_id = value; }
          }

          private uint _tech_id;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tech_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint tech_id
          {
            get { return _tech_id; }
            set { _tech_id = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// All three members are required, and tech_info holds one nested LeagueTechnology.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_upgrade_league_tech_response")]
        public class s2c_upgrade_league_tech_response : global::ProtoBuf.IExtensible
        {
          
          private int _error_code;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int error_code
          {
            get { return _error_code; }
            set { _error_code = value; }
          }

          private uint _league_id;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint league_id
          {
            get { return _league_id; }
            set { _league_id = value; }
          }

          /// <summary>
          /// Starts null like league_tech in the set-target response, so it needs an explicit
          /// assignment before sending.
          /// </summary>
          private LeagueTechnology _tech_info;
          [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tech_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public LeagueTechnology tech_info
          {
            get { return _tech_info; }
            set { _tech_info = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// Its only member is a required string named reverse.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_build_shop_list_request")]
        public class c2s_league_build_shop_list_request : global::ProtoBuf.IExtensible
        {
          
          /// <summary>
          /// Has no initializer, so it is null on a new instance. This differs from the optional
          /// reserve members, which start with an initializer that matches their DefaultValue.
          /// </summary>
          private string _reverse;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public string reverse
          {
            get { return _reverse; }
            set { _reverse = value; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}

namespace proto {
    namespace new_message {

        /// <summary>
        /// Combines the required error_code and left_time with a repeated list of shop_item
        /// records.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_build_shop_list_response")]
        public class s2c_league_build_shop_list_response : global::ProtoBuf.IExtensible
        {
          
          private int _error_code;
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int error_code
          {
            get { return _error_code; }
            set { _error_code = value; }
          }

          /// <summary>
          /// A signed int written on every send, so a left_time of 0 still appears as tag 2 with
          /// value 0.
          /// </summary>
          private int _left_time;
          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int left_time
          {
            get { return _left_time; }
            set { _left_time = value; }
          }

          /// <summary>
          /// Get-only, like the other lists in this document. Decoded shop_item records are
          /// appended in wire order, and an empty list adds no bytes after the two required fields.
          /// </summary>
          private readonly global::System.Collections.Generic.List<shop_item> _item_list = new global::System.Collections.Generic.List<shop_item>();
          [global::ProtoBuf.ProtoMember(3, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public global::System.Collections.Generic.List<shop_item> item_list
          {
            get
            { return _item_list; }
          }
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        }
    }
}
