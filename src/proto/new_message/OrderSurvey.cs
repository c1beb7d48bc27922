/*
 * Declares protobuf-net message contracts for ranking lists, self-rank lookups, log lists and
 * league war records. Each one is a client-to-server request (c2s) or server-to-client response
 * (s2c), serialized by field number. Every class is a plain holder: scalar fields sit behind
 * get/set properties, and repeated fields sit behind read-only List properties that the serializer
 * fills in place. None of the classes keeps extension data, because each GetExtensionObject
 * returns null.
 */
using System;
using System.Collections.Generic;
using Random=System.Random;
using System.ComponentModel;
using ProtoBuf;

#pragma warning disable 0612
namespace proto.new_message {

  /// <summary>
  /// Response that holds a ranking: a status code, the ranking type, four lists of different entry
  /// kinds, and the caller's own position. Nothing here decides which lists get filled, so any of
  /// them may be empty, and an empty list adds no bytes to the payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_order_list_response")]
  public class s2c_order_list_response : global::ProtoBuf.IExtensible {

    public s2c_order_list_response() {}

    private int _error_code;
    /// <summary>
    /// Marked required, so protobuf-net writes it even when it is 0. TwosComplement encodes an int
    /// as a plain varint: 0 takes one byte after the key, while -1 is sign-extended to 64 bits and
    /// takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code {
      get { return _error_code; }
      set { _error_code = value; }
    }

    private OrederType _order_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"order_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public OrederType order_type {
      get { return _order_type; }
      set { _order_type = value; }
    }

    /// <summary>
    /// The property is read-only, so the list instance is never replaced. Each element travels as
    /// its own length-prefixed sub-message under field 3, with key byte (3&lt;&lt;3)|2 = 0x1A.
    /// Merging into an instance that already holds entries appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OrderInfo> _order_list = new global::System.Collections.Generic.List<OrderInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"order_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OrderInfo> order_list {
      get { return _order_list; }
    }

    private readonly global::System.Collections.Generic.List<OrderPlayerData> _player_order_list = new global::System.Collections.Generic.List<OrderPlayerData>();
    [global::ProtoBuf.ProtoMember(4, Name=@"player_order_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OrderPlayerData> player_order_list {
      get { return _player_order_list; }
    }

    private readonly global::System.Collections.Generic.List<OrderCityOrHeroData> _city_hero_order_list = new global::System.Collections.Generic.List<OrderCityOrHeroData>();
    [global::ProtoBuf.ProtoMember(5, Name=@"city_hero_order_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OrderCityOrHeroData> city_hero_order_list {
      get { return _city_hero_order_list; }
    }

    private readonly global::System.Collections.Generic.List<OrderLeagueData> _league_orede_list = new global::System.Collections.Generic.List<OrderLeagueData>();
    [global::ProtoBuf.ProtoMember(6, Name=@"league_orede_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OrderLeagueData> league_orede_list {
      get { return _league_orede_list; }
    }

    /// <summary>
    /// Optional with a default of 0. protobuf-net skips writing it when the value is 0, and a
    /// reader that finds field 7 absent leaves it at 0, so on receipt "absent" and "0" cannot be
    /// told apart.
    /// </summary>
    private int _my_order;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"my_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int my_order {
      get { return _my_order; }
      set { _my_order = value; }
    }
    /// <summary>
    /// Returning null means no extension object is kept, so unknown field numbers met during
    /// deserialization are not stored and do not reappear on a later re-serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_log_list_request")]
  public class c2s_log_list_request : global::ProtoBuf.IExtensible {

    public c2s_log_list_request() {}

    private LogRecordType _log_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"log_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public LogRecordType log_type {
      get { return _log_type; }
      set { _log_type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_log_list_response")]
  public class s2c_log_list_response : global::ProtoBuf.IExtensible {

    public s2c_log_list_response() {}

    /// <summary>
    /// Uses the same field number and type as the request's log_type, so the reply carries the
    /// category it answers.
    /// </summary>
    private LogRecordType _log_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"log_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public LogRecordType log_type {
      get { return _log_type; }
      set { _log_type = value; }
    }

    private readonly global::System.Collections.Generic.List<LogInfo> _log_list = new global::System.Collections.Generic.List<LogInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"log_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LogInfo> log_list {
      get { return _log_list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Message with no fields; it serializes to zero bytes. Deserializing any input gives a blank
  /// instance, because unknown fields are dropped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_war_record_request")]
  public class c2s_league_war_record_request : global::ProtoBuf.IExtensible {

    public c2s_league_war_record_request() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_war_record_response")]
  public class s2c_league_war_record_response : global::ProtoBuf.IExtensible {

    public s2c_league_war_record_response() {}

    private readonly global::System.Collections.Generic.List<WarRecord> _record_list = new global::System.Collections.Generic.List<WarRecord>();
    [global::ProtoBuf.ProtoMember(1, Name=@"record_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<WarRecord> record_list {
      get { return _record_list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_self_order_rank_request")]
  public class c2s_self_order_rank_request : global::ProtoBuf.IExtensible {

    public c2s_self_order_rank_request() {}

    private OrederType _order_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"order_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public OrederType order_type {
      get { return _order_type; }
      set { _order_type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// order_type and order_rank are both required, so both appear on the wire even when 0; a rank of
  /// 0 is sent explicitly rather than left out.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_self_order_rank_response")]
  public class s2c_self_order_rank_response : global::ProtoBuf.IExtensible {

    public s2c_self_order_rank_response() {}

    private OrederType _order_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"order_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public OrederType order_type {
      get { return _order_type; }
      set { _order_type = value; }
    }

    private int _order_rank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"order_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int order_rank {
      get { return _order_rank; }
      set { _order_rank = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

}

#pragma warning restore 0612
