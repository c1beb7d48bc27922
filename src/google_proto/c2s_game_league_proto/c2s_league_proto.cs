/*
 * Declares the protobuf-net message contracts for league operations, arranged as c2s_ request and
 * s2c_ response pairs: create, destroy, recruit flag change, applications, random league lists and
 * invitations. Three shared shapes, league_simple_data, league_base_data and apply_data, are
 * nested inside those messages or repeated in their lists, so changing one of them changes every
 * message that embeds it. Each property's ProtoMember tag number is what identifies it on the wire
 * and must match the peer's schema. The C# property names and Name strings can change without
 * altering the encoded bytes. None of these classes keeps unknown fields, because
 * GetExtensionObject returns null.
 */
namespace google_proto.c2s_game_league_proto
{
  /// <summary>
  /// Nine required scalar fields. Strings are written as length-prefixed UTF-8, and int and long
  /// fields as plain varints under TwosComplement. A value of 300 therefore costs two bytes, while
  /// a negative int such as -1 is sign-extended and costs ten. IsRequired makes protobuf-net write
  /// each field even when it holds its default of 0, so tags 1-9 appear in every encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_simple_data")]
  public class league_simple_data : global::ProtoBuf.IExtensible
  {
    private string _league_name;
    private string _league_flag;
    private int _league_icon_id;
    private string _league_manifesto;
    private long _league_leader_userid;
    private string _league_leader_name;
    private int _league_leader_fighting;
    private int _league_leader_iconid;
    private int _league_serverid;
    public league_simple_data() {}

