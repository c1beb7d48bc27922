/*
 * Carries one log entry: a name, an unsigned 64-bit identifier, a signed 64-bit count and an int
 * time. All four fields are required, so each is written even when it is zero.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"LogInfo")]
    public partial class LogInfo : IExtensible
    {

        public LogInfo() {}

        private string _role_name;
        [ProtoMember(1, IsRequired = true, Name = @"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
          get { return _role_name;}
          set { _role_name = value;}
        }

        private ulong _config_id;
        [ProtoMember(2, IsRequired = true, Name = @"config_id", DataFormat = DataFormat.TwosComplement)]
        public ulong config_id
        {
          get { return _config_id;}
          set { _config_id = value;}
        }

        /// <summary>
        /// config_num is signed while config_id is unsigned. Both use plain varints, so a negative
        /// config_num always takes ten bytes.
        /// </summary>
        private long _config_num;
        [ProtoMember(3, IsRequired = true, Name = @"config_num", DataFormat = DataFormat.TwosComplement)]
        public long config_num
        {
          get { return _config_num;}
          set { _config_num = value;}
        }

        private int _log_time;
        [ProtoMember(4, IsRequired = true, Name = @"log_time", DataFormat = DataFormat.TwosComplement)]
        public int log_time
        {
          get { return _log_time;}
          set { _log_time = value;}
        }
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
