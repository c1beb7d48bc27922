/*
 * Lists the kinds of internal operation as a protobuf-net enum, which goes on the wire as its
 * integer value, so each member's number, not its C# name, is what peers exchange.
 */
namespace proto.new_message
{
    #region Enums

    /// <summary>
    /// The Name given here and on each member is the schema name protobuf-net uses, kept identical
    /// to the C# identifiers.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "internal_operate_type")]
    public enum internal_operate_type
    {
        /// <summary>
        /// Zero is default(internal_operate_type), so a field of this type that was never assigned
        /// reads as none.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_none", Value = 0)]
        internal_operate_type_none = 0,
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_build", Value = 1)]
        internal_operate_type_build = 1,
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_create_army", Value = 2)]
        internal_operate_type_create_army = 2,
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_create_kit", Value = 3)]
        internal_operate_type_create_kit = 3,
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_forge", Value = 4)]
        internal_operate_type_forge = 4,
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_technology", Value = 5)]
        internal_operate_type_technology = 5,
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_cure_army", Value = 6)]
        internal_operate_type_cure_army = 6,
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_cure_kit", Value = 7)]
        internal_operate_type_cure_kit = 7,
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_unlock", Value = 8)]
        internal_operate_type_unlock = 8,
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_change_race", Value = 9)]
        internal_operate_type_change_race = 9,
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_recruit_army", Value = 10)]
        internal_operate_type_recruit_army = 10,
        /// <summary>
        /// No member has the numbers 11 to 19; renumbering any member would change what existing
        /// encoded data decodes to.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_magic_card", Value = 20)]
        internal_operate_type_magic_card = 20,
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_delete_build", Value = 21)]
        internal_operate_type_delete_build = 21,
        /// <summary>
        /// The values jump again from 21 to 30, so 22 to 29 have no member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_daily_task", Value = 30)]
        internal_operate_type_daily_task = 30,
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_league_task", Value = 31)]
        internal_operate_type_league_task = 31,
        [global::ProtoBuf.ProtoEnum(Name = "internal_operate_type_vip_task", Value = 32)]
        internal_operate_type_vip_task = 32,
    }
    #endregion
}
