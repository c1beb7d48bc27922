/*
 * Declares protobuf-net contracts for game-server traffic: notifications about building operation
 * timeouts, marches, battles and map objects, the building time queue, and requests to enter and
 * leave the map. Every class is a passive bag of properties that protobuf-net fills by the field
 * numbers in its ProtoMember attributes. Those numbers, not the C# names, bind the classes to the
 * server. Scalars use TwosComplement, which means plain varints, so a negative int or long costs
 * ten bytes. Repeated fields are getter-only lists that the deserializer appends into, and nested
 * messages stay null until assigned or decoded.
 */
using System;
namespace google_proto.c2s_game_proto
{
    /// <summary>
    /// Four required ints name the castle, the building slot through pos_index, the building config
    /// and the operation type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="s2c_internal_operate_timeout_notify")]
  [Serializable]
    public class s2c_internal_operate_timeout_notify : global::ProtoBuf.IExtensible
    {
        public s2c_internal_operate_timeout_notify() {}
        
        private int _castle_id = default(int);
        /// <summary>
        /// IsRequired makes protobuf-net write the field even when it is zero, so the receiver
        /// always gets all four values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int castle_id
        {
            get { return _castle_id; }
            set { _castle_id = value; }
        }

        private int _pos_index = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos_index
        {
            get { return _pos_index; }
            set { _pos_index = value; }
        }

        private int _building_config_id = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="building_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int building_config_id
        {
            get { return _building_config_id; }
            set { _building_config_id = value; }
        }

        private int _building_operate_type = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="building_operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int building_operate_type
        {
            get { return _building_operate_type; }
            set { _building_operate_type = value; }
        }

        /// <summary>
        /// Storage for fields this contract does not declare. GetExtensionObject allocates it only
        /// when called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name="s2c_marchinging_timeout_notify")]
  [Serializable]
    public class s2c_marchinging_timeout_notify : global::ProtoBuf.IExtensible
    {
        public s2c_marchinging_timeout_notify() {}
        
        private int _castle_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int castle_id
        {
            get { return _castle_id; }
            set { _castle_id = value; }
        }

        /// <summary>
        /// The march id is 64-bit while castle_id is 32-bit. Both are varints, so a castle id
        /// outside int range cannot be represented by this contract.
        /// </summary>
        private long _marching_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marching_id
        {
            get { return _marching_id; }
            set { _marching_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name="s2c_battle_event_notify")]
  [Serializable]
    public class s2c_battle_event_notify : global::ProtoBuf.IExtensible
    {
        public s2c_battle_event_notify() {}
        
        /// <summary>
        /// Both participant ids are 64-bit. Fields 3 and 4 carry the grid coordinates.
        /// </summary>
        private long _attack_id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="attack_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attack_id
        {
            get { return _attack_id; }
            set { _attack_id = value; }
        }

        private long _defense_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="defense_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long defense_id
        {
            get { return _defense_id; }
            set { _defense_id = value; }
        }

        private int _grid_x = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grid_x
        {
            get { return _grid_x; }
            set { _grid_x = value; }
        }

        private int _grid_y = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grid_y
        {
            get { return _grid_y; }
            set { _grid_y = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name="s2c_marchinging_event_notify")]
  [Serializable]
    public class s2c_marchinging_event_notify : global::ProtoBuf.IExtensible
    {
        public s2c_marchinging_event_notify() {}
        
