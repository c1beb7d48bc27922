/*
 * Client message with a required uint award_id and a required string info; award_id is written
 * even when it is zero.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"c2s_need_award_request")]
    public partial class c2s_need_award_request : IExtensible
    {

        public c2s_need_award_request() {}

        private uint _award_id;
        [ProtoMember(1, IsRequired = true, Name = @"award_id", DataFormat = DataFormat.TwosComplement)]
        public uint award_id
        {
          get { return _award_id;}
          set { _award_id = value;}
        }

        /// <summary>
        /// info has no initializer, so a new instance holds null until it is set.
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
