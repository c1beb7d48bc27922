/*
 * Declares protobuf-net contracts for artware entries, indent lists, artware sale listings, indent
 * rewards and the indent-finish request. ArtwareInfo and ArtwareSellInfo are the element types in
 * the lists of s2c_indent_list_response and s2c_artware_list_response, while Indent_Award stands
 * alone as a reward record. Scalar fields use get/set properties, repeated fields use read-only
 * lists that protobuf-net appends into, and no class keeps extension data.
 */
using System;
using System.Collections.Generic;
using Random=System.Random;
using System.ComponentModel;
using ProtoBuf;

#pragma warning disable 0612
namespace proto.new_message {

  /// <summary>
  /// One artware entry. table_id and state are required and always written, while quality,
  /// total_time and left_time are optional and omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArtwareInfo")]
  public class ArtwareInfo : global::ProtoBuf.IExtensible {

    public ArtwareInfo() {}

    private uint _table_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"table_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint table_id {
      get { return _table_id; }
      set { _table_id = value; }
    }

    private uint _state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint state {
      get { return _state; }
      set { _state = value; }
    }

    private uint _quality;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint quality {
      get { return _quality; }
      set { _quality = value; }
    }

    /// <summary>
    /// total_time and left_time are ulong, written as unsigned varints that grow with the value: up
    /// to 127 fits in one byte, while values near the ulong maximum take ten.
    /// </summary>
    private ulong _total_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong total_time {
      get { return _total_time; }
      set { _total_time = value; }
    }

    /// <summary>
    /// Optional with a default of 0, so a receiver cannot tell a left_time of 0 from one that was
    /// never sent.
    /// </summary>
    private ulong _left_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong left_time {
      get { return _left_time; }
      set { _left_time = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Request keyed by a single required city_id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_indent_list_request")]
  public class c2s_indent_list_request : global::ProtoBuf.IExtensible {

    public c2s_indent_list_request() {}

    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id {
      get { return _city_id; }
      set { _city_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Response with a list of ArtwareInfo entries plus three required uints, each written even when
  /// 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_indent_list_response")]
  public class s2c_indent_list_response : global::ProtoBuf.IExtensible {

    public s2c_indent_list_response() {}

    /// <summary>
    /// Each ArtwareInfo goes out as a length-prefixed sub-message under field 1, with key byte
    /// 0x0A; an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArtwareInfo> _artware_list = new global::System.Collections.Generic.List<ArtwareInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"artware_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArtwareInfo> artware_list {
      get { return _artware_list; }
    }

    private uint _indent_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"indent_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint indent_id {
      get { return _indent_id; }
      set { _indent_id = value; }
    }

    private uint _itemID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemID {
      get { return _itemID; }
      set { _itemID = value; }
    }

    /// <summary>
    /// As a uint, flushCD cannot hold a negative value; any value must fit the range 0 to
    /// 4294967295.
    /// </summary>
    private uint _flushCD;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"flushCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint flushCD {
      get { return _flushCD; }
      set { _flushCD = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Sale listing entry whose seven fields are all required, so each entry always carries its id,
  /// quality, isLeague value, seller name and three position values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArtwareSellInfo")]
  public class ArtwareSellInfo : global::ProtoBuf.IExtensible {

    public ArtwareSellInfo() {}

    private uint _table_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"table_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint table_id {
      get { return _table_id; }
      set { _table_id = value; }
    }

    private uint _quality;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint quality {
      get { return _quality; }
      set { _quality = value; }
    }

    /// <summary>
    /// Typed as uint rather than bool, so any non-zero value can travel on the wire; the contract
    /// does not limit it to 0 or 1.
    /// </summary>
    private uint _isLeague;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isLeague", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint isLeague {
      get { return _isLeague; }
      set { _isLeague = value; }
    }

    /// <summary>
    /// The only string field among these messages; protobuf-net writes it under field 4 as a
    /// length-prefixed UTF-8 byte sequence.
    /// </summary>
    private string _seller_name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"seller_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string seller_name {
      get { return _seller_name; }
      set { _seller_name = value; }
    }

    /// <summary>
    /// posK, posX and posY are required uints under fields 5 to 7, written every time, 0 included.
    /// </summary>
    private uint _posK;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"posK", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint posK {
      get { return _posK; }
      set { _posK = value; }
    }

    private uint _posX;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint posX {
      get { return _posX; }
      set { _posX = value; }
    }

    private uint _posY;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint posY {
      get { return _posY; }
      set { _posY = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Request with one required table_id; the matching response returns a sell_list of
  /// ArtwareSellInfo entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_artware_list_request")]
  public class c2s_artware_list_request : global::ProtoBuf.IExtensible {

    public c2s_artware_list_request() {}

    private uint _table_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"table_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint table_id {
      get { return _table_id; }
      set { _table_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_artware_list_response")]
  public class s2c_artware_list_response : global::ProtoBuf.IExtensible {

    public s2c_artware_list_response() {}

    /// <summary>
    /// Deserialization appends each decoded ArtwareSellInfo to this read-only list instead of
    /// replacing the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArtwareSellInfo> _sell_list = new global::System.Collections.Generic.List<ArtwareSellInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"sell_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArtwareSellInfo> sell_list {
      get { return _sell_list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Reward record with five required uint amounts. Each is written even when 0, so a reward that
  /// only sets silver still carries four explicit zero fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Indent_Award")]
  public class Indent_Award : global::ProtoBuf.IExtensible {

    public Indent_Award() {}

    private uint _silver;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint silver {
      get { return _silver; }
      set { _silver = value; }
    }

    private uint _leagueFund;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leagueFund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint leagueFund {
      get { return _leagueFund; }
      set { _leagueFund = value; }
    }

    private uint _manuscript;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"manuscript", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint manuscript {
      get { return _manuscript; }
      set { _manuscript = value; }
    }

    private uint _itemID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemID {
      get { return _itemID; }
      set { _itemID = value; }
    }

    private uint _itemCount;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"itemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemCount {
      get { return _itemCount; }
      set { _itemCount = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Carries an indent_id of the same type as the one the indent list response reports in its field
  /// 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_indent_finish_request")]
  public class c2s_indent_finish_request : global::ProtoBuf.IExtensible {

    public c2s_indent_finish_request() {}

    private uint _indent_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"indent_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint indent_id {
      get { return _indent_id; }
      set { _indent_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

}

#pragma warning restore 0612
