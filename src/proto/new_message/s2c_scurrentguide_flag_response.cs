/*
 * Carries one required uint error_id as field 1, sent as a plain varint, so a value of 0 still
 * costs one tag byte and one value byte.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"s2c_scurrentguide_flag_response")]
    public partial class s2c_scurrentguide_flag_response : IExtensible
    {

        public s2c_scurrentguide_flag_response() {}
        
        private uint _error_id;
        [ProtoMember(1, IsRequired = true, Name = @"error_id", DataFormat = DataFormat.TwosComplement)]
        public uint error_id
        {
          get { return _error_id;}
          set { _error_id = value;}
        }

        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
