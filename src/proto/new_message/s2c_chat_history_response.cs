/*
 * Returns a required error_id together with a repeated field of ChatRecord entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"s2c_chat_history_response")]
    public partial class s2c_chat_history_response : IExtensible
    {

        public s2c_chat_history_response() {}
        
        private uint _error_id;
        [ProtoMember(1, IsRequired = true, Name = @"error_id", DataFormat = DataFormat.TwosComplement)]
        public uint error_id
        {
          get { return _error_id;}
          set { _error_id = value;}
        }

        /// <summary>
        /// The list is created once and has no setter, so protobuf-net adds each incoming record to
        /// it. Reading into an instance that already holds entries appends to them rather than
        /// replacing them, and an empty list writes nothing.
        /// </summary>
        private readonly List<ChatRecord> _chat_record = new List<ChatRecord>();
        [ProtoMember(2, Name = @"chat_record", DataFormat = DataFormat.Default)]
        public List<ChatRecord> chat_record
        {
          get { return _chat_record; }
        }
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
