/*
 * Describes one alliance barracks entry as a protobuf-net message with three required unsigned
 * counters and two optional signed integers. Field numbers 1 to 5 fix each member's place on the
 * wire, so renumbering or retyping a member breaks exchange with any peer using the same schema.
 */
using global::System;
using global::System.ComponentModel;

namespace proto.new_message
{
[Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBarracksInfo")]
public class AllianceBarracksInfo : global::ProtoBuf.IExtensible
{
  public AllianceBarracksInfo() {}
  
  /// <summary>
  /// Unsigned varint: values up to 127 take one byte after the key, and 4294967295 takes five.
  /// </summary>
  private uint _armsId;
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"armsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint armsId
  {
    get { return _armsId; }
    set { _armsId = value; }
  }
  private uint _createnumber;
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"createnumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint createnumber
  {
    get { return _createnumber; }
    set { _createnumber = value; }
  }
  private uint _donateNumber;
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"donateNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint donateNumber
  {
    get { return _donateNumber; }
    set { _donateNumber = value; }
  }

  /// <summary>
  /// Optional with a default of 0. protobuf-net leaves the field out when it is 0, and a message
  /// without it leaves 0 here, so a receiver cannot tell an absent value from an explicit zero.
  /// </summary>
  private int _createTimer = default(int);
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"createTimer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int createTimer
  {
    get { return _createTimer; }
    set { _createTimer = value; }
  }
  private int _buildnumber = default(int);
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buildnumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int buildnumber
  {
    get { return _buildnumber; }
    set { _buildnumber = value; }
  }
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return null; }
}
}
