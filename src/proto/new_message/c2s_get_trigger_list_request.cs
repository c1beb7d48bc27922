/*
 * Declares no fields, so it serializes to zero bytes. Any fields found when reading it are
 * dropped, because GetExtensionObject keeps none.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"c2s_get_trigger_list_request")]
    public partial class c2s_get_trigger_list_request : IExtensible
    {

        public c2s_get_trigger_list_request() {}
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
