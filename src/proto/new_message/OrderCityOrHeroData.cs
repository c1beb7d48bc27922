/*
 * Holds one entry made of a name, a player's name and icon number, a league tag and a score. All
 * five fields are required, so protobuf-net writes each one even when it is zero or empty.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"OrderCityOrHeroData")]
    public partial class OrderCityOrHeroData : IExtensible
    {

        public OrderCityOrHeroData() {}

        private string _name;
        [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
          get { return _name;}
          set { _name = value;}
        }

        private string _player_name;
        [ProtoMember(2, IsRequired = true, Name = @"player_name", DataFormat = DataFormat.Default)]
        public string player_name
        {
          get { return _player_name;}
          set { _player_name = value;}
        }

        private int _player_icon;
        [ProtoMember(3, IsRequired = true, Name = @"player_icon", DataFormat = DataFormat.TwosComplement)]
        public int player_icon
        {
          get { return _player_icon;}
          set { _player_icon = value;}
        }

        /// <summary>
        /// league_tag has no empty-string initializer, unlike ChatRoleInfo.league_flag, so a new
        /// instance holds null until the field is set or read.
        /// </summary>
        private string _league_tag;
        [ProtoMember(4, IsRequired = true, Name = @"league_tag", DataFormat = DataFormat.Default)]
        public string league_tag
        {
          get { return _league_tag;}
          set { _league_tag = value;}
        }

        /// <summary>
        /// scores is a signed long in a plain varint; a negative score can be sent but takes ten
        /// bytes.
        /// </summary>
        private long _scores;
        [ProtoMember(5, IsRequired = true, Name = @"scores", DataFormat = DataFormat.TwosComplement)]
        public long scores
        {
          get { return _scores;}
          set { _scores = value;}
        }
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
