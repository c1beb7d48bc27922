/*
 * Returns a repeated field of uint values in field 1, with no other content.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"s2c_get_trigger_list_response")]
    public partial class s2c_get_trigger_list_response : IExtensible
    {

        public s2c_get_trigger_list_response() {}


        /// <summary>
        /// No IsPacked is set, so each value is written with its own tag. The list is readonly and
        /// filled by appending: an empty list sends nothing, and reading into a used instance adds
        /// to its existing entries.
        /// </summary>
        private readonly List<uint> _list = new List<uint>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.TwosComplement)]
        public List<uint> list
        {
          get { return _list; }
        }
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
