/*
 * Carries one required field, order_type, typed by the OrederType enum and written even when its
 * value is zero.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"c2s_order_list_request")]
    public partial class c2s_order_list_request : IExtensible
    {

        public c2s_order_list_request() {}

        /// <summary>
        /// The enum goes on the wire as its integer value in a plain varint, so both ends must
        /// number the OrederType members alike.
        /// </summary>
        private OrederType _order_type;
        [ProtoMember(1, IsRequired = true, Name = @"order_type", DataFormat = DataFormat.TwosComplement)]
        public OrederType order_type
        {
          get { return _order_type;}
          set { _order_type = value;}
        }
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
