/*
 * Declares protobuf-net contracts for system entries and for the set-target, reform, develop and
 * system-info exchanges. Two entry shapes, RuleSystem and CountrySystem, serve as list elements
 * inside the responses. Each c2s request carries a SystemType, a sys_id or an open_type. Its s2c
 * response repeats some or all of those fields, mostly next to an error_id, so a reply can be
 * paired with its request from its own contents. Scalars are get/set properties, repeated entries
 * live in read-only lists that the serializer appends to, and no class keeps extension data.
 */
using System;
using System.Collections.Generic;
using Random=System.Random;
using System.ComponentModel;
using ProtoBuf;

#pragma warning disable 0612
namespace proto.new_message {

  /// <summary>
  /// Entry for one system slot. All three fields are required, so every entry carries all three on
  /// the wire, zeros included.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RuleSystem")]
  public class RuleSystem : global::ProtoBuf.IExtensible {

    public RuleSystem() {}

    /// <summary>
    /// Stored as a uint with TwosComplement, which for an unsigned value is a plain varint: 5
    /// encodes as the single byte 0x05, and 300 as the two bytes 0xAC 0x02.
    /// </summary>
    private uint _sys_pos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sys_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint sys_pos {
      get { return _sys_pos; }
      set { _sys_pos = value; }
    }

    private uint _sys_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint sys_id {
      get { return _sys_id; }
      set { _sys_id = value; }
    }

