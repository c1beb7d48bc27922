/*
 * Describes the sender of a chat message and is nested as field 2 of ChatRecord. Fields 1 to 4 are
 * required, so protobuf-net writes them even when they are zero. Fields 5 to 7 are optional: they
 * are omitted when they hold their default value and keep their initializers when absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
 
namespace proto.new_message
{
    [global::System.Serializable, ProtoContract(Name = @"ChatRoleInfo")]
    public partial class ChatRoleInfo : IExtensible
    {

        public ChatRoleInfo() {}

        private uint _role_id;
        [ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        public uint role_id
        {
          get { return _role_id;}
          set { _role_id = value;}
        }

        private string _role_name;
        [ProtoMember(2, IsRequired = true, Name = @"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
          get { return _role_name;}
          set { _role_name = value;}
        }

        /// <summary>
        /// headIcon is a signed int encoded as a plain varint (TwosComplement), not zigzag-encoded,
        /// so a negative value takes ten bytes on the wire.
        /// </summary>
        private int _headIcon;
        [ProtoMember(3, IsRequired = true, Name = @"headIcon", DataFormat = DataFormat.TwosComplement)]
        public int headIcon
        {
          get { return _headIcon;}
          set { _headIcon = value;}
        }

        private uint _vip_level;
        [ProtoMember(4, IsRequired = true, Name = @"vip_level", DataFormat = DataFormat.TwosComplement)]
        public uint vip_level
        {
          get { return _vip_level;}
          set { _vip_level = value;}
        }

        /// <summary>
        /// The empty-string initializer matches DefaultValue(""). An empty league_flag is therefore
        /// left off the wire, and a reader that gets no field 5 sees "" rather than null.
        /// </summary>
        private string _league_flag = string.Empty;
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name = @"league_flag", DataFormat = DataFormat.Default)]
        public string league_flag
        {
          get { return _league_flag;}
          set { _league_flag = value;}
        }

        private string _tile = string.Empty;
        [DefaultValue("")]
        [ProtoMember(6, IsRequired = false, Name = @"tile", DataFormat = DataFormat.Default)]
        public string tile
        {
          get { return _tile;}
          set { _tile = value;}
        }

        /// <summary>
        /// vip_active works the same way with zero: zero is not sent, and a missing field reads
        /// back as zero, so the receiver cannot tell zero from absent.
        /// </summary>
        private int _vip_active = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name = @"vip_active", DataFormat = DataFormat.TwosComplement)]
        public int vip_active
        {
          get { return _vip_active;}
          set { _vip_active = value;}
        }
        #region IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
        #endregion
    }
}
