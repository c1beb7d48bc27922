/*
 * Notification carrying announcement text in content, three required ints named speed, times and
 * interval, and an optional string named reverce. The four required fields are written even when
 * they are zero or empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"s2c_system_announcement_ntf")]
    public partial class s2c_system_announcement_ntf : IExtensible
    {

        public s2c_system_announcement_ntf() {}
        
        private string _content;
        [ProtoMember(1, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
        public string content
        {
          get { return _content;}
          set { _content = value;}
        }

        /// <summary>
        /// speed, times and interval are signed ints in plain varints; each is always written, and
        /// a negative value takes ten bytes. No unit or range is enforced here.
        /// </summary>
        private int _speed;
        [ProtoMember(2, IsRequired = true, Name = @"speed", DataFormat = DataFormat.TwosComplement)]
        public int speed
        {
          get { return _speed;}
          set { _speed = value;}
        }

        private int _times;
        [ProtoMember(3, IsRequired = true, Name = @"times", DataFormat = DataFormat.TwosComplement)]
        public int times
        {
          get { return _times;}
          set { _times = value;}
        }

        private int _interval;
        [ProtoMember(4, IsRequired = true, Name = @"interval", DataFormat = DataFormat.TwosComplement)]
        public int interval
        {
          get { return _interval;}
          set { _interval = value;}
        }

        /// <summary>
        /// reverce starts as "" and matches its DefaultValue, so an empty string is omitted when
        /// writing and a message without field 5 reads back as "", never null.
        /// </summary>
        private string _reverce = string.Empty;
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name = @"reverce", DataFormat = DataFormat.Default)]
        public string reverce
        {
          get { return _reverce;}
          set { _reverce = value;}
        }
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
