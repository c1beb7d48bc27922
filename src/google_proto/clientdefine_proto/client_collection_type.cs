/*
 * One protobuf-net enum, client_collection_type, with a single member at value 1, so the default 0
 * has no name.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace google_proto.clientdefine_proto
{
    [global::ProtoBuf.ProtoContract(Name=@"client_collection_type")]
    public enum client_collection_type
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"client_collection_type_position", Value=1)]
        client_collection_type_position = 1
    }
    
}
