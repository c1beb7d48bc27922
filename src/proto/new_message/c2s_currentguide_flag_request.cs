/*
 * Sends a single required uint flag, which is written even when it is zero, plus an optional
 * string named reverse.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"c2s_currentguide_flag_request")]
    public partial class c2s_currentguide_flag_request : IExtensible
    {

        public c2s_currentguide_flag_request() {}

        private uint _flag;
        [ProtoMember(1, IsRequired = true, Name = @"flag", DataFormat = DataFormat.TwosComplement)]
        public uint flag
        {
          get { return _flag;}
          set { _flag = value;}
        }

        /// <summary>
        /// reverse starts as "" and carries DefaultValue(""), so an empty value is omitted when
        /// written and an absent field reads back as "" rather than null.
        /// </summary>
        private string _reverse = string.Empty;
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"reverse", DataFormat = DataFormat.Default)]
        public string reverse
        {
          get { return _reverse;}
          set { _reverse = value;}
        }
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
