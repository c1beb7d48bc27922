/*
 * Records one battle: a record type from the WarRecordType enum, the name and tag of each of the
 * two sides, a result code, a time, a pair of coordinates and an id named kindom_id. All ten
 * fields are required, so protobuf-net writes every one, including zeros and empty strings. The
 * field numbers 1 to 10 on the ProtoMember attributes define the wire layout; the property names
 * do not.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"WarRecord")]
    public partial class WarRecord : IExtensible
    {

        public WarRecord() {}

        /// <summary>
        /// war_type goes on the wire as the enum's integer value in a plain varint, so both ends
        /// must give each WarRecordType member the same number.
        /// </summary>
        private WarRecordType _war_type;
        [ProtoMember(1, IsRequired = true, Name = @"war_type", DataFormat = DataFormat.TwosComplement)]
        public WarRecordType war_type
        {
          get { return _war_type;}
          set { _war_type = value;}
        }

        private string _attacker;
        [ProtoMember(2, IsRequired = true, Name = @"attacker", DataFormat = DataFormat.Default)]
        public string attacker
        {
          get { return _attacker;}
          set { _attacker = value;}
        }

        private string _attack_tag;
        [ProtoMember(3, IsRequired = true, Name = @"attack_tag", DataFormat = DataFormat.Default)]
        public string attack_tag
        {
          get { return _attack_tag;}
          set { _attack_tag = value;}
        }

        private string _defender;
        [ProtoMember(4, IsRequired = true, Name = @"defender", DataFormat = DataFormat.Default)]
        public string defender
        {
          get { return _defender;}
          set { _defender = value;}
        }

        private string _defend_tag;
        [ProtoMember(5, IsRequired = true, Name = @"defend_tag", DataFormat = DataFormat.Default)]
        public string defend_tag
        {
          get { return _defend_tag;}
          set { _defend_tag = value;}
        }

        private int _war_result;
        [ProtoMember(6, IsRequired = true, Name = @"war_result", DataFormat = DataFormat.TwosComplement)]
        public int war_result
        {
          get { return _war_result;}
          set { _war_result = value;}
        }

        /// <summary>
        /// war_time is a signed int, whereas ChatRecord.timeStamp and s2c_chat_response.timeStamp
        /// are uint.
        /// </summary>
        private int _war_time;
        [ProtoMember(7, IsRequired = true, Name = @"war_time", DataFormat = DataFormat.TwosComplement)]
        public int war_time
        {
          get { return _war_time;}
          set { _war_time = value;}
        }

        /// <summary>
        /// fight_x and fight_y are signed ints in plain varints; negative coordinates can be sent,
        /// but each one costs ten bytes.
        /// </summary>
        private int _fight_x;
        [ProtoMember(8, IsRequired = true, Name = @"fight_x", DataFormat = DataFormat.TwosComplement)]
        public int fight_x
        {
          get { return _fight_x;}
          set { _fight_x = value;}
        }

        private int _fight_y;
        [ProtoMember(9, IsRequired = true, Name = @"fight_y", DataFormat = DataFormat.TwosComplement)]
        public int fight_y
        {
          get { return _fight_y;}
          set { _fight_y = value;}
        }

        private int _kindom_id;
        [ProtoMember(10, IsRequired = true, Name = @"kindom_id", DataFormat = DataFormat.TwosComplement)]
        public int kindom_id
        {
          get { return _kindom_id;}
          set { _kindom_id = value;}
        }
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
