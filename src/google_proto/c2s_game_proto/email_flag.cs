/*
 * One protobuf-net enum, email_flag, whose only member email_flag_new has wire value 1, so no
 * member has 0.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace google_proto.c2s_game_proto
{
    [global::ProtoBuf.ProtoContract(Name=@"email_flag")]
    public enum email_flag
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"email_flag_new", Value=1)]
        email_flag_new = 1
    }
    
}
