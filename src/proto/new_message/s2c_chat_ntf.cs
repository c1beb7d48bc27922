/*
 * Wraps one ChatRecord in required field 1, written as an embedded message. The property has no
 * initializer, so it is null until it is set.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"s2c_chat_ntf")]
    public partial class s2c_chat_ntf : IExtensible
    {

        public s2c_chat_ntf() {}
        
        private ChatRecord _chat_record;
        [ProtoMember(1, IsRequired = true, Name = @"chat_record", DataFormat = DataFormat.Default)]
        public ChatRecord chat_record
        {
          get { return _chat_record;}
          set { _chat_record = value;}
        }

        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
