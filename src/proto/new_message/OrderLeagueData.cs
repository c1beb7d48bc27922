/*
 * Holds one league entry: the league's name, its leader's name, a nested league_flag_info message
 * and a signed score. All four fields are required, so each is written on every serialization.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"OrderLeagueData")]
    public partial class OrderLeagueData : IExtensible
    {

        public OrderLeagueData() {}

        private string _league_name;
        [ProtoMember(1, IsRequired = true, Name = @"league_name", DataFormat = DataFormat.Default)]
        public string league_name
        {
          get { return _league_name;}
          set { _league_name = value;}
        }

        private string _leader_name;
        [ProtoMember(2, IsRequired = true, Name = @"leader_name", DataFormat = DataFormat.Default)]
        public string leader_name
        {
          get { return _leader_name;}
          set { _leader_name = value;}
        }

        /// <summary>
        /// flag_info is written as a length-prefixed embedded message. It has no initializer, so it
        /// stays null until it is set or read from the wire.
        /// </summary>
        private league_flag_info _flag_info;
        [ProtoMember(3, IsRequired = true, Name = @"flag_info", DataFormat = DataFormat.Default)]
        public league_flag_info flag_info
        {
          get { return _flag_info;}
          set { _flag_info = value;}
        }

        /// <summary>
        /// A signed long in a plain varint; negative values cost ten bytes.
        /// </summary>
        private long _scores;
        [ProtoMember(4, IsRequired = true, Name = @"scores", DataFormat = DataFormat.TwosComplement)]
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
