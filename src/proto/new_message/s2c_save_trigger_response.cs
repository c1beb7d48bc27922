/*
 * Holds a single required uint error_id in field 1. protobuf-net writes it even when it is zero,
 * as a tag byte followed by the varint value.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"s2c_save_trigger_response")]
    public partial class s2c_save_trigger_response : IExtensible
    {

        public s2c_save_trigger_response() {}
        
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
