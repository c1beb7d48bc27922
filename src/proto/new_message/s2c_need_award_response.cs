/*
 * Reply with a required uint error_id and a required string info; error_id is written even when it
 * is zero.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"s2c_need_award_response")]
    public partial class s2c_need_award_response : IExtensible
    {

        public s2c_need_award_response() {}
        
        private uint _error_id;
        [ProtoMember(1, IsRequired = true, Name = @"error_id", DataFormat = DataFormat.TwosComplement)]
        public uint error_id
        {
          get { return _error_id;}
          set { _error_id = value;}
        }

        /// <summary>
        /// info has the same type and field number (2) as the info field of c2s_need_award_request,
        /// and starts as null.
        /// </summary>
        private string _info;
        [ProtoMember(2, IsRequired = true, Name = @"info", DataFormat = DataFormat.Default)]
        public string info
        {
          get { return _info;}
          set { _info = value;}
        }
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
