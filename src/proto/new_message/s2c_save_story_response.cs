/*
 * Carries only a required uint error_id in field 1, written even when zero. Any other field in an
 * incoming message is dropped, because GetExtensionObject keeps nothing.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"s2c_save_story_response")]
    public partial class s2c_save_story_response : IExtensible
    {

        public s2c_save_story_response() {}
        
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
