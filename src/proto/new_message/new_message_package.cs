/*
 * Declares protobuf-net message contracts for the limit_activities, first_recharge and WorldBoss
 * exchanges. The c2s requests carry no fields, except the first-recharge reward request, which
 * carries an index; the s2c messages hold the data. Each property maps to a numbered ProtoMember
 * tag. Tag and wire format must match the peer's definition, because protobuf identifies fields by
 * number, not by name. Each type returns null from GetExtensionObject, so fields a contract does
 * not declare have nowhere to be kept.
 */
namespace proto.new_message
{
  /// <summary>
  /// Name gives the message name protobuf-net uses, which here equals the class name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_limit_activities_info_request")]
  public class c2s_limit_activities_info_request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// With no members, this request serializes to an empty payload.
    /// </summary>
    public c2s_limit_activities_info_request() {}
    
    /// <summary>
    /// Returning null gives protobuf-net no place to store unknown fields met while reading, so
    /// they are not kept on the object.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_limit_activities_info_response")]
  public class s2c_limit_activities_info_response : global::ProtoBuf.IExtensible
  {
    public s2c_limit_activities_info_response() {}
    
    /// <summary>
    /// The list is readonly with only a getter, so protobuf-net adds decoded items to it. It is
    /// never null and stays empty when no items arrive. Each element is written under tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto.new_message.LimitActivitiesInfo> _activities_list = new global::System.Collections.Generic.List<proto.new_message.LimitActivitiesInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"activities_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto.new_message.LimitActivitiesInfo> activities_list
    {
      get { return _activities_list; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_new_limit_activities_info_response")]
  public class s2c_new_limit_activities_info_response : global::ProtoBuf.IExtensible
  {
    public s2c_new_limit_activities_info_response() {}
    
    /// <summary>
    /// A nested message that stays null until it is set or decoded. IsRequired makes protobuf-net
    /// write it even when it holds defaults.
    /// </summary>
    private proto.new_message.LimitActivitiesInfo _activities_data;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activities_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public proto.new_message.LimitActivitiesInfo activities_data
    {
      get { return _activities_data; }
      set { _activities_data = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_first_recharge_info_request")]
  public class c2s_first_recharge_info_request : global::ProtoBuf.IExtensible
  {
    public c2s_first_recharge_info_request() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_first_recharge_info_response")]
  public class s2c_first_recharge_info_response : global::ProtoBuf.IExtensible
  {
    public s2c_first_recharge_info_response() {}
    
    /// <summary>
    /// TwosComplement writes an int as a plain varint, so 5 takes one byte but any negative value
    /// takes ten. IsRequired writes the field even when it is 0.
    /// </summary>
    private int _first_pay_index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"first_pay_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int first_pay_index
    {
      get { return _first_pay_index; }
      set { _first_pay_index = value; }
    }
    private int _first_pay_state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"first_pay_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int first_pay_state
    {
      get { return _first_pay_state; }
      set { _first_pay_state = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_first_recharge_reward_request")]
  public class c2s_first_recharge_reward_request : global::ProtoBuf.IExtensible
  {
    public c2s_first_recharge_reward_request() {}
    
    /// <summary>
    /// The only request here that carries data. Its tag 1 must match the peer's first_pay_index.
    /// </summary>
    private int _first_pay_index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"first_pay_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int first_pay_index
    {
      get { return _first_pay_index; }
      set { _first_pay_index = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_first_recharge_reward_response")]
  public class s2c_first_recharge_reward_response : global::ProtoBuf.IExtensible
  {
    public s2c_first_recharge_reward_response() {}
    
    /// <summary>
    /// error_code takes tag 1 here, so index and state sit at tags 2 and 3, not 1 and 2 as in the
    /// info response.
    /// </summary>
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private int _first_pay_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"first_pay_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int first_pay_index
    {
      get { return _first_pay_index; }
      set { _first_pay_index = value; }
    }
    private int _first_pay_state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"first_pay_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int first_pay_state
    {
      get { return _first_pay_state; }
      set { _first_pay_state = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_WorldBoss_State_request")]
  public class c2s_WorldBoss_State_request : global::ProtoBuf.IExtensible
  {
    public c2s_WorldBoss_State_request() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_WorldBoss_State_response")]
  public class s2c_WorldBoss_State_response : global::ProtoBuf.IExtensible
  {
    public s2c_WorldBoss_State_response() {}
    
    private int _state;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// A uint with TwosComplement is a plain unsigned varint, so any value up to 4294967295 fits in
    /// at most five bytes.
    /// </summary>
    private uint _left_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    /// <summary>
    /// Grid coordinates are signed varints; a negative coordinate would take ten bytes.
    /// </summary>
    private int _gridX;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX
    {
      get { return _gridX; }
      set { _gridX = value; }
    }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY
    {
      get { return _gridY; }
      set { _gridY = value; }
    }
    private int _bossID;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"bossID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bossID
    {
      get { return _bossID; }
      set { _bossID = value; }
    }
    private int _rank;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _score;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_WorldBoss_Order_request")]
  public class c2s_WorldBoss_Order_request : global::ProtoBuf.IExtensible
  {
    public c2s_WorldBoss_Order_request() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_WorldBoss_Order_response")]
  public class s2c_WorldBoss_Order_response : global::ProtoBuf.IExtensible
  {
    public s2c_WorldBoss_Order_response() {}
    
    /// <summary>
    /// The only member, yet tagged 4. Tags need not start at 1, but a sender using another number
    /// would leave this list empty, because unmatched tags are not kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto.new_message.OrderPlayerData> _player_order_list = new global::System.Collections.Generic.List<proto.new_message.OrderPlayerData>();
    [global::ProtoBuf.ProtoMember(4, Name=@"player_order_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto.new_message.OrderPlayerData> player_order_list
    {
      get { return _player_order_list; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_WorldBoss_Notify")]
  public class s2c_WorldBoss_Notify : global::ProtoBuf.IExtensible
  {
    public s2c_WorldBoss_Notify() {}
    
    private int _notify_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"notify_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int notify_type
    {
      get { return _notify_type; }
      set { _notify_type = value; }
    }
    /// <summary>
    /// Stays null until set or decoded.
    /// </summary>
    private string _data;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string data
    {
      get { return _data; }
      set { _data = value; }
    }
    private string _key;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }
    /// <summary>
    /// speed, times and interval are plain ints with no unit shown in this contract.
    /// </summary>
    private int _speed;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private int _times;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    private int _interval;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int interval
    {
      get { return _interval; }
      set { _interval = value; }
    }
    /// <summary>
    /// The same element type as the order response's list, but at tag 7 here, after the six scalar
    /// fields.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto.new_message.OrderPlayerData> _player_order_list = new global::System.Collections.Generic.List<proto.new_message.OrderPlayerData>();
    [global::ProtoBuf.ProtoMember(7, Name=@"player_order_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto.new_message.OrderPlayerData> player_order_list
    {
      get { return _player_order_list; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