        /// <summary>
        /// With DataFormat.Default a message-typed member is written length-delimited as a nested
        /// marchinginfo. It holds null until set or decoded.
        /// </summary>
        private google_proto.message_common.marchinginfo _marching_info = default(google_proto.message_common.marchinginfo);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public google_proto.message_common.marchinginfo marching_info
        {
            get { return _marching_info; }
            set { _marching_info = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  

    [global::ProtoBuf.ProtoContract(Name="s2c_new_mapobj_notify")]
  [Serializable]
    public class s2c_new_mapobj_notify : global::ProtoBuf.IExtensible
    {
        public s2c_new_mapobj_notify() {}
        
        /// <summary>
        /// Sent as a nested, length-delimited mapobjinfo, and null until set or decoded.
        /// </summary>
        private google_proto.message_common.mapobjinfo _obj_info = default(google_proto.message_common.mapobjinfo);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="obj_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public google_proto.message_common.mapobjinfo obj_info
        {
            get { return _obj_info; }
            set { _obj_info = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name="s2c_delete_mapobj_notify")]
  [Serializable]
    public class s2c_delete_mapobj_notify : global::ProtoBuf.IExtensible
    {
        public s2c_delete_mapobj_notify() {}
        
        /// <summary>
        /// An unsigned varint, so ids at or above 2^63 take ten bytes. The object type and grid
        /// cell follow as separate required fields.
        /// </summary>
        private ulong _obj_id = default(ulong);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="obj_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong obj_id
        {
            get { return _obj_id; }
            set { _obj_id = value; }
        }

        private int _obj_type = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="obj_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int obj_type
        {
            get { return _obj_type; }
            set { _obj_type = value; }
        }

        private int _grid_x = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grid_x
        {
            get { return _grid_x; }
            set { _grid_x = value; }
        }

        private int _grid_y = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grid_y
        {
            get { return _grid_y; }
            set { _grid_y = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name="s2c_marchinginfo_notify")]
  [Serializable]
    public class s2c_marchinginfo_notify : global::ProtoBuf.IExtensible
    {
        public s2c_marchinginfo_notify() {}
        
        private int _castle_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int castle_id
        {
            get { return _castle_id; }
            set { _castle_id = value; }
        }

        /// <summary>
        /// A getter-only readonly list: protobuf-net appends decoded entries to this instance. If
        /// the field is absent, the list is left empty rather than null. As a repeated field it
        /// carries no IsRequired flag.
        /// </summary>
        private readonly global::System.Collections.Generic.List<google_proto.message_common.marchinginfo> _marchinglist = new global::System.Collections.Generic.List<google_proto.message_common.marchinginfo>();
        [global::ProtoBuf.ProtoMember(2, Name="marchinglist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<google_proto.message_common.marchinginfo> marchinglist
        {
            get { return _marchinglist; }
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name="operater_time_data")]
  [Serializable]
    public class operater_time_data : global::ProtoBuf.IExtensible
    {
        public operater_time_data() {}
        
        private int _pos_index = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos_index
        {
            get { return _pos_index; }
            set { _pos_index = value; }
        }

        /// <summary>
        /// A long here, while s2c_internal_operate_timeout_notify carries building_config_id as an
        /// int. Code copying between the two must allow for the narrower type.
        /// </summary>
        private long _config_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long config_id
        {
            get { return _config_id; }
            set { _config_id = value; }
        }

        private int _operate_type = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int operate_type
        {
            get { return _operate_type; }
            set { _operate_type = value; }
        }

        /// <summary>
        /// Both timing fields are required, so they are written even when zero. Being signed
        /// varints, any negative value costs ten bytes.
        /// </summary>
        private int _left_time = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }

        private int _total_time = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total_time
        {
            get { return _total_time; }
            set { _total_time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name="s2c_time_queue_notify")]
  [Serializable]
    public class s2c_time_queue_notify : global::ProtoBuf.IExtensible
    {
        public s2c_time_queue_notify() {}
        
        private int _castle_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int castle_id
        {
            get { return _castle_id; }
            set { _castle_id = value; }
        }

        /// <summary>
        /// Repeated operater_time_data entries, filled by appending just like marchinglist. The
        /// list is never null, even when the message has no entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<operater_time_data> _time_data = new global::System.Collections.Generic.List<operater_time_data>();
        [global::ProtoBuf.ProtoMember(2, Name="time_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<operater_time_data> time_data
        {
            get { return _time_data; }
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name="c2s_enter_map_request")]
  [Serializable]
    public class c2s_enter_map_request : global::ProtoBuf.IExtensible
    {
        public c2s_enter_map_request() {}
        
        /// <summary>
        /// gird_x and gird_y are matched on the wire as fields 1 and 2, so their spelling matters
        /// only to C# callers.
        /// </summary>
        private int _gird_x = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="gird_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gird_x
        {
            get { return _gird_x; }
            set { _gird_x = value; }
        }

        private int _gird_y = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="gird_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gird_y
        {
            get { return _gird_y; }
            set { _gird_y = value; }
        }

        private int _server_id = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int server_id
        {
            get { return _server_id; }
            set { _server_id = value; }
        }

        /// <summary>
        /// A varint ulong here, whereas s2c_account_register_response sends user_id as FixedSize.
        /// The value can be copied across, but its wire bytes differ between the two messages.
        /// </summary>
        private ulong _user_id = default(ulong);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only the user id, as required field 1, encoded the same way as in
    /// c2s_enter_map_request.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="c2s_quit_map_request")]
  [Serializable]
    public class c2s_quit_map_request : global::ProtoBuf.IExtensible
    {
        public c2s_quit_map_request() {}
        
        private ulong _user_id = default(ulong);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
