/*
 * Declares a protobuf-net enum of four tile states, each sent as the integer from its ProtoEnum
 * attribute; the listed warnings are suppressed only up to the restore at the end.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace proto.new_message
{

    [global::ProtoBuf.ProtoContract(Name = @"tiles_state")]
    public enum tiles_state
    {

        /// <summary>
        /// The attribute value and the C# value are kept equal; changing either alters how stored
        /// or sent messages decode.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"tiles_state_lock", Value = 1)]
        tiles_state_lock = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"tiles_state_unlocking", Value = 2)]
        tiles_state_unlocking = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"tiles_state_wait_award", Value = 3)]
        tiles_state_wait_award = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"tiles_state_unlock", Value = 4)]
        tiles_state_unlock = 4,
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
