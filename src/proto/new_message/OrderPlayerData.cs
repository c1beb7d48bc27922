/*
 * Holds one player entry: the player's name, an icon number, a league name and tag, and a signed
 * score. All five fields are required, so protobuf-net writes each one even when it is zero or
 * empty.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"OrderPlayerData")]
    public partial class OrderPlayerData : IExtensible
    {

        public OrderPlayerData() {}

        private string _player_name;
        [ProtoMember(1, IsRequired = true, Name = @"player_name", DataFormat = DataFormat.Default)]
        public string player_name
        {
          get { return _player_name;}
          set { _player_name = value;}
        }

        /// <summary>
        /// player_icon is a signed int like ChatRoleInfo.headIcon; as a plain varint, a negative
        /// icon number takes ten bytes.
        /// </summary>
        private int _player_icon;
        [ProtoMember(2, IsRequired = true, Name = @"player_icon", DataFormat = DataFormat.TwosComplement)]
        public int player_icon
        {
          get { return _player_icon;}
          set { _player_icon = value;}
        }

        private string _league_name;
        [ProtoMember(3, IsRequired = true, Name = @"league_name", DataFormat = DataFormat.Default)]
        public string league_name
        {
          get { return _league_name;}
          set { _league_name = value;}
        }

        private string _league_tag;
        [ProtoMember(4, IsRequired = true, Name = @"league_tag", DataFormat = DataFormat.Default)]
        public string league_tag
        {
          get { return _league_tag;}
          set { _league_tag = value;}
        }

        /// <summary>
        /// scores is a signed long, matching OrderCityOrHeroData and OrderLeagueData rather than
        /// the unsigned score in OrderInfo.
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
