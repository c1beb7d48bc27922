/*
 * Client message naming a chat type, a last_index and a count, all required and written even when
 * zero. chatType and last_index share the uint type of ChatRecord.chatType and chat_index, so
 * values taken from received records can be sent back unchanged.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"c2s_chat_history_request")]
    public partial class c2s_chat_history_request : IExtensible
    {

        public c2s_chat_history_request() {}

        private uint _chatType;
        [ProtoMember(1, IsRequired = true, Name = @"chatType", DataFormat = DataFormat.TwosComplement)]
        public uint chatType
        {
          get { return _chatType;}
          set { _chatType = value;}
        }

        private uint _last_index;
        [ProtoMember(2, IsRequired = true, Name = @"last_index", DataFormat = DataFormat.TwosComplement)]
        public uint last_index
        {
          get { return _last_index;}
          set { _last_index = value;}
        }

        /// <summary>
        /// count is a signed int; a negative count would be sent as a ten-byte varint.
        /// </summary>
        private int _count;
        [ProtoMember(3, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
          get { return _count;}
          set { _count = value;}
        }
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
