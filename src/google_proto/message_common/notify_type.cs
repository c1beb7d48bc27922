/*
 * Names the two notification kinds as a protobuf-net enum: battle result is 0, the default, and
 * detection result is 1.
 */
using ProtoBuf;

namespace google_proto.message_common
{
    [ProtoContract(Name = @"notify_type")]
    public enum notify_type
    {
            
        [ProtoEnum(Name = @"notify_type_battle_result", Value = 0)]
        notify_type_battle_result = 0,
            
        [ProtoEnum(Name = @"notify_type_detection_result", Value = 1)]
        notify_type_detection_result = 1
    }
}
