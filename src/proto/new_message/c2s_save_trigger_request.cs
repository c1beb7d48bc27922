/*
 * Sends a single required uint id. Because the field is required, an id of zero is still written:
 * one tag byte and one value byte.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"c2s_save_trigger_request")]
    public partial class c2s_save_trigger_request : IExtensible
    {

        public c2s_save_trigger_request() {}

        private uint _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
          get { return _id;}
          set { _id = value;}
        }
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
