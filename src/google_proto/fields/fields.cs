/*
 * Holds two protobuf-net contract enums of field indexes: one for per-resource output slots, and
 * one that packs object, building and army field indexes into a single type. Each group counts up
 * from 0 and closes with a marker whose value equals the number of fields before it, so the marker
 * gives the size an array covering that group would need.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace google_proto.fields
{
    /// <summary>
    /// Seven output slots, 0 to 6, for food, coin, wood, stone, iron, population and magic, and the
    /// name and value in each ProtoEnum attribute match the C# member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"inner_object_data_field")]
    public enum inner_object_data_field
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"object_data_field_food_output_base", Value=0)]
        object_data_field_food_output_base = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"object_data_field_coin_output_base", Value=1)]
        object_data_field_coin_output_base = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"object_data_field_wood_output_base", Value=2)]
        object_data_field_wood_output_base = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"object_data_field_stone_output_base", Value=3)]
        object_data_field_stone_output_base = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"object_data_field_iron_output_base", Value=4)]
        object_data_field_iron_output_base = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"object_data_field_population_output_base", Value=5)]
        object_data_field_population_output_base = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"object_data_field_magic_output_base", Value=6)]
        object_data_field_magic_output_base = 6,
            
        /// <summary>
        /// This marker equals the slot count, because slots 0 through 6 make seven.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"object_data_field_max", Value=7)]
        object_data_field_max = 7
    }
    
    /// <summary>
    /// Values repeat across groups, which C# allows: inner_object_field_guid and
    /// inner_building_field_id are both 0, so converting 0 to this type cannot tell them apart,
    /// ToString may return either name, and a switch cannot list both as case labels.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"inner_object_field")]
    public enum inner_object_field
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_object_field_guid", Value=0)]
        inner_object_field_guid = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_object_field_type", Value=1)]
        inner_object_field_type = 1,
            
        /// <summary>
        /// Building fields restart at 0 and share values with the object fields above.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"inner_building_field_id", Value=0)]
        inner_building_field_id = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_building_field_type", Value=1)]
        inner_building_field_type = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_building_field_index", Value=2)]
        inner_building_field_index = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_building_field_level", Value=3)]
        inner_building_field_level = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_building_field_state", Value=4)]
        inner_building_field_state = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_building_field_start_time", Value=5)]
        inner_building_field_start_time = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_building_field_left_time", Value=6)]
        inner_building_field_left_time = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_building_field_total_time", Value=7)]
        inner_building_field_total_time = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_building_field_is_help_request", Value=8)]
        inner_building_field_is_help_request = 8,
            
        /// <summary>
        /// This is the marker for building fields: ids 0 through 8 make nine fields, hence 9.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"inner_building_field_end", Value=9)]
        inner_building_field_end = 9,
            
        /// <summary>
        /// Army fields restart at 0 again and overlap both earlier groups.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"inner_army_field_id", Value=0)]
        inner_army_field_id = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_army_field_state", Value=1)]
        inner_army_field_state = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_army_field_type", Value=2)]
        inner_army_field_type = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_army_field_count", Value=3)]
        inner_army_field_count = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_army_field_start_time", Value=4)]
        inner_army_field_start_time = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_army_field_left_time", Value=5)]
        inner_army_field_left_time = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_army_field_total_time", Value=6)]
        inner_army_field_total_time = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"inner_army_field_is_help_request", Value=7)]
        inner_army_field_is_help_request = 7,
            
        /// <summary>
        /// This is the army marker: fields 0 through 7 make eight, hence 8, and it shares value 8
        /// with inner_building_field_is_help_request.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"inner_army_field_end", Value=8)]
        inner_army_field_end = 8
    }
    
}
