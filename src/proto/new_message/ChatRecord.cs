/*
 * Holds one chat message as a protobuf-net contract with five fields: a chat type, an optional
 * sender description, an index, a timestamp and the text. Each property is tied to the field
 * number on its ProtoMember attribute, so the numbers, not the property names, must match the
 * peer's schema. s2c_chat_ntf carries one of these records, and s2c_chat_history_response carries
 * a list of them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"ChatRecord")]
    public partial class ChatRecord : IExtensible
    {

        public ChatRecord() {}

        private uint _chatType;
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when its value is zero.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"chatType", DataFormat = DataFormat.TwosComplement)]
        public uint chatType
        {
          get { return _chatType;}
          set { _chatType = value;}
        }

        /// <summary>
        /// role is the only optional field here. While it stays null, nothing is written for field
        /// 2, and a reader that finds no field 2 leaves it null, so callers must check it before
        /// use.
        /// </summary>
        private ChatRoleInfo _role = null;
        [DefaultValue((string)null)]
        [ProtoMember(2, IsRequired = false, Name = @"role", DataFormat = DataFormat.Default)]
        public ChatRoleInfo role
        {
          get { return _role;}
          set { _role = value;}
        }

        private uint _chat_index;
        [ProtoMember(3, IsRequired = true, Name = @"chat_index", DataFormat = DataFormat.TwosComplement)]
        public uint chat_index
        {
          get { return _chat_index;}
          set { _chat_index = value;}
        }

        private uint _timeStamp;
        [ProtoMember(4, IsRequired = true, Name = @"timeStamp", DataFormat = DataFormat.TwosComplement)]
        public uint timeStamp
        {
          get { return _timeStamp;}
          set { _timeStamp = value;}
        }

        private string _chatContent;
        [ProtoMember(5, IsRequired = true, Name = @"chatContent", DataFormat = DataFormat.Default)]
        public string chatContent
        {
          get { return _chatContent;}
          set { _chatContent = value;}
        }
        #region IExtensible
        /// <summary>
        /// Returning null gives protobuf-net nowhere to keep fields this class does not declare, so
        /// they are dropped on read and are not sent back out if the object is serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
