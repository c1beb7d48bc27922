/*
 * Client message carrying chat text in chatContent, together with a chat type, an index and an
 * optional sender id and name. Fields 1, 2 and 5 are required and always written. Fields 3 and 4
 * are optional and are omitted when they hold their defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"c2s_chat_request")]
    public partial class c2s_chat_request : IExtensible
    {

        public c2s_chat_request() {}

        private uint _chatType;
        [ProtoMember(1, IsRequired = true, Name = @"chatType", DataFormat = DataFormat.TwosComplement)]
        public uint chatType
        {
          get { return _chatType;}
          set { _chatType = value;}
        }

        /// <summary>
        /// index has the same uint type as the index in field 1 of s2c_chat_response.
        /// </summary>
        private uint _index;
        [ProtoMember(2, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public uint index
        {
          get { return _index;}
          set { _index = value;}
        }

        /// <summary>
        /// role_id defaults to zero and is left off the wire when it is zero, so a reader cannot
        /// tell a zero id from an absent one.
        /// </summary>
        private uint _role_id = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMember(3, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        public uint role_id
        {
          get { return _role_id;}
          set { _role_id = value;}
        }

        /// <summary>
        /// role_name starts as "" and carries DefaultValue(""), so an empty name is not sent and an
        /// absent field reads back as "".
        /// </summary>
        private string _role_name = string.Empty;
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
          get { return _role_name;}
          set { _role_name = value;}
        }

        private string _chatContent;
        [ProtoMember(5, IsRequired = true, Name = @"chatContent", DataFormat = DataFormat.Default)]
        public string chatContent
        {
          get { return _chatContent;}
          set { _chatContent = value;}
        }

        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
