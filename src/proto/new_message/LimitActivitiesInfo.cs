/*
 * Protobuf-net message with two required unsigned fields, activities_id and activities_life_time,
 * and an optional activities_score. None of the other messages here nest it.
 */
using System;
using ProtoBuf;

namespace proto.new_message {
    //"LimitActivitiesInfo"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LimitActivitiesInfo")]
    public class LimitActivitiesInfo : global::ProtoBuf.IExtensible
    {
	    public LimitActivitiesInfo() {}
	    
	    private uint _activities_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activities_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint activities_id
		{
			get { return _activities_id; }
			set { _activities_id = value; }
		}
	
	    /// <summary>
	    /// activities_life_time is unsigned, so it cannot carry a negative value.
	    /// </summary>
	    private uint _activities_life_time;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"activities_life_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint activities_life_time
		{
			get { return _activities_life_time; }
			set { _activities_life_time = value; }
		}
	
	    private uint _activities_score = default(uint);
		/// <summary>
		/// activities_score is left off the wire when it is 0, since its DefaultValue is 0; sending
		/// a score of 0 gives the same bytes as sending none.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"activities_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint activities_score
		{
			get { return _activities_score; }
			set { _activities_score = value; }
		}
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return null; }
    }

}
