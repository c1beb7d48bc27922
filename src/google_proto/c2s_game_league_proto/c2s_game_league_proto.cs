#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace google_proto.c2s_game_league_proto
{

    /// <summary>
    /// Pairs an inviter_data and an invitee_data as tags 1 and 2. Both are nested messages, so each
    /// is written as a length-delimited sub-message whose bytes come from that type's own contract.
    /// The layout of this request therefore changes whenever either nested type's tags change.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"c2s_league_invite_add_request")]
    [global::System.Serializable]
    public class c2s_league_invite_add_request : global::ProtoBuf.IExtensible
    {
        private inviter_data _inviter;
        private invitee_data _invitee;
        public c2s_league_invite_add_request() { }

        /// <summary>
        /// IsRequired = true makes protobuf-net write this member on every serialization instead of
        /// treating a default as absent. The tag number 1, not the property name, identifies the
        /// field on the wire, so renumbering it breaks any peer built against the current layout.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"inviter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public inviter_data inviter
        {
            get { return _inviter; }
            set { _inviter = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"invitee", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public invitee_data invitee
        {
            get { return _invitee; }
            set { _invitee = value; }
        }

        /// <summary>
        /// Implemented explicitly, so it can only be reached through an IExtensible reference and
        /// adds no public member to the class. createIfMissing is ignored because the result is the
        /// same on every call.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Carries the same two nested types under the same tags 1 and 2 as the add request, plus
    /// error_code at tag 3. Because those first two tags line up, the shared fields have identical
    /// encodings in both messages. Changing one class without the other breaks that match.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_invite_add_response")]
    [global::System.Serializable]
    public class s2c_league_invite_add_response : global::ProtoBuf.IExtensible
    {
        private inviter_data _inviter;
        private invitee_data _invitee;
        private int _error_code;

        public s2c_league_invite_add_response() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"inviter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public inviter_data inviter
        {
            get { return _inviter; }
            set { _inviter = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"invitee", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public invitee_data invitee
        {
            get { return _invitee; }
            set { _invitee = value; }
        }

        /// <summary>
        /// TwosComplement is the plain varint encoding. Because the member is required, it is
        /// written even when it is 0, as the two bytes 0x18 0x00 (field 3, wire type 0, value 0). A
        /// negative value such as -1 is sign-extended to 64 bits and takes ten bytes after the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Has no members and serializes to an empty payload, so nothing in its bytes tells it apart
    /// from any other empty message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"c2s_league_get_invite_list_request")]
    [global::System.Serializable]
    public class c2s_league_get_invite_list_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_get_invite_list_request() { }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Returns a repeated list of invitee_data at tag 1 and an error_code at tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_get_invite_list_response")]
    [global::System.Serializable]
    public class s2c_league_get_invite_list_response : global::ProtoBuf.IExtensible
    {
        private int _error_code;
        /// <summary>
        /// The list is readonly and created with the instance, so invitee_list is never null and
        /// callers fill it with Add. The property has no setter, so protobuf-net deserializes by
        /// appending into this existing list. Merging into an instance that already holds items
        /// keeps the old items and adds the new ones after them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<invitee_data> _invitee_list = new global::System.Collections.Generic.List<invitee_data>();

        public s2c_league_get_invite_list_response() { }

        /// <summary>
        /// Repeated and not required: each element becomes its own length-delimited tag-1 record.
        /// An empty list adds no bytes, and a list of three invitee_data items writes three tag-1
        /// records one after another.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"invitee_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<invitee_data> invitee_list
        {
            get { return _invitee_list; }
        }

        /// <summary>
        /// Required, so it is written after the list entries even when it is 0. On the wire it is
        /// keyed 0x10 (field 2, wire type 0).
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Three required fields: two user ids as varint longs at tags 1 and 2, and the league_flag
    /// string at tag 3. The same three-slot shape recurs in the kick-out and advancement requests,
    /// with tag 2 holding a different user id in each.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"c2s_league_cancel_invite_request")]
    [global::System.Serializable]
    public class c2s_league_cancel_invite_request : global::ProtoBuf.IExtensible
    {
        private long _mgr_userid;
        private long _invite_userid;
        private string _league_flag;
        public c2s_league_cancel_invite_request() { }

        /// <summary>
        /// A long in TwosComplement format is a varint. For example, the id 300 encodes as the key
        /// 0x08 followed by 0xAC 0x02, so small positive ids stay short while any negative id costs
        /// ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mgr_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long mgr_userid
        {
            get { return _mgr_userid; }
            set { _mgr_userid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"invite_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long invite_userid
        {
            get { return _invite_userid; }
            set { _invite_userid = value; }
        }

        /// <summary>
        /// Strings with DataFormat.Default are written length-delimited as UTF-8. Field 3 with wire
        /// type 2 gives the key byte 0x1A, which is followed by the byte length of the encoded
        /// text, not its character count.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_flag
        {
            get { return _league_flag; }
            set { _league_flag = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Holds only an error_code at tag 1. Unlike the add response, it echoes none of the request's
    /// fields, so this payload alone does not say which invite it answers.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_cancel_invite_response")]
    [global::System.Serializable]
    public class s2c_league_cancel_invite_response : global::ProtoBuf.IExtensible
    {
        private int _error_code;
        public s2c_league_cancel_invite_response() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Same layout as the cancel-invite request, except that tag 2 is member_userid. Equal values
    /// encode to identical bytes in both messages, so the two are told apart only by their type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"c2s_league_kick_out_request")]
    [global::System.Serializable]
    public class c2s_league_kick_out_request : global::ProtoBuf.IExtensible
    {
        private long _mgr_userid;
        private long _member_userid;
        private string _league_flag;
        public c2s_league_kick_out_request() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mgr_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long mgr_userid
        {
            get { return _mgr_userid; }
            set { _mgr_userid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"member_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long member_userid
        {
            get { return _member_userid; }
            set { _member_userid = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_flag
        {
            get { return _league_flag; }
            set { _league_flag = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Holds only error_code at tag 1, the same shape as the cancel-invite and quit responses.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_kick_out_response")]
    [global::System.Serializable]
    public class s2c_league_kick_out_response : global::ProtoBuf.IExtensible
    {
        private int _error_code;
        public s2c_league_kick_out_response() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Carries a single required string and no error_code or ids, so a receiver gets only the name
    /// text from it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_kick_out_notify")]
    [global::System.Serializable]
    public class s2c_league_kick_out_notify : global::ProtoBuf.IExtensible
    {
        private string _mgr_name;
        public s2c_league_kick_out_notify() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mgr_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mgr_name
        {
            get { return _mgr_name; }
            set { _mgr_name = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Here league_flag sits at tag 2, not at tag 3 as in the cancel-invite, kick-out and broadcast
    /// requests. Code that copies fields between these messages by tag number would therefore
    /// misplace it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"c2s_league_quit_request")]
    [global::System.Serializable]
    public class c2s_league_quit_request : global::ProtoBuf.IExtensible
    {
        private long _member_userid;
        private string _league_flag;
        public c2s_league_quit_request() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"member_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long member_userid
        {
            get { return _member_userid; }
            set { _member_userid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_flag
        {
            get { return _league_flag; }
            set { _league_flag = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Holds a single required error_code at tag 1. The whole payload is the key 0x08 plus the
    /// varint value; for example, a code of 5 is the two bytes 0x08 0x05.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_quit_response")]
    [global::System.Serializable]
    public class s2c_league_quit_response : global::ProtoBuf.IExtensible
    {
        private int _error_code;
        public s2c_league_quit_response() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Notify with one required string, member_name, at tag 1. It is the counterpart of the
    /// kick-out notify's mgr_name, which uses the same tag.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_quit_notify")]
    [global::System.Serializable]
    public class s2c_league_quit_notify : global::ProtoBuf.IExtensible
    {
        private string _member_name;
        public s2c_league_quit_notify() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"member_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string member_name
        {
            get { return _member_name; }
            set { _member_name = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Broadcast request with the content text at tag 1, the sender's member_userid at tag 2 and
    /// league_flag at tag 3. All three are required, so all three are written on every send.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"c2s_league_send_message_to_all_request")]
    [global::System.Serializable]
    public class c2s_league_send_message_to_all_request : global::ProtoBuf.IExtensible
    {
        private string _content;
        private long _member_userid;
        private string _league_flag;
        public c2s_league_send_message_to_all_request() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"member_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long member_userid
        {
            get { return _member_userid; }
            set { _member_userid = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_flag
        {
            get { return _league_flag; }
            set { _league_flag = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Unlike the other responses in this file, it has no error_code. It carries the message text
    /// at tag 1 and a name string at tag 2, where the request held a numeric member_userid instead.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_send_message_to_all_response")]
    [global::System.Serializable]
    public class s2c_league_send_message_to_all_response : global::ProtoBuf.IExtensible
    {
        private string _content;
        private string _member_name;
        public s2c_league_send_message_to_all_response() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"member_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string member_name
        {
            get { return _member_name; }
            set { _member_name = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Element type for member_info_list. All seven fields are required, so each list entry always
    /// contains keys for tags 1 to 7, written in that order. Both the int and long members use
    /// varints, so each encoded entry grows with the size of its numbers.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"league_memeber_simple_data")]
    [global::System.Serializable]
    public class league_memeber_simple_data : global::ProtoBuf.IExtensible
    {
        private long _member_userid;
        private string _member_name;
        private int _member_fighting;
        private int _isonline;
        private int _rank;
        private int _member_iconid;
        private long _league_join_time;
        public league_memeber_simple_data() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"member_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long member_userid
        {
            get { return _member_userid; }
            set { _member_userid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"member_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string member_name
        {
            get { return _member_name; }
            set { _member_name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"member_fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int member_fighting
        {
            get { return _member_fighting; }
            set { _member_fighting = value; }
        }

        /// <summary>
        /// Held as an int, not a bool, and written as a varint of whatever integer is stored. This
        /// class applies no range check, so any value the sender sets is passed through unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isonline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isonline
        {
            get { return _isonline; }
            set { _isonline = value; }
        }

        /// <summary>
        /// An int varint at tag 5. The advancement notify reports rank changes through its own
        /// old_rank and new_rank fields, not through this type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"member_iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int member_iconid
        {
            get { return _member_iconid; }
            set { _member_iconid = value; }
        }

        /// <summary>
        /// A long, so values outside the int range round-trip intact. It is still a varint, so
        /// larger values take more bytes, up to ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"league_join_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long league_join_time
        {
            get { return _league_join_time; }
            set { _league_join_time = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Asks by league_flag alone, at tag 1. This is the same single-field shape as the member-info
    /// request, so the two differ only in type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"c2s_league_info_request")]
    [global::System.Serializable]
    public class c2s_league_info_request : global::ProtoBuf.IExtensible
    {
        private string _league_flag;
        public c2s_league_info_request() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_flag
        {
            get { return _league_flag; }
            set { _league_flag = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Unlike most classes here, it declares each backing field right before its property.
    /// Declaration order has no effect on the wire, which follows tags 1 to 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_info_response")]
    [global::System.Serializable]
    public class s2c_league_info_response : global::ProtoBuf.IExtensible
    {
        private league_base_data _league_info;
        /// <summary>
        /// With IsRequired = false and DefaultValue(null), protobuf-net leaves tag 1 out when
        /// league_info is null. A deserialized response can therefore have a null league_info while
        /// error_code and self_rank are still present, since those two are required.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"league_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_base_data league_info
        {
            get { return _league_info; }
            set { _league_info = value; }
        }

        private int _error_code;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        /// <summary>
        /// Required int at tag 3, so it is written even when it is 0.
        /// </summary>
        private int _self_rank;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"self_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int self_rank
        {
            get { return _self_rank; }
            set { _self_rank = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Same league_info member at tag 1, but it is required here, whereas the info response marks
    /// it optional with a null default.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_info_notify")]
    [global::System.Serializable]
    public class s2c_league_info_notify : global::ProtoBuf.IExtensible
    {
        private league_base_data _league_info;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_base_data league_info
        {
            get { return _league_info; }
            set { _league_info = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request keyed only by league_flag at tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"c2s_league_memberInfo_request")]
    [global::System.Serializable]
    public class c2s_league_memberInfo_request : global::ProtoBuf.IExtensible
    {
        private string _league_flag;
        public c2s_league_memberInfo_request() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_flag
        {
            get { return _league_flag; }
            set { _league_flag = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Member listing response. Its list is tag 1 and error_code is tag 2, even though error_code
    /// is declared first.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_memberInfo_response")]
    [global::System.Serializable]
    public class s2c_league_memberInfo_response : global::ProtoBuf.IExtensible
    {
        private int _error_code;
        /// <summary>
        /// Declared before the list but tagged 2. protobuf-net writes members in ascending tag
        /// order, so every member_info_list entry comes before error_code in the output, whatever
        /// the source order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        /// <summary>
        /// Readonly list created with the instance, so it is never null. Without a setter,
        /// deserialization appends league_memeber_simple_data entries into it, and an empty list
        /// contributes no bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<league_memeber_simple_data> _member_info_list = new global::System.Collections.Generic.List<league_memeber_simple_data>();
        [global::ProtoBuf.ProtoMember(1, Name=@"member_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<league_memeber_simple_data> member_info_list
        {
            get { return _member_info_list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Four required fields: two user ids, league_flag and isupgrade. It shares tags 1 to 3 with
    /// the cancel-invite and kick-out requests and adds an int flag at tag 4.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"c2s_league_member_advancement_request")]
    [global::System.Serializable]
    public class c2s_league_member_advancement_request : global::ProtoBuf.IExtensible
    {
        private long _mgr_userid;
        private long _member_userid;
        private string _league_flag;
        private int _isupgrade;
        public c2s_league_member_advancement_request() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mgr_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long mgr_userid
        {
            get { return _mgr_userid; }
            set { _mgr_userid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"member_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long member_userid
        {
            get { return _member_userid; }
            set { _member_userid = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_flag
        {
            get { return _league_flag; }
            set { _league_flag = value; }
        }

        /// <summary>
        /// An int rather than a bool. It is encoded as a varint of the stored value, and no range
        /// is checked here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isupgrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isupgrade
        {
            get { return _isupgrade; }
            set { _isupgrade = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Echoes member_userid and isupgrade from the request at tags 1 and 2. Those tags differ from
    /// the request's, where member_userid is tag 2 and isupgrade is tag 4; error_code comes last at
    /// tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_member_advancement_response")]
    [global::System.Serializable]
    public class s2c_league_member_advancement_response : global::ProtoBuf.IExtensible
    {
        private long _member_userid;
        private int _isupgrade;
        private int _error_code;
        public s2c_league_member_advancement_response() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"member_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long member_userid
        {
            get { return _member_userid; }
            set { _member_userid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isupgrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isupgrade
        {
            get { return _isupgrade; }
            set { _isupgrade = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Notify with two names and two rank ints, all required. old_rank and new_rank are independent
    /// fields, and nothing in this class relates them to each other or to isupgrade.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_member_advancement_notify")]
    [global::System.Serializable]
    public class s2c_league_member_advancement_notify : global::ProtoBuf.IExtensible
    {
        private string _mgr_name;
        private string _member_name;
        private int _old_rank;
        private int _new_rank;
        public s2c_league_member_advancement_notify() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mgr_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mgr_name
        {
            get { return _mgr_name; }
            set { _mgr_name = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"member_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string member_name
        {
            get { return _member_name; }
            set { _member_name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"old_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int old_rank
        {
            get { return _old_rank; }
            set { _old_rank = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"new_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int new_rank
        {
            get { return _new_rank; }
            set { _new_rank = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Has no members, so like the invite-list request it serializes to an empty payload.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"c2s_league_invite_to_player_request")]
    [global::System.Serializable]
    public class c2s_league_invite_to_player_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_invite_to_player_request() { }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Mirrors the invite-list response, with inviter_data in place of invitee_data: a repeated
    /// list at tag 1 and error_code at tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_invite_to_player_response")]
    [global::System.Serializable]
    public class s2c_league_invite_to_player_response : global::ProtoBuf.IExtensible
    {
        private int _error_code;
        /// <summary>
        /// Readonly and never null. Deserialization appends inviter_data entries, one tag-1 record
        /// each, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<inviter_data> _inviter_list = new global::System.Collections.Generic.List<inviter_data>();

        public s2c_league_invite_to_player_response() { }

        [global::ProtoBuf.ProtoMember(1, Name=@"inviter_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<inviter_data> inviter_list
        {
            get { return _inviter_list; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Two required fields: league_flag at tag 1 and is_agree as an int varint at tag 2. Unlike the
    /// other requests that change membership, it carries no user id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"c2s_league_invite_to_player_handle_request")]
    [global::System.Serializable]
    public class c2s_league_invite_to_player_handle_request : global::ProtoBuf.IExtensible
    {
        private string _league_flag;
        private int _is_agree;
        public c2s_league_invite_to_player_handle_request() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_flag
        {
            get { return _league_flag; }
            set { _league_flag = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"is_agree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_agree
        {
            get { return _is_agree; }
            set { _is_agree = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Nine required fields describing one help entry, used as the payload of the help-data notify.
    /// It holds the five numeric fields of the help request plus help_id, a user name and two
    /// counts. All of them are varints except the name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"league_help_data")]
    [global::System.Serializable]
    public class league_help_data : global::ProtoBuf.IExtensible
    {
        private int _help_id;
        private int _castle_index_id;
        private int _building_pos_index;
        private int _config_id;
        private int _building_operate_type;
        private long _member_userid;
        private string _member_username;
        private int _cur_help_count;
        private int _max_help_count;
        public league_help_data() { }

        /// <summary>
        /// The fields it shares with c2s_league_help_request_request sit one tag higher here
        /// (castle_index_id is tag 2 here but tag 1 there). The bytes of one message therefore
        /// cannot be read as the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int help_id
        {
            get { return _help_id; }
            set { _help_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_index_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int castle_index_id
        {
            get { return _castle_index_id; }
            set { _castle_index_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"building_pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int building_pos_index
        {
            get { return _building_pos_index; }
            set { _building_pos_index = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int config_id
        {
            get { return _config_id; }
            set { _config_id = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"building_operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int building_operate_type
        {
            get { return _building_operate_type; }
            set { _building_operate_type = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"member_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long member_userid
        {
            get { return _member_userid; }
            set { _member_userid = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"member_username", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string member_username
        {
            get { return _member_username; }
            set { _member_username = value; }
        }

        /// <summary>
        /// cur_help_count and max_help_count are separate ints, and this class keeps no relation
        /// between them. Any bound, such as the current count not exceeding the maximum, has to
        /// come from whatever code sets them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"cur_help_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_help_count
        {
            get { return _cur_help_count; }
            set { _cur_help_count = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"max_help_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_help_count
        {
            get { return _max_help_count; }
            set { _max_help_count = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Five numeric fields at tags 1 to 5 and league_flag at tag 6. member_userid is tag 5 here but
    /// tag 6 in league_help_data, and this request has no help_id or counts. Any conversion between
    /// the two therefore has to copy property by property.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"c2s_league_help_request_request")]
    [global::System.Serializable]
    public class c2s_league_help_request_request : global::ProtoBuf.IExtensible
    {
        private int _castle_index_id;
        private int _building_pos_index;
        private int _config_id;
        private int _building_operate_type;
        private long _member_userid;
        private string _league_flag;
        public c2s_league_help_request_request() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_index_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int castle_index_id
        {
            get { return _castle_index_id; }
            set { _castle_index_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"building_pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int building_pos_index
        {
            get { return _building_pos_index; }
            set { _building_pos_index = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int config_id
        {
            get { return _config_id; }
            set { _config_id = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"building_operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int building_operate_type
        {
            get { return _building_operate_type; }
            set { _building_operate_type = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"member_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long member_userid
        {
            get { return _member_userid; }
            set { _member_userid = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_flag
        {
            get { return _league_flag; }
            set { _league_flag = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Wraps exactly one required league_help_data at tag 1. It has no list field and no
    /// error_code, so each notify carries a single help entry.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"s2c_league_help_data_notify")]
    [global::System.Serializable]
    public class s2c_league_help_data_notify : global::ProtoBuf.IExtensible
    {
        private league_help_data _help_data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"help_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_help_data help_data
        {
            get { return _help_data; }
            set { _help_data = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