    #region " ProtoMember定义 "
    /// <summary>
    /// Tags 1-6 match league_base_data in name, type and number, but tags 7 and 8 do not, so bytes
    /// of one type cannot be read as the other. For example, a league_base_data whose member_count
    /// is 25 at tag 8 would decode here as league_leader_iconid = 25.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_name
    {
      get { return _league_name; }
      set { _league_name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_icon_id
    {
      get { return _league_icon_id; }
      set { _league_icon_id = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_manifesto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_manifesto
    {
      get { return _league_manifesto; }
      set { _league_manifesto = value; }
    }
    /// <summary>
    /// A long, like the userid fields of the requests below. Narrowing it to int would lose any id
    /// above 2,147,483,647.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"league_leader_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long league_leader_userid
    {
      get { return _league_leader_userid; }
      set { _league_leader_userid = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"league_leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_leader_name
    {
      get { return _league_leader_name; }
      set { _league_leader_name = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"league_leader_fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_leader_fighting
    {
      get { return _league_leader_fighting; }
      set { _league_leader_fighting = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"league_leader_iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_leader_iconid
    {
      get { return _league_leader_iconid; }
      set { _league_leader_iconid = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"league_serverid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_serverid
    {
      get { return _league_serverid; }
      set { _league_serverid = value; }
    }
    #endregion
    /// <summary>
    /// Returning null gives protobuf-net nowhere to store unknown tags. Any field a peer sends
    /// beyond those declared here is skipped on read and absent when the object is written again.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Twelve required fields with contiguous tags 1-12. This is the element type of league_data_list
  /// in both s2c_league_get_apply_list_response and s2c_league_get_rand_league_list_response, so a
  /// tag change here alters both responses.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_base_data")]
  public class league_base_data : global::ProtoBuf.IExtensible
  {
    private string _league_name;
    private string _league_flag;
    private int _league_icon_id;
    private string _league_manifesto;
    private long _league_leader_userid;
    private string _league_leader_name;
    private int _league_fighting;
    private int _member_count;
    private int _league_level;
    private int _league_leader_iconid;
    /// <summary>
    /// The only long among the league counters. The code attaches no unit to it, and any 64-bit
    /// value round-trips unchanged.
    /// </summary>
    private long _league_create_time;
    /// <summary>
    /// An int rather than a bool. No range is checked, so any int value, not just 0 or 1, is
    /// written and read back as is.
    /// </summary>
    private int _isautoaccept;
    public league_base_data() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_name
    {
      get { return _league_name; }
      set { _league_name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_icon_id
    {
      get { return _league_icon_id; }
      set { _league_icon_id = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_manifesto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_manifesto
    {
      get { return _league_manifesto; }
      set { _league_manifesto = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"league_leader_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long league_leader_userid
    {
      get { return _league_leader_userid; }
      set { _league_leader_userid = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"league_leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_leader_name
    {
      get { return _league_leader_name; }
      set { _league_leader_name = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"league_fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_fighting
    {
      get { return _league_fighting; }
      set { _league_fighting = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"member_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int member_count
    {
      get { return _member_count; }
      set { _member_count = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"league_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_level
    {
      get { return _league_level; }
      set { _league_level = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"league_leader_iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_leader_iconid
    {
      get { return _league_leader_iconid; }
      set { _league_leader_iconid = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"league_create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long league_create_time
    {
      get { return _league_create_time; }
      set { _league_create_time = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"isautoaccept", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isautoaccept
    {
      get { return _isautoaccept; }
      set { _isautoaccept = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Carries the whole new league as one league_simple_data at tag 1, encoded as a length-prefixed
  /// nested message. Its bytes therefore change whenever league_simple_data's layout does.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_create_request")]
  public class c2s_league_create_request : global::ProtoBuf.IExtensible
  {
    private league_simple_data _league_data;
    public c2s_league_create_request() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public league_simple_data league_data
    {
      get { return _league_data; }
      set { _league_data = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Holds only a required int error_code at tag 1. A value of 0 is still written, as the two bytes
  /// 08 00, because the field is required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_create_response")]
  public class s2c_league_create_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    public s2c_league_create_response() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Refers to the league only by its league_flag string, alongside a 64-bit userid.
  /// c2s_league_modify_recruit_flag_request and c2s_league_mager_get_apply_list_request have the
  /// same layout: a string at tag 1 and a long at tag 2. Equal values produce identical bytes in
  /// all three, so only the surrounding message context tells them apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_destroy_request")]
  public class c2s_league_destroy_request : global::ProtoBuf.IExtensible
  {
    private string _league_flag;
    private long _userid;
    public c2s_league_destroy_request() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long userid
    {
      get { return _userid; }
      set { _userid = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Unlike the other error-only responses, this one echoes league_flag at tag 1 and moves
  /// error_code to tag 2. A reader expecting error_code at tag 1 would find a string there.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_destroy_response")]
  public class s2c_league_destroy_response : global::ProtoBuf.IExtensible
  {
    private string _league_flag;
    private int _error_code;
    public s2c_league_destroy_response() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_modify_recruit_flag_request")]
  public class c2s_league_modify_recruit_flag_request : global::ProtoBuf.IExtensible
  {
    private string _league_flag;
    private long _userid;
    public c2s_league_modify_recruit_flag_request() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long userid
    {
      get { return _userid; }
      set { _userid = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Same single-field layout as s2c_league_create_response and s2c_league_apply_add_response, so
  /// equal error codes encode to identical bytes in all three.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_modify_recruit_flag_response")]
  public class s2c_league_modify_recruit_flag_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    public s2c_league_modify_recruit_flag_response() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Five required fields describing one applicant. It is nested singly in
  /// c2s_league_apply_add_request and repeated in s2c_league_mager_get_apply_list_response, so its
  /// tags must stay stable for both.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"apply_data")]
  public class apply_data : global::ProtoBuf.IExtensible
  {
    private long _applicant_userid;
    private string _applicant_name;
    private int _applicant_fighting;
    private int _applicant_iconid;
    private int _applicant_level;
    public apply_data() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"applicant_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long applicant_userid
    {
      get { return _applicant_userid; }
      set { _applicant_userid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"applicant_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string applicant_name
    {
      get { return _applicant_name; }
      set { _applicant_name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"applicant_fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int applicant_fighting
    {
      get { return _applicant_fighting; }
      set { _applicant_fighting = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"applicant_iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int applicant_iconid
    {
      get { return _applicant_iconid; }
      set { _applicant_iconid = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"applicant_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int applicant_level
    {
      get { return _applicant_level; }
      set { _applicant_level = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Pairs the league_flag string with a nested apply_data at tag 2. The nested message's byte
  /// length is written before its fields, so the reader can skip it as a unit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_apply_add_request")]
  public class c2s_league_apply_add_request : global::ProtoBuf.IExtensible
  {
    private string _league_flag;
    private apply_data _applicant_data;
    public c2s_league_apply_add_request() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"applicant_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public apply_data applicant_data
    {
      get { return _applicant_data; }
      set { _applicant_data = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_apply_add_response")]
  public class s2c_league_apply_add_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    public s2c_league_apply_add_response() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Declares no members, so an instance serializes to zero bytes and every instance looks the same
  /// on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_get_apply_list_request")]
  public class c2s_league_get_apply_list_request : global::ProtoBuf.IExtensible
  {
    public c2s_league_get_apply_list_request() {}
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_get_apply_list_response")]
  public class s2c_league_get_apply_list_response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and created at construction, so the getter never returns null. Deserialization adds
    /// elements into this same list. With no setter, callers fill or clear it in place rather than
    /// replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<league_base_data> _league_data_list = new global::System.Collections.Generic.List<league_base_data>();
    private int _error_code;
    public s2c_league_get_apply_list_response() {}

    #region " ProtoMember定义 "
    /// <summary>
    /// No IsRequired because this is a repeated field: each league_base_data is written as its own
    /// tag-1 entry. An empty list writes nothing and decodes back to an empty list. Decoding into
    /// an instance that already holds items appends to them rather than replacing them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"league_data_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<league_base_data> league_data_list
    {
      get { return _league_data_list; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Same two-field shape as c2s_league_destroy_request. The user field is named mgr_userid here,
  /// but the name does not affect the bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_mager_get_apply_list_request")]
  public class c2s_league_mager_get_apply_list_request : global::ProtoBuf.IExtensible
  {
    private string _league_flag;
    private long _mgr_userid;
    public c2s_league_mager_get_apply_list_request() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mgr_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long mgr_userid
    {
      get { return _mgr_userid; }
      set { _mgr_userid = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_mager_get_apply_list_response")]
  public class s2c_league_mager_get_apply_list_response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same readonly pattern as league_data_list above. Decoded apply_data entries are appended to
    /// this list in the order they arrive.
    /// </summary>
    private readonly global::System.Collections.Generic.List<apply_data> _apply_data_list = new global::System.Collections.Generic.List<apply_data>();
    private int _error_code;
    public s2c_league_mager_get_apply_list_response() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, Name=@"apply_data_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<apply_data> apply_data_list
    {
      get { return _apply_data_list; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Sends only an int serverid, the same type and varint encoding as
  /// league_simple_data.league_serverid.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_get_rand_league_list_request")]
  public class c2s_league_get_rand_league_list_request : global::ProtoBuf.IExtensible
  {
    private int _serverid;
    public c2s_league_get_rand_league_list_request() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"serverid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int serverid
    {
      get { return _serverid; }
      set { _serverid = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Same layout as s2c_league_get_apply_list_response: repeated league_base_data at tag 1 and
  /// error_code at tag 2. Equal contents encode to identical bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_get_rand_league_list_response")]
  public class s2c_league_get_rand_league_list_response : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<league_base_data> _league_data_list = new global::System.Collections.Generic.List<league_base_data>();
    private int _error_code;
    public s2c_league_get_rand_league_list_response() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, Name=@"league_data_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<league_base_data> league_data_list
    {
      get { return _league_data_list; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Four required fields. It carries league_flag and league_name as plain strings instead of
  /// nesting league_simple_data, so it does not depend on that type's tag layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"inviter_data")]
  public class inviter_data : global::ProtoBuf.IExtensible
  {
    private long _inviter_userid;
    private string _inviter_name;
    private string _league_flag;
    private string _league_name;
    public inviter_data() {}

    #region " ProtoMember定义 "

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"inviter_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long inviter_userid
    {
      get { return _inviter_userid; }
      set { _inviter_userid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"inviter_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string inviter_name
    {
      get { return _inviter_name; }
      set { _inviter_name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_name
    {
      get { return _league_name; }
      set { _league_name = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// invite_timer is an int varint with no unit given in the code. invite_serverid uses the same
  /// int type as the other server id fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"invitee_data")]
  public class invitee_data : global::ProtoBuf.IExtensible
  {
    private long _invite_userid;
    private string _invite_name;
    private int _invite_serverid;
    private int _invite_timer;
    public invitee_data() {}

    #region " ProtoMember定义 "
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"invite_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long invite_userid
    {
      get { return _invite_userid; }
      set { _invite_userid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"invite_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string invite_name
    {
      get { return _invite_name; }
      set { _invite_name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"invite_serverid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int invite_serverid
    {
      get { return _invite_serverid; }
      set { _invite_serverid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"invite_timer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int invite_timer
    {
      get { return _invite_timer; }
      set { _invite_timer = value; }
    }
    #endregion
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
}
