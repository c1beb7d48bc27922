/*
 * Declares protobuf-net contracts for a castle upgrade result, castle state and level change
 * notifications, a player info lookup by castle_guid, and a marching move speed change. Every
 * message here keeps an extensionObject field that GetExtensionObject fills through
 * ProtoBuf.Extensible. Unknown tags read from a peer are kept in that buffer and written back out
 * when the object is serialized again, unlike the league messages, which drop them. All fields are
 * required, and each scalar is a varint except marching_movespeed, which is a fixed four-byte
 * float.
 */
namespace google_proto.c2s_game_proto
{
  /// <summary>
  /// Three required ints at tags 1-3. s2c_playercastle_level_change_notify shares tags 1 and 2
  /// (castle_id, level) with the same types. If these bytes are read as that notify, castle_id and
  /// level decode normally, and error_code at tag 3 is kept in its extension buffer.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_playercastle_upgrage_response")]
  public class s2c_playercastle_upgrage_response : global::ProtoBuf.IExtensible
  {
    private int _castle_id;
    private int _level;
    private int _error_code;
    /// <summary>
    /// Starts null. ProtoBuf.Extensible.GetExtensionObject creates it only when asked with
    /// createIfMissing true, so a message that only ever holds known fields never allocates it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    public s2c_playercastle_upgrage_response() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    #endregion
    /// <summary>
    /// The field is passed by ref so the helper can store a newly created buffer back into this
    /// instance for later reads and writes.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// state is a bare int. The code defines no set of allowed values, so any int round-trips.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_playercastle_state_change_notify")]
    public class s2c_playercastle_state_change_notify : global::ProtoBuf.IExtensible
    {
        private int _castle_id;
        private int _state;
        private global::ProtoBuf.IExtension extensionObject;
        public s2c_playercastle_state_change_notify() {}

        #region " ProtoMember定义 "
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int castle_id
        {
            get { return _castle_id; }
            set { _castle_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        #endregion
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_playercastle_level_change_notify")]
    public class s2c_playercastle_level_change_notify : global::ProtoBuf.IExtensible
    {
        private int _castle_id;
        private int _level;
        private global::ProtoBuf.IExtension extensionObject;
        public s2c_playercastle_level_change_notify() {}

        #region " ProtoMember定义 "
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int castle_id
        {
            get { return _castle_id; }
            set { _castle_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        #endregion
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only the 64-bit castle_guid, the same type and tag as the castle_guid echoed in
    /// s2c_playerinfo_response.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_playerinfo_request")]
    public class c2s_playerinfo_request : global::ProtoBuf.IExtensible
    {
        private long _castle_guid;
        private global::ProtoBuf.IExtension extensionObject;
        public c2s_playerinfo_request() {}

        #region " ProtoMember定义 "
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long castle_guid
        {
            get { return _castle_guid; }
            set { _castle_guid = value; }
        }
        #endregion
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Echoes castle_guid at tag 1 and nests a google_proto.message_common.playerinfo at tag 2 as a
    /// length-prefixed sub-message. The response's tag layout depends on that nested type only
    /// through its byte length.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_playerinfo_response")]
    public class s2c_playerinfo_response : global::ProtoBuf.IExtensible
    {
        private long _castle_guid;
        private google_proto.message_common.playerinfo _player_info;
        private global::ProtoBuf.IExtension extensionObject;
        public s2c_playerinfo_response() {}

        #region " ProtoMember定义 "

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long castle_guid
        {
            get { return _castle_guid; }
            set { _castle_guid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public google_proto.message_common.playerinfo player_info
        {
            get { return _player_info; }
            set { _player_info = value; }
        }
        #endregion
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_upmarchingmovespeed_request")]
    public class c2s_upmarchingmovespeed_request : global::ProtoBuf.IExtensible
    {
        private long _marching_guid;
        private float _marching_movespeed;
        private global::ProtoBuf.IExtension extensionObject;
        public c2s_upmarchingmovespeed_request() {}

        #region " ProtoMember定义 "

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"marching_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marching_guid
        {
            get { return _marching_guid; }
            set { _marching_guid = value; }
        }
        /// <summary>
        /// A float always uses the fixed 32-bit wire type, and FixedSize states that explicitly. A
        /// value such as 1.5f takes four bytes, whereas small int varints elsewhere take one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"marching_movespeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float marching_movespeed
        {
            get { return _marching_movespeed; }
            set { _marching_movespeed = value; }
        }
        #endregion
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The request sends marching_movespeed as a 32-bit float at tag 2, but this response returns
    /// movespeed as an int varint at tag 2. The wire types differ, so neither message can be
    /// decoded as the other. left_time at tag 3 is an int with no unit given in the code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_upmarchingmovespeed_response")]
    public class s2c_upmarchingmovespeed_response : global::ProtoBuf.IExtensible
    {
        private long _marching_guid;
        private int _movespeed;
        private int _left_time;
        private global::ProtoBuf.IExtension extensionObject;
        public s2c_upmarchingmovespeed_response() {}

        #region " ProtoMember定义 "

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"marching_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marching_guid
        {
            get { return _marching_guid; }
            set { _marching_guid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"movespeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int movespeed
        {
            get { return _movespeed; }
            set { _movespeed = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }
        #endregion
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