    /// <summary>
    /// Unlike the uint identifiers around it, sys_level is a signed int; a negative value is
    /// sign-extended and costs ten bytes as a varint.
    /// </summary>
    private int _sys_level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sys_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sys_level {
      get { return _sys_level; }
      set { _sys_level = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Entry with an id and two int fields. It is the element type of the reform response's
  /// system_list and of the info response's interior_list and military_list. All three fields are
  /// required, so even 0 is written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CountrySystem")]
  public class CountrySystem : global::ProtoBuf.IExtensible {

    public CountrySystem() {}

    private uint _sys_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint sys_id {
      get { return _sys_id; }
      set { _sys_id = value; }
    }

    private int _sys_state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sys_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sys_state {
      get { return _sys_state; }
      set { _sys_state = value; }
    }

    private int _sys_active;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sys_active", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sys_active {
      get { return _sys_active; }
      set { _sys_active = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Request naming a SystemType and a sys_id. Both fields are required and always sent, and the
  /// enum goes on the wire as a varint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_target_system_request")]
  public class c2s_set_target_system_request : global::ProtoBuf.IExtensible {

    public c2s_set_target_system_request() {}

    private SystemType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SystemType type {
      get { return _type; }
      set { _type = value; }
    }

    private uint _sys_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint sys_id {
      get { return _sys_id; }
      set { _sys_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Response to the set-target request: an error_id first, then type and sys_id under the same
  /// names as the request, shifted to fields 2 and 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_target_system_response")]
  public class s2c_set_target_system_response : global::ProtoBuf.IExtensible {

    public s2c_set_target_system_response() {}

    /// <summary>
    /// Required, so a value of 0 is still written explicitly; these contracts do not define what
    /// the values mean.
    /// </summary>
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id {
      get { return _error_id; }
      set { _error_id = value; }
    }

    private SystemType _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SystemType type {
      get { return _type; }
      set { _type = value; }
    }

    private uint _sys_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint sys_id {
      get { return _sys_id; }
      set { _sys_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Uses the same two fields, types and numbers as the set-target request. For equal values the
  /// two payloads are byte-identical, and only the message type the receiver expects tells them
  /// apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_reform_system_request")]
  public class c2s_reform_system_request : global::ProtoBuf.IExtensible {

    public c2s_reform_system_request() {}

    private SystemType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SystemType type {
      get { return _type; }
      set { _type = value; }
    }

    private uint _sys_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint sys_id {
      get { return _sys_id; }
      set { _sys_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// After the error_id and type, this response adds an optional left_time and a list of
  /// CountrySystem entries. Unlike the set-target and develop responses, it does not repeat sys_id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_reform_system_response")]
  public class s2c_reform_system_response : global::ProtoBuf.IExtensible {

    public s2c_reform_system_response() {}

    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id {
      get { return _error_id; }
      set { _error_id = value; }
    }

    private SystemType _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SystemType type {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// Optional with a default of 0: it is not written when 0, and it reads back as 0 when absent.
    /// </summary>
    private int _left_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_time {
      get { return _left_time; }
      set { _left_time = value; }
    }

    /// <summary>
    /// Each CountrySystem goes out as a length-prefixed sub-message under field 4, with key byte
    /// (4&lt;&lt;3)|2 = 0x22. Merging into an instance that already holds entries appends rather
    /// than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CountrySystem> _system_list = new global::System.Collections.Generic.List<CountrySystem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"system_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CountrySystem> system_list {
      get { return _system_list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Adds city_id as field 1, which pushes type and sys_id to fields 2 and 3. In the set-target and
  /// reform requests those two fields are numbered 1 and 2, so the payloads are not
  /// interchangeable.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_develop_system_request")]
  public class c2s_develop_system_request : global::ProtoBuf.IExtensible {

    public c2s_develop_system_request() {}

    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id {
      get { return _city_id; }
      set { _city_id = value; }
    }

    private SystemType _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SystemType type {
      get { return _type; }
      set { _type = value; }
    }

    private uint _sys_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint sys_id {
      get { return _sys_id; }
      set { _sys_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Starts with error_id, then repeats the request's city_id, type and sys_id under fields 2 to 4,
  /// one position later than in the request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_develop_system_response")]
  public class s2c_develop_system_response : global::ProtoBuf.IExtensible {

    public s2c_develop_system_response() {}

    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id {
      get { return _error_id; }
      set { _error_id = value; }
    }

    private uint _city_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id {
      get { return _city_id; }
      set { _city_id = value; }
    }

    private SystemType _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SystemType type {
      get { return _type; }
      set { _type = value; }
    }

    private uint _sys_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint sys_id {
      get { return _sys_id; }
      set { _sys_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Request with a single required int, open_type; the response repeats this value in its own
  /// field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_system_info_request")]
  public class c2s_system_info_request : global::ProtoBuf.IExtensible {

    public c2s_system_info_request() {}

    private int _open_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"open_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int open_type {
      get { return _open_type; }
      set { _open_type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Response with five lists (three of RuleSystem, two of CountrySystem), two optional reform ints
  /// and a required target_system. Any list may be empty, and an empty list adds no bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_system_info_response")]
  public class s2c_system_info_response : global::ProtoBuf.IExtensible {

    public s2c_system_info_response() {}

    private int _open_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"open_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int open_type {
      get { return _open_type; }
      set { _open_type = value; }
    }

    /// <summary>
    /// freedom_list, resson_list and honour_list share the RuleSystem element type and differ only
    /// in their field numbers 2, 3 and 4. If those numbers were swapped, entries would land in the
    /// wrong list on the other side with no error.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RuleSystem> _freedom_list = new global::System.Collections.Generic.List<RuleSystem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"freedom_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RuleSystem> freedom_list {
      get { return _freedom_list; }
    }

    private readonly global::System.Collections.Generic.List<RuleSystem> _resson_list = new global::System.Collections.Generic.List<RuleSystem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"resson_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RuleSystem> resson_list {
      get { return _resson_list; }
    }

    private readonly global::System.Collections.Generic.List<RuleSystem> _honour_list = new global::System.Collections.Generic.List<RuleSystem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"honour_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RuleSystem> honour_list {
      get { return _honour_list; }
    }

    private readonly global::System.Collections.Generic.List<CountrySystem> _interior_list = new global::System.Collections.Generic.List<CountrySystem>();
    [global::ProtoBuf.ProtoMember(5, Name=@"interior_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CountrySystem> interior_list {
      get { return _interior_list; }
    }

    private readonly global::System.Collections.Generic.List<CountrySystem> _military_list = new global::System.Collections.Generic.List<CountrySystem>();
    [global::ProtoBuf.ProtoMember(6, Name=@"military_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CountrySystem> military_list {
      get { return _military_list; }
    }

    /// <summary>
    /// interior_reform and military_reform are both optional with a default of 0, so each is left
    /// out of the payload when it is 0.
    /// </summary>
    private int _interior_reform;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"interior_reform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int interior_reform {
      get { return _interior_reform; }
      set { _interior_reform = value; }
    }

    private int _military_reform;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"military_reform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int military_reform {
      get { return _military_reform; }
      set { _military_reform = value; }
    }

    /// <summary>
    /// Required, unlike fields 7 and 8, so a target_system of 0 is written explicitly instead of
    /// being omitted.
    /// </summary>
    private uint _target_system;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"target_system", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint target_system {
      get { return _target_system; }
      set { _target_system = value; }
    }
    /// <summary>
    /// Returns null, so unknown fields read from the wire are discarded and not preserved for
    /// re-serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

}

#pragma warning restore 0612
