/*
 * Server-to-client protobuf-net message with a required unsigned error_id and a required nested
 * award_info of type Indent_Award.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"s2c_indent_finish_response"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_indent_finish_response")]
    public class s2c_indent_finish_response : global::ProtoBuf.IExtensible
    {
	    public s2c_indent_finish_response() {}
	    
	    private uint _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
	
	    /// <summary>
	    /// award_info has no initializer and starts null; it is written length-delimited under key
	    /// byte 0x12, and on read an Indent_Award is built from the embedded bytes.
	    /// </summary>
	    private global::proto.new_message.Indent_Award _award_info;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"award_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::proto.new_message.Indent_Award award_info
		{
			get { return _award_info; }
			set { _award_info = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
