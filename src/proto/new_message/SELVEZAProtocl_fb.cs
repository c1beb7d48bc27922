/*
 * Declares message contracts for protobuf-net. Each class is a mutable holder of properties, and
 * the ProtoMember attributes tell ProtoBuf's serializer which numbered field carries each property
 * and how that field is encoded. Several classes come in pairs whose shapes mirror each other: the
 * reply-shaped class repeats the key fields of its counterpart (city_id, op_type, op_id, param2,
 * pos_index, progress_id) and adds results such as an error code, times, gold or attribute
 * amounts. No class holds logic. State lives in private backing fields, list properties are
 * created once and filled in place, and every class implements IExtensible by returning null. Only
 * field numbers and encodings must match the peer. Names and property names do not travel on the
 * wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ProtoBuf;

namespace proto.new_message
{
    /// <summary>
    /// Five required scalar fields, numbered 1 to 5 in declaration order. IsRequired = true makes
    /// protobuf-net write each field even when it holds 0, so a message built from this class
    /// always carries all five. [Serializable] serves .NET runtime serializers that copy the
    /// private backing fields; it plays no part in the protobuf bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"s2c_unlock_reward_response")]
    public class s2c_unlock_reward_response : IExtensible
    {

        private uint _city_id;
		/// <summary>
		/// For a uint, TwosComplement is the plain varint encoding. For example, city_id 300 is
		/// written as the tag byte 0x08 (field 1, varint) followed by 0xAC 0x02.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        private int _error_code;
		/// <summary>
		/// TwosComplement on a signed int sign-extends negative values to 64 bits. So error_code -1
		/// takes ten bytes after its tag 0x10, while 0 takes one byte. Changing DataFormat changes
		/// the bytes, and the peer has to make the same change.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"error_code", DataFormat = DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        private int _pos_index;
		[ProtoMember(3, IsRequired = true, Name = @"pos_index", DataFormat = DataFormat.TwosComplement)]
        public int pos_index
        {
            get { return _pos_index; }
            set { _pos_index = value; }
        }

        private int _peopleNum;
		[ProtoMember(4, IsRequired = true, Name = @"peopleNum", DataFormat = DataFormat.TwosComplement)]
        public int peopleNum
        {
            get { return _peopleNum; }
            set { _peopleNum = value; }
        }

        private int _powerNum;
		[ProtoMember(5, IsRequired = true, Name = @"powerNum", DataFormat = DataFormat.TwosComplement)]
        public int powerNum
        {
            get { return _powerNum; }
            set { _powerNum = value; }
        }


        #region IExtensible 成员

        /// <summary>
        /// Returning null, whatever createIfMissing asks, means no extension storage is ever handed
        /// to protobuf-net. The object carries only the properties declared here.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// The backing fields are declared first and the properties after them. Field order on the wire
    /// follows the ProtoMember numbers, not the order of declaration.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2s_get_actualNeed_timegold_request")]
    public class c2s_get_actualNeed_timegold_request : IExtensible
    {
        private int _op_type;
        private uint _city_id;
        private int _op_id;
        private int _param2;

        /// <summary>
        /// All four fields are required, so each request encodes to at least eight bytes: one tag
        /// byte and at least one value byte per field, even when every value is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"op_type", DataFormat = DataFormat.TwosComplement)]
        public int op_type
        {
            get { return _op_type; }
            set { _op_type = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"op_id", DataFormat = DataFormat.TwosComplement)]
        public int op_id
        {
            get { return _op_id; }
            set { _op_id = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"param2", DataFormat = DataFormat.TwosComplement)]
        public int param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }


        #region IExtensible 成员

        /// <summary>
        /// Same null extension object as every other contract here.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// The same-named fields are shifted up by one compared with
    /// c2s_get_actualNeed_timegold_request (op_type 2, city_id 3, op_id 4, param2 5) because
    /// error_id takes field 1. Code that copies values between the two must match properties by
    /// name, not by number.
    /// </summary>
    [Serializable, ProtoContract(Name = @"s2c_get_actualNeed_timegold_response")]
    public class s2c_get_actualNeed_timegold_response : IExtensible
    {

        /// <summary>
        /// error_id occupies field 1 here, and a negative value costs ten payload bytes under
        /// TwosComplement.
        /// </summary>
        private int _error_id;
		[ProtoMember(1, IsRequired = true, Name = @"error_id", DataFormat = DataFormat.TwosComplement)]
        public int error_id
        {
            get { return _error_id; }
            set { _error_id = value; }
        }

        private int _op_type;
		[ProtoMember(2, IsRequired = true, Name = @"op_type", DataFormat = DataFormat.TwosComplement)]
        public int op_type
        {
            get { return _op_type; }
            set { _op_type = value; }
        }

        private uint _city_id;
		[ProtoMember(3, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        private int _op_id;
		[ProtoMember(4, IsRequired = true, Name = @"op_id", DataFormat = DataFormat.TwosComplement)]
        public int op_id
        {
            get { return _op_id; }
            set { _op_id = value; }
        }

        private int _param2;
		[ProtoMember(5, IsRequired = true, Name = @"param2", DataFormat = DataFormat.TwosComplement)]
        public int param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        /// <summary>
        /// actual_time is field 6 (tag 0x30). Like every field in this class it is required, so 0
        /// is still written.
        /// </summary>
        private int _actual_time;
		[ProtoMember(6, IsRequired = true, Name = @"actual_time", DataFormat = DataFormat.TwosComplement)]
        public int actual_time
        {
            get { return _actual_time; }
            set { _actual_time = value; }
        }

        /// <summary>
        /// actual_gold is field 7, written after the tag byte 0x38.
        /// </summary>
        private int _actual_gold;
		[ProtoMember(7, IsRequired = true, Name = @"actual_gold", DataFormat = DataFormat.TwosComplement)]
        public int actual_gold
        {
            get { return _actual_gold; }
            set { _actual_gold = value; }
        }


        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// The field numbers and encodings are identical to c2s_get_actualNeed_timegold_request, so the
    /// bytes of one decode without error as the other. Only the contract Name differs, and the Name
    /// is not on the wire. The receiver has to know which message it is reading from some other
    /// source.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2s_use_timegold_request")]
    public class c2s_use_timegold_request : IExtensible
    {
        private int _op_type;
        private uint _city_id;
        private int _op_id;
        private int _param2;

        /// <summary>
        /// Field 1 carries op_type. The reply echoes it as field 2.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"op_type", DataFormat = DataFormat.TwosComplement)]
        public int op_type
        {
            get { return _op_type; }
            set { _op_type = value; }
        }


        [ProtoMember(2, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"op_id", DataFormat = DataFormat.TwosComplement)]
        public int op_id
        {
            get { return _op_id; }
            set { _op_id = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"param2", DataFormat = DataFormat.TwosComplement)]
        public int param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }


        #region IExtensible 成员

        /// <summary>
        /// Returns null, so no extension data is kept.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Fields 1 to 5 match s2c_get_actualNeed_timegold_response exactly. Fields 6 and 7 are
    /// use_gold and left_gold instead of actual_time and actual_gold. Decoding with the wrong class
    /// raises no error; it just puts the values into the wrong properties.
    /// </summary>
    [Serializable, ProtoContract(Name = @"s2c_use_timegold_response")]
    public class s2c_use_timegold_response : IExtensible
    {

        private int _error_id;
		[ProtoMember(1, IsRequired = true, Name = @"error_id", DataFormat = DataFormat.TwosComplement)]
        public int error_id
        {
            get { return _error_id; }
            set { _error_id = value; }
        }

        private int _op_type;
		[ProtoMember(2, IsRequired = true, Name = @"op_type", DataFormat = DataFormat.TwosComplement)]
        public int op_type
        {
            get { return _op_type; }
            set { _op_type = value; }
        }

        private uint _city_id;
		[ProtoMember(3, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        private int _op_id;
		[ProtoMember(4, IsRequired = true, Name = @"op_id", DataFormat = DataFormat.TwosComplement)]
        public int op_id
        {
            get { return _op_id; }
            set { _op_id = value; }
        }

        private int _param2;
		[ProtoMember(5, IsRequired = true, Name = @"param2", DataFormat = DataFormat.TwosComplement)]
        public int param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        /// <summary>
        /// use_gold is field 6 (tag 0x30). It shares that field number with actual_time in the
        /// other reply.
        /// </summary>
        private int _use_gold;
		[ProtoMember(6, IsRequired = true, Name = @"use_gold", DataFormat = DataFormat.TwosComplement)]
        public int use_gold
        {
            get { return _use_gold; }
            set { _use_gold = value; }
        }

        /// <summary>
        /// left_gold is field 7 (tag 0x38). As with every int here, a negative value would be
        /// sign-extended to ten bytes.
        /// </summary>
        private int _left_gold;
		[ProtoMember(7, IsRequired = true, Name = @"left_gold", DataFormat = DataFormat.TwosComplement)]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }


        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// user_id is a ulong written as a plain varint. hero_id is declared after the list but
    /// numbered 4, and protobuf-net orders fields by number.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2s_attr_request")]
    public class c2s_attr_request : IExtensible
    {
        private ulong _user_id;
        private uint _city_id;
        private uint _hero_id;
        /// <summary>
        /// The list is created in the initializer and exposed without a setter, so Attr is never
        /// null and callers add items instead of assigning a new list. When protobuf-net
        /// deserializes, it appends to this existing list, so decoding into an instance that
        /// already holds entries adds to them.
        /// </summary>
        private readonly List<int> _Attr = new List<int>();

        [ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        /// <summary>
        /// The list is not packed, so each element gets its own tag byte 0x18. Attr [5, 7] becomes
        /// 18 05 18 07, and an empty list writes nothing at all.
        /// </summary>
        [ProtoMember(3, Name = @"Attr", DataFormat = DataFormat.TwosComplement)]
        public List<int> Attr
        {
            get { return _Attr; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"hero_id", DataFormat = DataFormat.TwosComplement)]
        public uint hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }


        #region IExtensible 成员

        /// <summary>
        /// No extension object; unknown data has nowhere to be stored on this instance.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// The field numbers follow c2s_attr_request (user_id 1, city_id 2, list 3, hero_id 4), but
    /// field 3 carries attr_info messages instead of ints. The property is spelled attr here and
    /// Attr in the request, which does not matter on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"s2c_attr_response_ntf")]
    public class s2c_attr_response_ntf : IExtensible
    {
        private ulong _user_id;
        private uint _city_id;
        private uint _hero_id;
        /// <summary>
        /// Read-only list reference, filled in place by the deserializer and never null.
        /// </summary>
        private readonly List<attr_info> _attr = new List<attr_info>();

        [ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        /// <summary>
        /// DataFormat.Default writes each attr_info as a length-prefixed sub-message. Each entry
        /// repeats the tag byte 0x1A, and the entries keep their list order.
        /// </summary>
        [ProtoMember(3, Name = @"attr", DataFormat = DataFormat.Default)]
        public List<attr_info> attr
        {
            get { return _attr; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"hero_id", DataFormat = DataFormat.TwosComplement)]
        public uint hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }


        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Both fields are required, so even city_id 0 and race 0 are written: the bytes are 08 00 10
    /// 00.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2s_castle_upgrage_request")]
    public class c2s_castle_upgrage_request : IExtensible
    {


        private uint _city_id;
        [ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        /// <summary>
        /// race is field 2 and is sent as a signed varint.
        /// </summary>
        private int _race;
        [ProtoMember(2, IsRequired = true, Name = @"race", DataFormat = DataFormat.TwosComplement)]
        public int race
        {
            get { return _race; }
            set { _race = value; }
        }


        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// error_id comes first as field 1, followed by city_id, city_level and city_race. All four are
    /// required.
    /// </summary>
    [Serializable, ProtoContract(Name = @"s2c_castle_upgrage_response")]
    public class s2c_castle_upgrage_response : IExtensible
    {

        private int _error_id;
		[ProtoMember(1, IsRequired = true, Name = @"error_id", DataFormat = DataFormat.TwosComplement)]
        public int error_id
        {
            get { return _error_id; }
            set { _error_id = value; }
        }

        private uint _city_id;
		[ProtoMember(2, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        /// <summary>
        /// city_level is field 3. It is written even when 0.
        /// </summary>
        private int _city_level;
		[ProtoMember(3, IsRequired = true, Name = @"city_level", DataFormat = DataFormat.TwosComplement)]
        public int city_level
        {
            get { return _city_level; }
            set { _city_level = value; }
        }

        /// <summary>
        /// city_race is field 4. It is a separate field from the request's race, which is field 2
        /// over there.
        /// </summary>
        private int _city_race;
		[ProtoMember(4, IsRequired = true, Name = @"city_race", DataFormat = DataFormat.TwosComplement)]
        public int city_race
        {
            get { return _city_race; }
            set { _city_race = value; }
        }


        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// 军营陷阱界面的请求内容（点击军营升级最高级的时候会用到）
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2s_get_army_trap_data_request")]
    public class c2s_get_army_trap_data_request : IExtensible
    {
        /// <summary>
        /// Both backing fields start at their type defaults. Both properties are required, so the
        /// defaults are written if the caller sets nothing.
        /// </summary>
        private uint _city_id;
        /// <summary>
        /// oper_type has type internal_operate_type and is written under field 2 with the
        /// TwosComplement format, just like the integer fields.
        /// </summary>
        private internal_operate_type _oper_type;
         [ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }
         /// <summary>
         /// 区分操作类型（修建兵营的时候会单独用到）
         /// </summary>
         [ProtoMember(2, IsRequired = true, Name = @"oper_type", DataFormat = DataFormat.TwosComplement)]
         public internal_operate_type oper_type
         {
             get { return _oper_type; }
             set { _oper_type = value; }
         }

        #region IExtensible 成员

        /// <summary>
        /// Returns null; there is no extension storage.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// 军营陷阱界面的回复内容（点击军营升级最高级的时候会用到）
    /// </summary>
    [Serializable, ProtoContract(Name = @"s2c_get_army_trap_data_response")]
    public class s2c_get_army_trap_data_response : IExtensible
    {
        /// <summary>
        /// Fields 1 and 2 repeat the request's city_id and oper_type under the same numbers. The
        /// list, the two speed values and reserve follow as fields 3 to 6.
        /// </summary>
        private uint _city_id;
        private internal_operate_type _oper_type;
        /// <summary>
        /// army_list is created once and exposed without a setter, so decoding appends to it rather
        /// than replacing it.
        /// </summary>
        private readonly List<army_num_info> _army_list = new List<army_num_info>();
         private int _time_speed;
          private int _expend_speed;
          /// <summary>
          /// reserve is the only optional field in this class. When it equals its declared default
          /// it is not written. When field 6 is missing from the input, the initializer's value
          /// stays in place.
          /// </summary>
          private string _reserve = "";
        //下面详解的是兵陷阱的内容
          [ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
          public uint city_id
          {
              get { return _city_id; }
              set { _city_id = value; }
          }

          [ProtoMember(2, IsRequired = true, Name = @"oper_type", DataFormat = DataFormat.TwosComplement)]
          public internal_operate_type oper_type
          {
              get { return _oper_type; }
              set { _oper_type = value; }
          }
         /// <summary>
         /// Each army_num_info is a length-prefixed sub-message repeated under tag 0x1A. An empty
         /// list adds no bytes.
         /// </summary>
         [ProtoMember(3, Name = @"army_list", DataFormat = DataFormat.Default)]
        public List<army_num_info> army_list
        {
            get { return _army_list; }
        }
         /// <summary>
         /// time_speed is field 4 (tag 0x20) and is required.
         /// </summary>
         [ProtoMember(4, IsRequired = true, Name = @"time_speed", DataFormat = DataFormat.TwosComplement)]
         public int time_speed
         {
             get { return _time_speed; }
             set { _time_speed = value; }
         }
         /// <summary>
         /// expend_speed is field 5 (tag 0x28) and is required.
         /// </summary>
         [ProtoMember(5, IsRequired = true, Name = @"expend_speed", DataFormat = DataFormat.TwosComplement)]
         public int expend_speed
         {
             get { return _expend_speed; }
             set { _expend_speed = value; }
         }
        /// <summary>
        /// DefaultValue and IsRequired = false together let protobuf-net skip this field when it
        /// equals the default. Field 6 would otherwise use tag 0x32, with a length prefix before
        /// the string bytes.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(6, IsRequired = false, Name = @"reserve", DataFormat = DataFormat.Default)]      
        public string reserve
        {
            get { return _reserve; }
            set { _reserve = value; }
        }
  
        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// 军营火攻陷阱的请求内容
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2s_create_fire_army_trap_request")]
    public class c2s_create_fire_army_trap_request : IExtensible
    {
        /// <summary>
        /// There are six required fields. The reply repeats city_id, pos_index, config_id, count
        /// and op_id under the same numbers 1, 2, 3, 4 and 6. Field 5 is creat_time here and
        /// cost_time in the reply.
        /// </summary>
        private uint _city_id;
        private int _pos_index;
        private int _config_id;
        private int _count;
        /// <summary>
        /// creat_time is field 5 (tag 0x28), a signed varint.
        /// </summary>
        private int _creat_time;
        private int _op_id;
         [ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }
         [ProtoMember(2, IsRequired = true, Name = @"pos_index", DataFormat = DataFormat.TwosComplement)]
         public int pos_index
         {
             get { return _pos_index; }
             set { _pos_index = value; }
         }
         [ProtoMember(3, IsRequired = true, Name = @"config_id", DataFormat = DataFormat.TwosComplement)]
         public int config_id
         {
             get { return _config_id; }
             set { _config_id = value; }
         }
         [ProtoMember(4, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
         public int count
         {
             get { return _count; }
             set { _count = value; }
         }
         [ProtoMember(5, IsRequired = true, Name = @"creat_time", DataFormat = DataFormat.TwosComplement)]
         public int creat_time
         {
             get { return _creat_time; }
             set { _creat_time = value; }
         }
         /// <summary>
         /// op_id is field 6. The reply uses the same number for it.
         /// </summary>
         [ProtoMember(6, IsRequired = true, Name = @"op_id", DataFormat = DataFormat.TwosComplement)]
         public int op_id
         {
             get { return _op_id; }
             set { _op_id = value; }
         }
        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// 军营火攻陷阱的回复
    /// </summary>
    [Serializable, ProtoContract(Name = @"s2c_create_fire_army_trap_response")]
    public class s2c_create_fire_army_trap_response : IExtensible
    {
        /// <summary>
        /// This class adds error_code as the last field, 7. The time/gold and castle replies put
        /// error_id at field 1 instead, so code reading errors cannot assume a single position.
        /// </summary>
        private uint _city_id;
        private int _pos_index;
        private int _config_id;
        private int _count;
        /// <summary>
        /// cost_time takes field 5, the number the request uses for creat_time.
        /// </summary>
        private int _cost_time;
        private int _op_id;
        private int _error_code;
       

         [ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }
         [ProtoMember(2, IsRequired = true, Name = @"pos_index", DataFormat = DataFormat.TwosComplement)]
         public int pos_index
         {
             get { return _pos_index; }
             set { _pos_index = value; }
         }
         [ProtoMember(3, IsRequired = true, Name = @"config_id", DataFormat = DataFormat.TwosComplement)]
         public int config_id
         {
             get { return _config_id; }
             set { _config_id = value; }
         }
         [ProtoMember(4, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
         public int count
         {
             get { return _count; }
             set { _count = value; }
         }
         [ProtoMember(5, IsRequired = true, Name = @"cost_time", DataFormat = DataFormat.TwosComplement)]
         public int cost_time
         {
             get { return _cost_time; }
             set { _cost_time = value; }
         }
         [ProtoMember(6, IsRequired = true, Name = @"op_id", DataFormat = DataFormat.TwosComplement)]
         public int op_id
         {
             get { return _op_id; }
             set { _op_id = value; }
         }
         /// <summary>
         /// error_code is written after the tag byte 0x38. A negative code costs ten payload bytes
         /// under TwosComplement.
         /// </summary>
         [ProtoMember(7, IsRequired = true, Name = @"error_code", DataFormat = DataFormat.TwosComplement)]
         public int error_code
         {
             get { return _error_code; }
             set { _error_code = value; }
         }
        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// The only field is city_id, which is required. A request for city 0 still encodes as 08 00.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2s_time_queue_request")]
    public class c2s_time_queue_request : IExtensible
    {


        private uint _city_id;
        [ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// The reply carries city_id and a repeated list of progress_info entries.
    /// </summary>
    [Serializable, ProtoContract(Name = @"s2c_time_queue_response")]
    public class s2c_time_queue_response : IExtensible
    {

        private uint _city_id;
		[ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        /// <summary>
        /// The list is readonly and created once, so time_data_list is never null. Entries arrive
        /// as length-prefixed sub-messages under tag 0x12 and are appended in wire order.
        /// </summary>
        private readonly List<progress_info> _time_data_list = new List<progress_info>();
		/// <summary>
		/// This field is not IsRequired. An empty list simply produces no field 2 bytes.
		/// </summary>
		[ProtoMember(2, Name = @"time_data_list", DataFormat = DataFormat.Default)]
        public List<progress_info> time_data_list
        {
            get { return _time_data_list; }
        }


        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }


    /// <summary>
    /// There are three required fields. The reply repeats them under the same numbers 1 to 3, so
    /// copying city_id, operate_type and progress_id across keeps them aligned.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2s_single_time_queue_request")]
    public class c2s_single_time_queue_request : IExtensible
    {


        private uint _city_id;
        [ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        /// <summary>
        /// operate_type is a plain int here. The army-trap messages use internal_operate_type for
        /// their oper_type field instead.
        /// </summary>
        private int _operate_type;
        [ProtoMember(2, IsRequired = true, Name = @"operate_type", DataFormat = DataFormat.TwosComplement)]
        public int operate_type
        {
            get { return _operate_type; }
            set { _operate_type = value; }
        }

        private int _progress_id;
        [ProtoMember(3, IsRequired = true, Name = @"progress_id", DataFormat = DataFormat.TwosComplement)]
        public int progress_id
        {
            get { return _progress_id; }
            set { _progress_id = value; }
        }

        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// The first three fields mirror c2s_single_time_queue_request number for number, and left_time
    /// is added as field 4.
    /// </summary>
    [Serializable, ProtoContract(Name = @"s2c_single_time_queue_response")]
    public class s2c_single_time_queue_response : IExtensible
    {

        private uint _city_id;
		[ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        private int _operate_type;
		[ProtoMember(2, IsRequired = true, Name = @"operate_type", DataFormat = DataFormat.TwosComplement)]
        public int operate_type
        {
            get { return _operate_type; }
            set { _operate_type = value; }
        }

        private int _progress_id;
		[ProtoMember(3, IsRequired = true, Name = @"progress_id", DataFormat = DataFormat.TwosComplement)]
        public int progress_id
        {
            get { return _progress_id; }
            set { _progress_id = value; }
        }

        /// <summary>
        /// left_time is field 4 (tag 0x20) and is required, so 0 is written like any other value.
        /// </summary>
        private int _left_time;
		[ProtoMember(4, IsRequired = true, Name = @"left_time", DataFormat = DataFormat.TwosComplement)]
        public int left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }


        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Both fields are required: city_id as field 1 and attr_type as field 2.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2s_attribute_addition_request")]
    public class c2s_attribute_addition_request : IExtensible
    {


        private uint _city_id;
        [ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        private int _attr_type;
        [ProtoMember(2, IsRequired = true, Name = @"attr_type", DataFormat = DataFormat.TwosComplement)]
        public int attr_type
        {
            get { return _attr_type; }
            set { _attr_type = value; }
        }

        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Fields 1 and 2 echo the request. The six additions that follow are optional ints with a
    /// default of 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"s2c_attribute_addition_response")]
    public class s2c_attribute_addition_response : IExtensible
    {

        private uint _city_id;
		[ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        private int _attr_type;
		[ProtoMember(2, IsRequired = true, Name = @"attr_type", DataFormat = DataFormat.TwosComplement)]
        public int attr_type
        {
            get { return _attr_type; }
            set { _attr_type = value; }
        }

        /// <summary>
        /// With IsRequired = false and DefaultValue(0), protobuf-net skips the field whenever it
        /// holds 0. A missing field leaves the initializer's 0 in place, so a receiver cannot tell
        /// an explicit 0 from an absent one. For example, tech_add 15 is written as 18 0F, and
        /// tech_add 0 writes nothing.
        /// </summary>
        private int _tech_add = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name = @"tech_add", DataFormat = DataFormat.TwosComplement)]
        public int tech_add
        {
            get { return _tech_add; }
            set { _tech_add = value; }
        }

        /// <summary>
        /// hero_add is field 4 (tag 0x20) and follows the same skip-on-zero rule.
        /// </summary>
        private int _hero_add = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name = @"hero_add", DataFormat = DataFormat.TwosComplement)]
        public int hero_add
        {
            get { return _hero_add; }
            set { _hero_add = value; }
        }

        /// <summary>
        /// system_add is field 5 (tag 0x28). A negative value is still written, because only 0
        /// matches the default.
        /// </summary>
        private int _system_add = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name = @"system_add", DataFormat = DataFormat.TwosComplement)]
        public int system_add
        {
            get { return _system_add; }
            set { _system_add = value; }
        }

        /// <summary>
        /// The attributes are listed in a different order from the neighbouring properties.
        /// Attribute order has no effect on what protobuf-net writes.
        /// </summary>
        private int _race_add = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"race_add", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int race_add
        {
            get { return _race_add; }
            set { _race_add = value; }
        }

        /// <summary>
        /// itembuff_add is field 7 (tag 0x38) and is written only when it is non-zero.
        /// </summary>
        private int _itembuff_add = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"itembuff_add", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int itembuff_add
        {
            get { return _itembuff_add; }
            set { _itembuff_add = value; }
        }

        /// <summary>
        /// vip_add is field 8, so its tag byte is 0x40. Like the other additions, it is omitted
        /// when 0.
        /// </summary>
        private int _vip_add = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(8, IsRequired = false, Name = @"vip_add", DataFormat = DataFormat.TwosComplement)]
        public int vip_add
        {
            get { return _vip_add; }
            set { _vip_add = value; }
        }


        #region IExtensible 成员

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// The only field is city_id, which is required. Even city_id 0 encodes as the two bytes 08 00.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2s_castle_rebuild_request")]
    public class c2s_castle_rebuild_request : IExtensible
    {


        private uint _city_id;
        [ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        #region IExtensible 成员

        /// <summary>
        /// Returns null, so this contract has no extension storage.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        #endregion
    }

}
