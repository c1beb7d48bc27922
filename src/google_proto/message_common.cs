/*
 * Declares protobuf-net enums for common message values: a protocol version constant, account
 * kinds and battle kinds.
 */
namespace google_proto
{
	namespace message_common
	{
		/// <summary>
		/// ProtoVersion has a single member, whose value 1000 is carried as the protocol version
		/// number.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"ProtoVersion")]
		public enum ProtoVersion
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"CUR_PROTO_VERIOSN", Value=1000)]
			CUR_PROTO_VERIOSN = 1000
		}
	
		/// <summary>
		/// account_type starts at 1, so default(account_type) is 0, which matches no member.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"account_type")]
		public enum account_type
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"Account_Type_Test", Value=1)]
			Account_Type_Test = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Account_Type_PhoneID", Value=2)]
			Account_Type_PhoneID = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Account_Type_AccountName", Value=3)]
			Account_Type_AccountName = 3
		}
	
		[global::ProtoBuf.ProtoContract(Name=@"battle_type")]
		public enum battle_type
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"battletype_marching_marching", Value=0)]
			battletype_marching_marching = 0,
			
			[global::ProtoBuf.ProtoEnum(Name=@"battletype_marching_castle", Value=1)]
			battletype_marching_castle = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"battletype_marching_monster", Value=2)]
			battletype_marching_monster = 2
		}
	}
	
}
