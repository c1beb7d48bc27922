/*
 * Defines protobuf-net message contracts for client and server traffic: card release checks,
 * technology lists and development, inventory items and equipment, rewards, and item use and
 * purchase. Request classes start with c2s and response classes with s2c. technology_info,
 * ItemInfo, EquipProperty and AttrGroup are nested inside other messages. Each class keeps a
 * private backing field per property and tags it with a ProtoMember number. On the wire only those
 * numbers and the encodings identify a field, so tags must stay the same on both sides. Repeated
 * fields are read-only lists that the serializer fills in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto.new_message
{
    /// <summary>
    /// The contract Name is used for schema naming, not on the wire. The message holds only one
    /// repeated field under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_Check_Card_Release_Response")]
    
    public class s2c_Check_Card_Release_Response : IExtensible
    {
        
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net reads each incoming
        /// card_list element and appends it to this list. A message with no card entries
        /// deserializes to an empty list, not null. Writing an empty list emits no bytes for tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CardReleaseData> _card_list = new global::System.Collections.Generic.List<CardReleaseData>();
        [global::ProtoBuf.ProtoMember(1, Name = @"card_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CardReleaseData> card_list
        {
            get { return _card_list; }
        }

        /// <summary>
        /// Returning null gives the serializer no extension store, so no unknown-field data is kept
        /// on this object. Every class below uses the same pattern.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// Carries one technology's state. It is sent as an element of
    /// s2c_all_technologyinfo_response.tech_list and as the single tech_info of
    /// s2c_develop_technology_response, so changing its tags affects both responses.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"technology_info")]
    public class technology_info : global::ProtoBuf.IExtensible
    {
        private uint _tech_id;
        /// <summary>
        /// IsRequired = true makes protobuf-net write the field even at its default. TwosComplement
        /// writes a plain varint. For example, tech_id 300 is sent as header byte 0x08 (tag 1,
        /// varint), then 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"tech_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint tech_id
        {
            get { return _tech_id; }
            set { _tech_id = value; }
        }
        private uint _tech_position;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"tech_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint tech_position
        {
            get { return _tech_position; }
            set { _tech_position = value; }
        }
        private uint _develop_city_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"develop_city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint develop_city_id
        {
            get { return _develop_city_id; }
            set { _develop_city_id = value; }
        }
        private int _develop_state;
        /// <summary>
        /// develop_state is signed. With TwosComplement a negative int is sign-extended to 64 bits,
        /// so -1 takes ten varint bytes rather than one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"develop_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int develop_state
        {
            get { return _develop_state; }
            set { _develop_state = value; }
        }
        private int _tech_level;
        /// <summary>
        /// Because the field is required, a tech_level of 0 is still written, as the two bytes 0x28
        /// 0x00 (tag 5, varint, value 0).
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"tech_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tech_level
        {
            get { return _tech_level; }
            set { _tech_level = value; }
        }
        private int _total_time;
        /// <summary>
        /// total_time and left_time are independent signed ints. Nothing in this class keeps
        /// left_time within total_time, and no unit is set here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total_time
        {
            get { return _total_time; }
            set { _total_time = value; }
        }
        private int _left_time;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// A request with a single required field, role_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_all_technologyinfo_request")]

    public class c2s_all_technologyinfo_request : IExtensible
    {

        private ulong _role_id;
        /// <summary>
        /// A ulong varint takes up to ten bytes. Values below 128 need one byte after the 0x08
        /// header.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        public ulong role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// Pairs a signed error_code with any number of technology_info entries. Each entry is written
    /// as its own length-delimited record under tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_all_technologyinfo_response")]

    public class s2c_all_technologyinfo_response : IExtensible
    {

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        /// <summary>
        /// A get-only list like card_list above, so deserialization appends to it, and a response
        /// without entries leaves it empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<technology_info> _tech_list = new global::System.Collections.Generic.List<technology_info>();
        [ProtoMember(2, Name = @"tech_list", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<technology_info> tech_list
        {
            get { return _tech_list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// The tag order differs from technology_info: here city_id is 1 and tech_id is 3, while
    /// technology_info has tech_id at 1 and develop_city_id at 3. The two classes cannot be read in
    /// place of each other even though the names overlap.
    /// </summary>
    [ProtoContract(Name = @"c2s_develop_technology_request"), Serializable]

    public class c2s_develop_technology_request : IExtensible
    {

        private uint _city_id;
        [ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        private uint _tech_position;
        [ProtoMember(2, IsRequired = true, Name = @"tech_position", DataFormat = DataFormat.TwosComplement)]
        public uint tech_position
        {
            get { return _tech_position; }
            set { _tech_position = value; }
        }

        private uint _tech_id;
        [ProtoMember(3, IsRequired = true, Name = @"tech_id", DataFormat = DataFormat.TwosComplement)]
        public uint tech_id
        {
            get { return _tech_id; }
            set { _tech_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// Returns an error_code and one updated technology_info.
    /// </summary>
    [ProtoContract(Name = @"s2c_develop_technology_response"), Serializable]

    public class s2c_develop_technology_response : IExtensible
    {

        private int _error_code;
        [ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        private technology_info _tech_info;
        /// <summary>
        /// Because DataFormat.Default is set on a class type, the nested technology_info is written
        /// as a length-delimited submessage: header 0x12 (tag 2, wire type 2), then its byte
        /// length, then its own fields under tags 1 to 7.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"tech_info", DataFormat = DataFormat.Default)]
        public technology_info tech_info
        {
            get { return _tech_info; }
            set { _tech_info = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// A name/value pair. It is used in the main_property and sub_property lists of both ItemInfo
    /// and EquipmentInfo.
    /// </summary>
    [ProtoContract(Name = @"EquipProperty"), Serializable]

    public class EquipProperty : IExtensible
    {

        private string _propertytype;
        /// <summary>
        /// A required string is written as UTF-8 with a length prefix. "abc" becomes 0x0A 0x03
        /// followed by the three characters.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"propertytype", DataFormat = DataFormat.Default)]
        public string propertytype
        {
            get { return _propertytype; }
            set { _propertytype = value; }
        }

        private int _value;
        [ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// Combines two required unsigned ids and counts, two optional strings, and two lists of
    /// EquipProperty. It appears in ItemList.item_list and s2c_getplayeritem_response.ItemGroup.
    /// </summary>
    [ProtoContract(Name = @"ItemInfo"), Serializable]

    public class ItemInfo : IExtensible
    {

        private uint _Item_Id;
        [ProtoMember(1, IsRequired = true, Name = @"Item_Id", DataFormat = DataFormat.TwosComplement)]
        public uint Item_Id
        {
            get { return _Item_Id; }
            set { _Item_Id = value; }
        }

        private uint _Item_count;
        [ProtoMember(2, IsRequired = true, Name = @"Item_count", DataFormat = DataFormat.TwosComplement)]
        public uint Item_count
        {
            get { return _Item_count; }
            set { _Item_count = value; }
        }

        private string _property = "";
        /// <summary>
        /// IsRequired = false together with DefaultValue("") means protobuf-net skips the field
        /// when it equals "". If the field is absent on read, the initializer's "" remains. Both an
        /// unset and an empty property therefore arrive as "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"property", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string property
        {
            get { return _property; }
            set { _property = value; }
        }

        private string _extend = "";
        /// <summary>
        /// extend follows the same optional-string rule as property, under tag 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extend
        {
            get { return _extend; }
            set { _extend = value; }
        }

        private readonly global::System.Collections.Generic.List<EquipProperty> _main_property = new global::System.Collections.Generic.List<EquipProperty>();
        /// <summary>
        /// main_property and sub_property sit at tags 5 and 6 here. In EquipmentInfo the same-named
        /// lists sit at 7 and 8, so the tag numbers are not shared between the two classes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"main_property", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EquipProperty> main_property
        {
            get { return _main_property; }
        }

        private readonly global::System.Collections.Generic.List<EquipProperty> _sub_property = new global::System.Collections.Generic.List<EquipProperty>();
        [global::ProtoBuf.ProtoMember(6, Name = @"sub_property", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EquipProperty> sub_property
        {
            get { return _sub_property; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// Two required unsigned values, used as elements of EquipmentInfo.group_data.
    /// </summary>
    [ProtoContract(Name = @"AttrGroup"), Serializable]

    public class AttrGroup : IExtensible
    {

        private uint _groupID;
        [ProtoMember(1, IsRequired = true, Name = @"groupID", DataFormat = DataFormat.TwosComplement)]
        public uint groupID
        {
            get { return _groupID; }
            set { _groupID = value; }
        }

        private uint _rValue;
        [ProtoMember(2, IsRequired = true, Name = @"rValue", DataFormat = DataFormat.TwosComplement)]
        public uint rValue
        {
            get { return _rValue; }
            set { _rValue = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// Describes one equipment instance. It has five required unsigned ids at tags 1 to 5, three
    /// repeated lists at tags 6 to 8, and an optional extend string at tag 9.
    /// </summary>
    [ProtoContract(Name = @"EquipmentInfo"), Serializable]

    public class EquipmentInfo : IExtensible
    {

        private uint _ins_id;
        [ProtoMember(1, IsRequired = true, Name = @"ins_id", DataFormat = DataFormat.TwosComplement)]
        public uint ins_id
        {
            get { return _ins_id; }
            set { _ins_id = value; }
        }

        private uint _item_id;
        [ProtoMember(2, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private uint _hero_id;
        [ProtoMember(3, IsRequired = true, Name = @"hero_id", DataFormat = DataFormat.TwosComplement)]
        public uint hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }

        private uint _pos;
        [ProtoMember(4, IsRequired = true, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        public uint pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private uint _quality;
        [ProtoMember(5, IsRequired = true, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
        public uint quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        private readonly global::System.Collections.Generic.List<AttrGroup> _group_data = new global::System.Collections.Generic.List<AttrGroup>();
        /// <summary>
        /// Each AttrGroup is written as its own tag-6 submessage. The receiver's list holds them in
        /// the order they arrive.
        /// </summary>
        [ProtoMember(6, Name = @"group_data", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<AttrGroup> group_data
        {
            get { return _group_data; }
        }

        private readonly global::System.Collections.Generic.List<EquipProperty> _main_property = new global::System.Collections.Generic.List<EquipProperty>();
        /// <summary>
        /// The same EquipProperty element type as in ItemInfo, but at tag 7 here, with sub_property
        /// at 8.
        /// </summary>
        [ProtoMember(7, Name = @"main_property", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<EquipProperty> main_property
        {
            get { return _main_property; }
        }

        private readonly global::System.Collections.Generic.List<EquipProperty> _sub_property = new global::System.Collections.Generic.List<EquipProperty>();
        [ProtoMember(8, Name = @"sub_property", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<EquipProperty> sub_property
        {
            get { return _sub_property; }
        }

        private string _extend = "";
        /// <summary>
        /// An optional string that is omitted when it equals "", as in ItemInfo, but at tag 9 here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extend
        {
            get { return _extend; }
            set { _extend = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// A wrapper whose only content is a repeated ItemInfo under tag 1, so an empty list encodes to
    /// zero bytes.
    /// </summary>
    [ProtoContract(Name = @"ItemList"), Serializable]

    public class ItemList : IExtensible
    {

        private readonly global::System.Collections.Generic.List<ItemInfo> _item_list = new global::System.Collections.Generic.List<ItemInfo>();
        [ProtoMember(1, Name = @"item_list", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemInfo> item_list
        {
            get { return _item_list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// All three fields are required signed ints. Negative values take ten bytes each, as described
    /// for develop_state.
    /// </summary>
    [ProtoContract(Name = @"reward_info"), Serializable]

    public class reward_info : IExtensible
    {

        private int _reward_type;
        [ProtoMember(1, IsRequired = true, Name = @"reward_type", DataFormat = DataFormat.TwosComplement)]
        public int reward_type
        {
            get { return _reward_type; }
            set { _reward_type = value; }
        }

        private int _reward_id;
        [ProtoMember(2, IsRequired = true, Name = @"reward_id", DataFormat = DataFormat.TwosComplement)]
        public int reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }

        private int _reward_value;
        [ProtoMember(3, IsRequired = true, Name = @"reward_value", DataFormat = DataFormat.TwosComplement)]
        public int reward_value
        {
            get { return _reward_value; }
            set { _reward_value = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// A wrapper holding a repeated reward_info under tag 1, filled by appending like the other
    /// get-only lists.
    /// </summary>
    [ProtoContract(Name = @"Reward_List"), Serializable]

    public class Reward_List : IExtensible
    {

        private readonly global::System.Collections.Generic.List<reward_info> _reward_list = new global::System.Collections.Generic.List<reward_info>();
        [ProtoMember(1, Name = @"reward_list", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<reward_info> reward_list
        {
            get { return _reward_list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// Unlike reward_info, this class uses a string type, an unsigned id and a 64-bit count.
    /// </summary>
    [ProtoContract(Name = @"Reward_Item_Data"), Serializable]

    public class Reward_Item_Data : IExtensible
    {

        private string _item_type;
        [ProtoMember(1, IsRequired = true, Name = @"item_type", DataFormat = DataFormat.Default)]
        public string item_type
        {
            get { return _item_type; }
            set { _item_type = value; }
        }

        private uint _item_id;
        [ProtoMember(2, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private long _item_num;
        /// <summary>
        /// item_num is a long, so it holds counts beyond the int range. A negative value is written
        /// as a ten-byte varint.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"item_num", DataFormat = DataFormat.TwosComplement)]
        public long item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// The request has a single required unsigned type under tag 1.
    /// </summary>
    [ProtoContract(Name = @"c2s_getplayeritem_request"), Serializable]

    public class c2s_getplayeritem_request : IExtensible
    {

        private uint _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// The response returns the requested type at tag 2 and the matching items in ItemGroup at tag
    /// 3.
    /// </summary>
    [ProtoContract(Name = @"s2c_getplayeritem_response"), Serializable]

    public class s2c_getplayeritem_response : IExtensible
    {

        private uint _error_code;
        /// <summary>
        /// This error_code is unsigned, while the technology responses use int. Both are varints,
        /// so values from 0 to 2147483647 produce the same bytes under either type.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = DataFormat.TwosComplement)]
        public uint error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        private uint _type;
        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }

        private readonly global::System.Collections.Generic.List<ItemInfo> _ItemGroup = new global::System.Collections.Generic.List<ItemInfo>();
        /// <summary>
        /// ItemGroup is a get-only list, so deserialization appends to it. A response without items
        /// leaves it empty.
        /// </summary>
        [ProtoMember(3, Name = @"ItemGroup", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemInfo> ItemGroup
        {
            get { return _ItemGroup; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// Carries the item id and the count to use, plus an optional param string.
    /// </summary>
    [ProtoContract(Name = @"c2s_useitem_request"), Serializable]

    public class c2s_useitem_request : IExtensible
    {

        private uint _item_id;
        [ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private uint _usenum;
        [ProtoMember(2, IsRequired = true, Name = @"usenum", DataFormat = DataFormat.TwosComplement)]
        public uint usenum
        {
            get { return _usenum; }
            set { _usenum = value; }
        }

        private string _param = "";
        /// <summary>
        /// param is omitted from the wire when it equals "", and arrives as "" when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string param
        {
            get { return _param; }
            set { _param = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// The response returns item_id and usenum, adds leftnum, and moves param from tag 3 in the
    /// request to tag 5.
    /// </summary>
    [ProtoContract(Name = @"s2c_useitem_response"), Serializable]

    public class s2c_useitem_response : IExtensible
    {

        private uint _error_code;
        [ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = DataFormat.TwosComplement)]
        public uint error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        private uint _item_id;
        [ProtoMember(2, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private uint _usenum;
        [ProtoMember(3, IsRequired = true, Name = @"usenum", DataFormat = DataFormat.TwosComplement)]
        public uint usenum
        {
            get { return _usenum; }
            set { _usenum = value; }
        }

        private uint _leftnum;
        /// <summary>
        /// leftnum is a required uint, so a value of 0 is still written explicitly.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"leftnum", DataFormat = DataFormat.TwosComplement)]
        public uint leftnum
        {
            get { return _leftnum; }
            set { _leftnum = value; }
        }

        private string _param = "";
        /// <summary>
        /// Under tag 5 here rather than 3, so request and response bytes cannot be read through
        /// each other's class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string param
        {
            get { return _param; }
            set { _param = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// Four required unsigned fields at tags 1 to 4 and an optional extend string at tag 5.
    /// </summary>
    [ProtoContract(Name = @"c2s_buyitem_request"), Serializable]

    public class c2s_buyitem_request : IExtensible
    {

        private uint _order_number;
        [ProtoMember(1, IsRequired = true, Name = @"order_number", DataFormat = DataFormat.TwosComplement)]
        public uint order_number
        {
            get { return _order_number; }
            set { _order_number = value; }
        }

        private uint _costs_type;
        [ProtoMember(2, IsRequired = true, Name = @"costs_type", DataFormat = DataFormat.TwosComplement)]
        public uint costs_type
        {
            get { return _costs_type; }
            set { _costs_type = value; }
        }

        private uint _item_id;
        [ProtoMember(3, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private uint _item_count;
        [ProtoMember(4, IsRequired = true, Name = @"item_count", DataFormat = DataFormat.TwosComplement)]
        public uint item_count
        {
            get { return _item_count; }
            set { _item_count = value; }
        }

        private string _extend = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extend
        {
            get { return _extend; }
            set { _extend = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// The response returns the request's order_number, costs_type, item_id and item_count at tags
    /// 2 to 5, shifted by one because error_code takes tag 1. It adds costs and costs_quantity at
    /// tags 6 and 7.
    /// </summary>
    [ProtoContract(Name = @"s2c_buyitem_response"), Serializable]

    public class s2c_buyitem_response : IExtensible
    {

        private uint _error_code;
        [ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = DataFormat.TwosComplement)]
        public uint error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        private uint _order_number;
        [ProtoMember(2, IsRequired = true, Name = @"order_number", DataFormat = DataFormat.TwosComplement)]
        public uint order_number
        {
            get { return _order_number; }
            set { _order_number = value; }
        }

        private uint _costs_type;
        [ProtoMember(3, IsRequired = true, Name = @"costs_type", DataFormat = DataFormat.TwosComplement)]
        public uint costs_type
        {
            get { return _costs_type; }
            set { _costs_type = value; }
        }

        private uint _item_id;
        [ProtoMember(4, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private uint _item_count;
        [ProtoMember(5, IsRequired = true, Name = @"item_count", DataFormat = DataFormat.TwosComplement)]
        public uint item_count
        {
            get { return _item_count; }
            set { _item_count = value; }
        }

        private uint _costs;
        /// <summary>
        /// costs and costs_quantity are required and unsigned, so both are always written, even
        /// when they are 0.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"costs", DataFormat = DataFormat.TwosComplement)]
        public uint costs
        {
            get { return _costs; }
            set { _costs = value; }
        }

        private uint _costs_quantity;
        [ProtoMember(7, IsRequired = true, Name = @"costs_quantity", DataFormat = DataFormat.TwosComplement)]
        public uint costs_quantity
        {
            get { return _costs_quantity; }
            set { _costs_quantity = value; }
        }

        private string _extend = "";
        /// <summary>
        /// extend is at tag 8 here but at tag 5 in c2s_buyitem_request. The same-named field does
        /// not share a tag across the pair.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extend
        {
            get { return _extend; }
            set { _extend = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// Follows c2s_buyitem_request's layout for tags 1 to 3, but tag 4 is usenum instead of
    /// item_count, and tag 5 is param instead of extend.
    /// </summary>
    [ProtoContract(Name = @"c2s_buyitem_use_request"), Serializable]

    public class c2s_buyitem_use_request : IExtensible
    {

        private uint _order_number;
        [ProtoMember(1, IsRequired = true, Name = @"order_number", DataFormat = DataFormat.TwosComplement)]
        public uint order_number
        {
            get { return _order_number; }
            set { _order_number = value; }
        }

        private uint _costs_type;
        [ProtoMember(2, IsRequired = true, Name = @"costs_type", DataFormat = DataFormat.TwosComplement)]
        public uint costs_type
        {
            get { return _costs_type; }
            set { _costs_type = value; }
        }

        private uint _item_id;
        [ProtoMember(3, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private uint _usenum;
        /// <summary>
        /// In the matching response, tag 4 is item_id and the count is item_count at tag 5, so the
        /// fields do not line up tag for tag.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"usenum", DataFormat = DataFormat.TwosComplement)]
        public uint usenum
        {
            get { return _usenum; }
            set { _usenum = value; }
        }

        private string _param = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string param
        {
            get { return _param; }
            set { _param = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }

    /// <summary>
    /// Has the same tag layout as s2c_buyitem_response for tags 1 to 7. Only tag 8 differs: it is
    /// param here instead of extend.
    /// </summary>
    [ProtoContract(Name = @"s2c_buyitem_use_response"), Serializable]

    public class s2c_buyitem_use_response : IExtensible
    {

        private uint _error_code;
        [ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = DataFormat.TwosComplement)]
        public uint error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        private uint _order_number;
        [ProtoMember(2, IsRequired = true, Name = @"order_number", DataFormat = DataFormat.TwosComplement)]
        public uint order_number
        {
            get { return _order_number; }
            set { _order_number = value; }
        }

        private uint _costs_type;
        [ProtoMember(3, IsRequired = true, Name = @"costs_type", DataFormat = DataFormat.TwosComplement)]
        public uint costs_type
        {
            get { return _costs_type; }
            set { _costs_type = value; }
        }

        private uint _item_id;
        [ProtoMember(4, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private uint _item_count;
        [ProtoMember(5, IsRequired = true, Name = @"item_count", DataFormat = DataFormat.TwosComplement)]
        public uint item_count
        {
            get { return _item_count; }
            set { _item_count = value; }
        }

        private uint _costs;
        [ProtoMember(6, IsRequired = true, Name = @"costs", DataFormat = DataFormat.TwosComplement)]
        public uint costs
        {
            get { return _costs; }
            set { _costs = value; }
        }

        private uint _costs_quantity;
        [ProtoMember(7, IsRequired = true, Name = @"costs_quantity", DataFormat = DataFormat.TwosComplement)]
        public uint costs_quantity
        {
            get { return _costs_quantity; }
            set { _costs_quantity = value; }
        }

        private string _param = "";
        /// <summary>
        /// param is omitted when it equals "". Because it sits at tag 8, it occupies the same slot
        /// as extend in s2c_buyitem_response.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string param
        {
            get { return _param; }
            set { _param = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
    }
}
