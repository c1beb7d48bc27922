/*
 * Pairs a name with an unsigned 64-bit score; both fields are required and are written even when
 * the score is zero.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"OrderInfo")]
    public partial class OrderInfo : IExtensible
    {

        public OrderInfo() {}

        private string _name;
        [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
          get { return _name;}
          set { _name = value;}
        }

        /// <summary>
        /// This scores is a ulong, while OrderCityOrHeroData, OrderLeagueData and OrderPlayerData
        /// use a signed long. Keep the type matched to the peer's field.
        /// </summary>
        private ulong _scores;
        [ProtoMember(2, IsRequired = true, Name = @"scores", DataFormat = DataFormat.TwosComplement)]
        public ulong scores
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
