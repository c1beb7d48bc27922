/*
 * Reply carrying a uint index, an error_id and a uint timeStamp. All three fields are required, so
 * each is written even when it is zero.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"s2c_chat_response")]
    public partial class s2c_chat_response : IExtensible
    {

        public s2c_chat_response() {}
        
        /// <summary>
        /// index and timeStamp share the uint type of c2s_chat_request.index and
        /// ChatRecord.timeStamp, so these values can be compared without conversion.
        /// </summary>
        private uint _index;
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public uint index
        {
          get { return _index;}
          set { _index = value;}
        }
        
        private uint _error_id;
        [ProtoMember(2, IsRequired = true, Name = @"error_id", DataFormat = DataFormat.TwosComplement)]
        public uint error_id
        {
          get { return _error_id;}
          set { _error_id = value;}
        }
        
        private uint _timeStamp;
        [ProtoMember(3, IsRequired = true, Name = @"timeStamp", DataFormat = DataFormat.TwosComplement)]
        public uint timeStamp
        {
          get { return _timeStamp;}
          set { _timeStamp = value;}
        }
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
