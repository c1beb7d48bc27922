/*
 * Gives fixed integer identifiers to named request, response and notification kinds, so each
 * payload can be tagged and recognised by number. The enum carries protobuf-net attributes, and
 * protobuf binary encoding writes an enum as its integer, so the numbers are what peers must agree
 * on and the names stay local. Most kinds come as a request and response on adjacent numbers, with
 * standalone notifications between them. Related kinds share a numeric run, such as 1001 onward,
 * 2400 onward or 2701 onward. No member is zero and the values are not contiguous.
 */
namespace proto.new_message
{
    /// <summary>
    /// The contract name repeats the C# type name, so a schema produced from or matched against
    /// this type calls it message_id. In protobuf binary data only integers are written, so neither
    /// this name nor any member name travels with a message; renaming here affects source
    /// references and schema text, not bytes already exchanged.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"message_id")]
    public enum message_id
    {
            /// <summary>
            /// Each member states its number twice, in ProtoEnum Value and as the C# constant, and
            /// here the two agree. The attribute value is the one used for serialization, so if the
            /// two ever differed, the number on the wire would not match the number code compares
            /// against. Written as a protobuf varint, 1001 takes two bytes, as does every value up
            /// to 16383.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Version_Request", Value=1001)]
            MSG_ID_Version_Request = 1001,
            /// <summary>
            /// A response sits one above its request: 1001 + 1 = 1002. This is a rule of position,
            /// not of parity; 1001 is odd here, while the heartbeat request below is the even 1016,
            /// so odd or even alone cannot tell a request from a response anywhere in this enum.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Version_Response", Value=1002)]
            MSG_ID_Version_Response = 1002,
            /// <summary>
            /// The run jumps from 1002 to 1011, leaving 1003 through 1010 unassigned. A new member
            /// may take one of those numbers, but any peer built without it receives only the bare
            /// integer and has no name for it.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Login_RequestEx", Value=1011)]
            MSG_ID_Login_RequestEx = 1011,
            /// <summary>
            /// Paired with the request directly above by number, 1013 + 1 = 1014. Both names end in
            /// Request and Response, but pairing that depends on string suffixes does not hold
            /// throughout the enum, while the numeric neighbour does for every pair in this run.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Login_ResponseEx", Value=1012)]
            MSG_ID_Login_ResponseEx = 1012,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Login_Game_Request", Value=1013)]
            MSG_ID_Login_Game_Request = 1013,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Login_Game_Response", Value=1014)]
            MSG_ID_Login_Game_Response = 1014,
            /// <summary>
            /// A notification with no request or response beside it. It takes one number, 1015,
            /// which is why the heartbeat pair that follows starts on the even 1016 instead of the
            /// odd numbers used by the pairs above it.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Login_Kick_Notify", Value=1015)]
            MSG_ID_Login_Kick_Notify = 1015,
            /// <summary>
            /// Heartbeat request at 1016, answered by 1017. Because the single notification above
            /// shifted the sequence by one, requests in this stretch are even where those before it
            /// were odd.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_HeartBeat_Request", Value=1016)]
            MSG_ID_HeartBeat_Request = 1016,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_HeartBeat_Response", Value=1017)]
            MSG_ID_HeartBeat_Response = 1017,
            /// <summary>
            /// No member sits on 1019; the next one jumps to 1020. Code that derived a response by
            /// adding one to this request would compute 1019, which names nothing, so this request
            /// has no numeric partner here.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Recreate_Role_Request", Value=1018)]
            MSG_ID_Recreate_Role_Request = 1018,
            /// <summary>
            /// Another request without a response member; 1021, the number after it, is taken by a
            /// notification rather than by a reply.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Mobile_Data_Request", Value=1020)]
            MSG_ID_Mobile_Data_Request = 1020,
            /// <summary>
            /// Last member of the first run. The numbers then jump from 1021 to 2400, so 1022
            /// through 2399 are all unassigned.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Server_Status_Notify", Value=1021)]
            MSG_ID_Server_Status_Notify = 1021,
            /// <summary>
            /// A new run starts at 2400, and in it requests take even numbers and responses the
            /// next odd number: 2400 and 2401, 2402 and 2403, and so on up to 2419. The pattern
            /// holds only until the next standalone notification.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_create_request", Value=2400)]
            MSG_ID_league_create_request = 2400,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_create_response", Value=2401)]
            MSG_ID_league_create_response = 2401,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_destroy_request", Value=2402)]
            MSG_ID_league_destroy_request = 2402,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_destroy_response", Value=2403)]
            MSG_ID_league_destroy_response = 2403,
            /// <summary>
            /// Plain info pair 2404 and 2405. A separate pair with _ex names appears later at 2523
            /// and 2524; the two pairs are distinct members with distinct numbers, and a receiver
            /// tells them apart only by the integer.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_info_request", Value=2404)]
            MSG_ID_league_info_request = 2404,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_info_response", Value=2405)]
            MSG_ID_league_info_response = 2405,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_apply_add_request", Value=2406)]
            MSG_ID_league_apply_add_request = 2406,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_apply_add_response", Value=2407)]
            MSG_ID_league_apply_add_response = 2407,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_quit_request", Value=2408)]
            MSG_ID_league_quit_request = 2408,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_quit_response", Value=2409)]
            MSG_ID_league_quit_response = 2409,
            /// <summary>
            /// Names in this run mix upper and lower case, as in leagueList here and League_Coord
            /// below. Case matters in C# identifiers and in the ProtoEnum Name strings, so a lookup
            /// by name has to use the exact spelling given, while a lookup by number is unaffected.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_random_leagueList_request", Value=2410)]
            MSG_ID_league_random_leagueList_request = 2410,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_random_leagueList_response", Value=2411)]
            MSG_ID_league_random_leagueList_response = 2411,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_help_apply_request", Value=2412)]
            MSG_ID_league_help_apply_request = 2412,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_help_apply_response", Value=2413)]
            MSG_ID_league_help_apply_response = 2413,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_help_list_request", Value=2414)]
            MSG_ID_league_help_list_request = 2414,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_help_list_response", Value=2415)]
            MSG_ID_league_help_list_response = 2415,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_help_afford_request", Value=2416)]
            MSG_ID_league_help_afford_request = 2416,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_help_afford_response", Value=2417)]
            MSG_ID_league_help_afford_response = 2417,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_help_num_request", Value=2418)]
            MSG_ID_league_help_num_request = 2418,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_help_num_response", Value=2419)]
            MSG_ID_league_help_num_response = 2419,
            /// <summary>
            /// A single notification at 2420. It shifts the pairing: from 2421 on, requests take
            /// odd numbers and responses the following even one, so 2421 pairs with 2422 rather
            /// than 2420 with 2421.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_help_time_reduce_notify", Value=2420)]
            MSG_ID_league_help_time_reduce_notify = 2420,
            /// <summary>
            /// First pair after the shift, 2421 and 2422. Odd requests with even responses continue
            /// from here up to 2446.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Coord_Request", Value=2421)]
            MSG_ID_League_Coord_Request = 2421,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Coord_Response", Value=2422)]
            MSG_ID_League_Coord_Response = 2422,
            /// <summary>
            /// The numbers keep climbing in one run even where names no longer share a prefix; 2423
            /// and 2424 sit between neighbours whose names begin differently, so the name alone
            /// does not say which run a member belongs to.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Repetition_Name_Request", Value=2423)]
            MSG_ID_Repetition_Name_Request = 2423,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Repetition_Name_Response", Value=2424)]
            MSG_ID_Repetition_Name_Response = 2424,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Resource_Trade_Pre_Request", Value=2425)]
            MSG_ID_Resource_Trade_Pre_Request = 2425,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Resource_Trade_Pre_Response", Value=2426)]
            MSG_ID_Resource_Trade_Pre_Response = 2426,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Set_leagueColor_Request", Value=2427)]
            MSG_ID_Set_leagueColor_Request = 2427,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Set_leagueColor_Response", Value=2428)]
            MSG_ID_Set_leagueColor_Response = 2428,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_member_info_request", Value=2429)]
            MSG_ID_league_member_info_request = 2429,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_member_info_response", Value=2430)]
            MSG_ID_league_member_info_response = 2430,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_league_rank_name_request", Value=2431)]
            MSG_ID_set_league_rank_name_request = 2431,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_league_rank_name_response", Value=2432)]
            MSG_ID_set_league_rank_name_response = 2432,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_league_member_rank_request", Value=2433)]
            MSG_ID_set_league_member_rank_request = 2433,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_league_member_rank_response", Value=2434)]
            MSG_ID_set_league_member_rank_response = 2434,
            /// <summary>
            /// Request 2435 with response 2436. The same words appear again at 3015 and 3016
            /// without the League part; the two are separate members and separate numbers.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_send_League_email_request", Value=2435)]
            MSG_ID_send_League_email_request = 2435,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_send_League_email_response", Value=2436)]
            MSG_ID_send_League_email_response = 2436,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_change_name_request", Value=2437)]
            MSG_ID_change_name_request = 2437,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_change_name_response", Value=2438)]
            MSG_ID_change_name_response = 2438,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_recruit_member_request", Value=2439)]
            MSG_ID_league_recruit_member_request = 2439,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_recruit_member_response", Value=2440)]
            MSG_ID_league_recruit_member_response = 2440,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_approval_join_league_request", Value=2441)]
            MSG_ID_approval_join_league_request = 2441,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_approval_join_league_response", Value=2442)]
            MSG_ID_approval_join_league_response = 2442,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_change_league_describe_request", Value=2443)]
            MSG_ID_change_league_describe_request = 2443,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_change_league_describe_response", Value=2444)]
            MSG_ID_change_league_describe_response = 2444,
            /// <summary>
            /// Last pair of this stretch, 2445 and 2446. The next member is 2460, so 2447 through
            /// 2459 are unassigned.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_apply_list_request", Value=2445)]
            MSG_ID_league_apply_list_request = 2445,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_apply_list_response", Value=2446)]
            MSG_ID_league_apply_list_response = 2446,
            /// <summary>
            /// The run resumes at 2460, and requests are even again: 2460 with 2461, 2462 with
            /// 2463, and so on. The gap of thirteen unused numbers, 2447 to 2459, is what flips the
            /// parity back.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_get_castle_request", Value=2460)]
            MSG_ID_league_get_castle_request = 2460,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_get_castle_response", Value=2461)]
            MSG_ID_league_get_castle_response = 2461,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_create_castle_request", Value=2462)]
            MSG_ID_league_create_castle_request = 2462,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_create_castle_response", Value=2463)]
            MSG_ID_league_create_castle_response = 2463,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_attr_request", Value=2464)]
            MSG_ID_league_attr_request = 2464,
            /// <summary>
            /// One member whose name ends in both response and ntf, answering the 2464 request by
            /// position. A single number serves both uses, so whatever receives 2465 gets the same
            /// id whether or not a request was sent before it.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_attr_response_ntf", Value=2465)]
            MSG_ID_league_attr_response_ntf = 2465,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_upgrade_request", Value=2466)]
            MSG_ID_league_upgrade_request = 2466,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_upgrade_response", Value=2467)]
            MSG_ID_league_upgrade_response = 2467,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_donate_info_request", Value=2468)]
            MSG_ID_league_donate_info_request = 2468,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_donate_info_response", Value=2469)]
            MSG_ID_league_donate_info_response = 2469,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_build_upgrade_request", Value=2470)]
            MSG_ID_league_build_upgrade_request = 2470,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_build_upgrade_response", Value=2471)]
            MSG_ID_league_build_upgrade_response = 2471,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_build_shop_list_request", Value=2472)]
            MSG_ID_league_build_shop_list_request = 2472,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_build_shop_list_response", Value=2473)]
            MSG_ID_league_build_shop_list_response = 2473,
            /// <summary>
            /// Request 2474 with response 2475. Even requests with odd responses continue without a
            /// break from 2460 up to 2499.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_shop_buy_item_request", Value=2474)]
            MSG_ID_league_shop_buy_item_request = 2474,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_shop_buy_item_response", Value=2475)]
            MSG_ID_league_shop_buy_item_response = 2475,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_league_flag_request", Value=2476)]
            MSG_ID_set_league_flag_request = 2476,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_league_flag_response", Value=2477)]
            MSG_ID_set_league_flag_response = 2477,
            /// <summary>
            /// Search pair 2478 and 2479. A second search pair with Ex names sits at 2527 and 2528;
            /// each has its own number, and nothing in this enum links the two pairs.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_search_player_or_league_request", Value=2478)]
            MSG_ID_search_player_or_league_request = 2478,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_search_player_or_league_response", Value=2479)]
            MSG_ID_search_player_or_league_response = 2479,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_block_player_or_league_request", Value=2480)]
            MSG_ID_block_player_or_league_request = 2480,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_block_player_or_league_response", Value=2481)]
            MSG_ID_block_player_or_league_response = 2481,
            /// <summary>
            /// The name joins player and league with and, where the neighbouring pairs use or. Both
            /// are separate members, 2482 and 2483 here against 2478 to 2481 above, so their
            /// numbers, not their wording, identify them.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_block_player_and_league_request", Value=2482)]
            MSG_ID_get_block_player_and_league_request = 2482,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_block_player_and_league_response", Value=2483)]
            MSG_ID_get_block_player_and_league_response = 2483,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_alliance_barracks_info_request", Value=2484)]
            MSG_ID_alliance_barracks_info_request = 2484,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_alliance_barracks_info_response", Value=2485)]
            MSG_ID_alliance_barracks_info_response = 2485,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_league_language_request", Value=2486)]
            MSG_ID_set_league_language_request = 2486,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_league_language_response", Value=2487)]
            MSG_ID_set_league_language_response = 2487,
            /// <summary>
            /// Pairs 2488 to 2493 deal with names sharing aid_army; each request is even and its
            /// response follows it by one, for example 2490 with 2491.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_aid_army_request", Value=2488)]
            MSG_ID_get_aid_army_request = 2488,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_aid_army_response", Value=2489)]
            MSG_ID_get_aid_army_response = 2489,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_aid_army_call_back_request", Value=2490)]
            MSG_ID_aid_army_call_back_request = 2490,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_aid_army_call_back_response", Value=2491)]
            MSG_ID_aid_army_call_back_response = 2491,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_aid_army_all_repatriate_request", Value=2492)]
            MSG_ID_aid_army_all_repatriate_request = 2492,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_aid_army_all_repatriate_response", Value=2493)]
            MSG_ID_aid_army_all_repatriate_response = 2493,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_alliance_barracks_create_arms_request", Value=2494)]
            MSG_ID_alliance_barracks_create_arms_request = 2494,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_alliance_barracks_create_arms_response", Value=2495)]
            MSG_ID_alliance_barracks_create_arms_response = 2495,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_outside_resource_request", Value=2496)]
            MSG_ID_outside_resource_request = 2496,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_outside_resource_response", Value=2497)]
            MSG_ID_outside_resource_response = 2497,
            /// <summary>
            /// Last even request of this stretch, 2498, with its response 2499. The notification at
            /// 2500 comes next.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_check_aid_army_request", Value=2498)]
            MSG_ID_check_aid_army_request = 2498,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_check_aid_army_response", Value=2499)]
            MSG_ID_check_aid_army_response = 2499,
            /// <summary>
            /// A single notification at 2500. It shifts the pairing once more, so from 2501 the
            /// requests are odd again: 2501 with 2502, 2503 with 2504.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_aid_army_arrive_ntf", Value=2500)]
            MSG_ID_aid_army_arrive_ntf = 2500,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_league_target_tech_request", Value=2501)]
            MSG_ID_set_league_target_tech_request = 2501,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_league_target_tech_response", Value=2502)]
            MSG_ID_set_league_target_tech_response = 2502,
            /// <summary>
            /// Request 2503 with response 2504, the odd-then-even order set by the notification at
            /// 2500. The Name strings repeat the identifiers exactly, so any text that refers to
            /// this id must use this spelling.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_refulsh_league_system_tech_request", Value=2503)]
            MSG_ID_refulsh_league_system_tech_request = 2503,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_refulsh_league_system_tech_response", Value=2504)]
            MSG_ID_refulsh_league_system_tech_response = 2504,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_upgrade_league_tech_request", Value=2505)]
            MSG_ID_upgrade_league_tech_request = 2505,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_upgrade_league_tech_response", Value=2506)]
            MSG_ID_upgrade_league_tech_response = 2506,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_technology_base_info_request", Value=2507)]
            MSG_ID_league_technology_base_info_request = 2507,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_technology_base_info_response", Value=2508)]
            MSG_ID_league_technology_base_info_response = 2508,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_all_league_technology_request", Value=2509)]
            MSG_ID_all_league_technology_request = 2509,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_all_league_technology_response", Value=2510)]
            MSG_ID_all_league_technology_response = 2510,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_league_enemy_list_request", Value=2511)]
            MSG_ID_get_league_enemy_list_request = 2511,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_league_enemy_list_response", Value=2512)]
            MSG_ID_get_league_enemy_list_response = 2512,
            /// <summary>
            /// Odd requests with even responses continue: 2513 with 2514, 2515 with 2516, 2517 with
            /// 2518.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_declare_war_request", Value=2513)]
            MSG_ID_league_declare_war_request = 2513,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_declare_war_response", Value=2514)]
            MSG_ID_league_declare_war_response = 2514,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_make_peace_request", Value=2515)]
            MSG_ID_league_make_peace_request = 2515,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_make_peace_response", Value=2516)]
            MSG_ID_league_make_peace_response = 2516,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_peace_answer_request", Value=2517)]
            MSG_ID_league_peace_answer_request = 2517,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_peace_answer_response", Value=2518)]
            MSG_ID_league_peace_answer_response = 2518,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_league_history_war_list_request", Value=2519)]
            MSG_ID_get_league_history_war_list_request = 2519,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_league_history_war_list_response", Value=2520)]
            MSG_ID_get_league_history_war_list_response = 2520,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_league_fight_list_request", Value=2521)]
            MSG_ID_get_league_fight_list_request = 2521,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_league_fight_list_response", Value=2522)]
            MSG_ID_get_league_fight_list_response = 2522,
            /// <summary>
            /// Info pair with _ex names at 2523 and 2524, separate from the plain info pair at 2404
            /// and 2405. Adding another variant would need its own unused number.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_info_request_ex", Value=2523)]
            MSG_ID_league_info_request_ex = 2523,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_info_response_ex", Value=2524)]
            MSG_ID_league_info_response_ex = 2524,
            /// <summary>
            /// Request 2525 with response 2526. The matching city pair at 2633 and 2634 has similar
            /// names without the league prefix; the enum keeps them apart only by number.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_castle_rebuild_request", Value=2525)]
            MSG_ID_league_castle_rebuild_request = 2525,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_castle_rebuild_reponse", Value=2526)]
            MSG_ID_league_castle_rebuild_reponse = 2526,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_search_player_or_league_requestEx", Value=2527)]
            MSG_ID_search_player_or_league_requestEx = 2527,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_search_player_or_league_responseEx", Value=2528)]
            MSG_ID_search_player_or_league_responseEx = 2528,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_kick_out_League_request", Value=2529)]
            MSG_ID_kick_out_League_request = 2529,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_kick_out_League_response", Value=2530)]
            MSG_ID_kick_out_League_response = 2530,
            /// <summary>
            /// Request 2531 with response 2532, another _ex pair without a plain-named partner at a
            /// nearby number.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_self_league_info_request_ex", Value=2531)]
            MSG_ID_self_league_info_request_ex = 2531,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_self_league_info_response_ex", Value=2532)]
            MSG_ID_self_league_info_response_ex = 2532,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_transfer_request", Value=2533)]
            MSG_ID_league_transfer_request = 2533,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_transfer_response", Value=2534)]
            MSG_ID_league_transfer_response = 2534,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_impeach_info_request", Value=2535)]
            MSG_ID_league_impeach_info_request = 2535,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_impeach_info_response", Value=2536)]
            MSG_ID_league_impeach_info_response = 2536,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_impeach_request", Value=2537)]
            MSG_ID_league_impeach_request = 2537,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_impeach_response", Value=2538)]
            MSG_ID_league_impeach_response = 2538,
            /// <summary>
            /// Pairs 2539 to 2546 share gift in their names and keep odd requests with even
            /// responses.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_gift_info_request", Value=2539)]
            MSG_ID_league_gift_info_request = 2539,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_gift_info_response", Value=2540)]
            MSG_ID_league_gift_info_response = 2540,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_open_league_gift_request", Value=2541)]
            MSG_ID_open_league_gift_request = 2541,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_open_league_gift_response", Value=2542)]
            MSG_ID_open_league_gift_response = 2542,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_clear_league_gift_request", Value=2543)]
            MSG_ID_clear_league_gift_request = 2543,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_clear_league_gift_response", Value=2544)]
            MSG_ID_clear_league_gift_response = 2544,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_clear_all_league_gift_request", Value=2545)]
            MSG_ID_clear_all_league_gift_request = 2545,
            /// <summary>
            /// Last member of this run. The next value is 2601, so 2547 through 2600 are
            /// unassigned.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_clear_all_league_gift_response", Value=2546)]
            MSG_ID_clear_all_league_gift_response = 2546,
            /// <summary>
            /// A new run at 2601 with odd requests and even responses: 2601 with 2602, 2603 with
            /// 2604, and so on up to 2614.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_playerinfo_request", Value=2601)]
            MSG_ID_playerinfo_request = 2601,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_playerinfo_response", Value=2602)]
            MSG_ID_playerinfo_response = 2602,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_castleinfo_request", Value=2603)]
            MSG_ID_castleinfo_request = 2603,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_castleinfo_response", Value=2604)]
            MSG_ID_castleinfo_response = 2604,
            /// <summary>
            /// Request 2605 with response 2606. The request and response names are not spelled
            /// alike, so code that built one name from the other by replacing a suffix would not
            /// find this response; the neighbouring number does.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_castle_resoure_request", Value=2605)]
            MSG_ID_castle_resoure_request = 2605,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_castle_resourece_response", Value=2606)]
            MSG_ID_castle_resourece_response = 2606,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_tile_build_request", Value=2607)]
            MSG_ID_tile_build_request = 2607,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_tile_build_response", Value=2608)]
            MSG_ID_tile_build_response = 2608,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_create_levelup_building_request", Value=2609)]
            MSG_ID_create_levelup_building_request = 2609,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_create_levelup_building_response", Value=2610)]
            MSG_ID_create_levelup_building_response = 2610,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_destroy_building_request", Value=2611)]
            MSG_ID_destroy_building_request = 2611,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_destroy_building_response", Value=2612)]
            MSG_ID_destroy_building_response = 2612,
            /// <summary>
            /// Last pair before a gap: 2613 with 2614. 2615 is unassigned and 2616 holds a
            /// notification.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_unlock_tile_request", Value=2613)]
            MSG_ID_unlock_tile_request = 2613,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_unlock_tile_response", Value=2614)]
            MSG_ID_unlock_tile_response = 2614,
            /// <summary>
            /// Notification at 2616. Together with the empty 2615 it takes two numbers, so parity
            /// is unchanged and the next request, 2617, is odd like 2613.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_internal_operate_timeout_notify", Value=2616)]
            MSG_ID_internal_operate_timeout_notify = 2616,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_unlock_reward_request", Value=2617)]
            MSG_ID_unlock_reward_request = 2617,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_unlock_reward_response", Value=2618)]
            MSG_ID_unlock_reward_response = 2618,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_actualNeed_timegold_request", Value=2619)]
            MSG_ID_get_actualNeed_timegold_request = 2619,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_actualNeed_timegold_response", Value=2620)]
            MSG_ID_get_actualNeed_timegold_response = 2620,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_use_timegold_request", Value=2621)]
            MSG_ID_use_timegold_request = 2621,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_use_timegold_response", Value=2622)]
            MSG_ID_use_timegold_response = 2622,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_attr_request", Value=2623)]
            MSG_ID_attr_request = 2623,
            /// <summary>
            /// Same form as the league attribute member at 2465: one number named as both response
            /// and notification, following its request at 2623.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_attr_response_ntf", Value=2624)]
            MSG_ID_attr_response_ntf = 2624,
            /// <summary>
            /// Request 2625 with response 2626. Like 2605 and 2606, the names do not match letter
            /// for letter, so pairing rests on adjacent numbers.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_castle_upgrage_request", Value=2625)]
            MSG_ID_castle_upgrage_request = 2625,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_castle_upgrage_response", Value=2626)]
            MSG_ID_castle_upgrage_response = 2626,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_army_trap_data_request", Value=2627)]
            MSG_ID_get_army_trap_data_request = 2627,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_army_trap_data_response", Value=2628)]
            MSG_ID_get_army_trap_data_response = 2628,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_create_fire_army_trap_request", Value=2629)]
            MSG_ID_create_fire_army_trap_request = 2629,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_create_fire_army_trap_response", Value=2630)]
            MSG_ID_create_fire_army_trap_response = 2630,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_time_queue_request", Value=2631)]
            MSG_ID_time_queue_request = 2631,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_time_queue_response", Value=2632)]
            MSG_ID_time_queue_response = 2632,
            /// <summary>
            /// Request 2633 with response 2634, distinct from the league rebuild pair at 2525 and
            /// 2526.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_castle_rebuild_request", Value=2633)]
            MSG_ID_castle_rebuild_request = 2633,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_castle_rebuild_reponse", Value=2634)]
            MSG_ID_castle_rebuild_reponse = 2634,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CreateCastle_Request", Value=2635)]
            MSG_ID_CreateCastle_Request = 2635,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CreateCastle_Response", Value=2636)]
            MSG_ID_CreateCastle_Response = 2636,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_SwitchCastle_Request", Value=2637)]
            MSG_ID_SwitchCastle_Request = 2637,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_SwitchCastle_Response", Value=2638)]
            MSG_ID_SwitchCastle_Response = 2638,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_castle_change_race_request", Value=2639)]
            MSG_ID_castle_change_race_request = 2639,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_castle_change_race_response", Value=2640)]
            MSG_ID_castle_change_race_response = 2640,
            /// <summary>
            /// Notification at 2641. It shifts the pairing, so the treat request right after it is
            /// the even 2642 with response 2643.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_internal_operate_time_change_notify", Value=2641)]
            MSG_ID_internal_operate_time_change_notify = 2641,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_treat_army_request", Value=2642)]
            MSG_ID_treat_army_request = 2642,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_treat_army_response", Value=2643)]
            MSG_ID_treat_army_response = 2643,
            /// <summary>
            /// The run skips 2644 and 2645, which are unassigned, and resumes at 2646 with an even
            /// request; even requests then continue through 2654.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_hospital_data_request", Value=2646)]
            MSG_ID_get_hospital_data_request = 2646,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_hospital_data_response", Value=2647)]
            MSG_ID_get_hospital_data_response = 2647,
            /// <summary>
            /// Request 2648 with response 2649. The AllCity wording marks a separate member from
            /// the plain army trap pair at 2627 and 2628.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_AllCity_army_trap_data_request", Value=2648)]
            MSG_ID_get_AllCity_army_trap_data_request = 2648,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_AllCity_army_trap_data_response", Value=2649)]
            MSG_ID_get_AllCity_army_trap_data_response = 2649,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_city_build_attribute_request", Value=2650)]
            MSG_ID_get_city_build_attribute_request = 2650,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_city_build_attribute_response", Value=2651)]
            MSG_ID_get_city_build_attribute_response = 2651,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_config_request", Value=2652)]
            MSG_ID_get_config_request = 2652,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_config_response", Value=2653)]
            MSG_ID_get_config_response = 2653,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_attr_comprise_request", Value=2654)]
            MSG_ID_get_attr_comprise_request = 2654,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_attr_comprise_response", Value=2655)]
            MSG_ID_get_attr_comprise_response = 2655,
            /// <summary>
            /// A request with no response member after it: 2657 is another request. Code that
            /// expects a reply at 2656 + 1 would find 2657, which belongs to a different kind.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_ClientGameReady_request", Value=2656)]
            MSG_ID_ClientGameReady_request = 2656,
            /// <summary>
            /// Request 2657 with response 2658. After the unpaired 2656, requests are odd again
            /// through 2661.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_AdvanceFinish_request", Value=2657)]
            MSG_ID_AdvanceFinish_request = 2657,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_AdvanceFinish_response", Value=2658)]
            MSG_ID_AdvanceFinish_response = 2658,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_single_time_queue_request", Value=2659)]
            MSG_ID_single_time_queue_request = 2659,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_single_time_queue_response", Value=2660)]
            MSG_ID_single_time_queue_response = 2660,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_attribute_addition_request", Value=2661)]
            MSG_ID_attribute_addition_request = 2661,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_attribute_addition_response", Value=2662)]
            MSG_ID_attribute_addition_response = 2662,
            /// <summary>
            /// Notification at 2663. It shifts the pairing, so requests from 2664 onward are even:
            /// 2664 with 2665, up to 2670 with 2671.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_popup_windows_ntf", Value=2663)]
            MSG_ID_popup_windows_ntf = 2663,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_config_request", Value=2664)]
            MSG_ID_set_config_request = 2664,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_config_response", Value=2665)]
            MSG_ID_set_config_response = 2665,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_finish_event_request", Value=2666)]
            MSG_ID_finish_event_request = 2666,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_finish_event_response", Value=2667)]
            MSG_ID_finish_event_response = 2667,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_bind_account_request", Value=2668)]
            MSG_ID_bind_account_request = 2668,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_bind_account_response", Value=2669)]
            MSG_ID_bind_account_response = 2669,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_client_upload_request", Value=2670)]
            MSG_ID_client_upload_request = 2670,
            /// <summary>
            /// Last member of this run, 2671. The next value is 2701, leaving 2672 through 2700
            /// unassigned.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_client_upload_response", Value=2671)]
            MSG_ID_client_upload_response = 2671,
            /// <summary>
            /// Map run starting at 2701 with odd requests: 2701 with 2702, 2703 with 2704, 2705
            /// with 2706. Notifications in this run often come in twos, which keeps the parity
            /// unchanged.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Enter_Map_Request", Value=2701)]
            MSG_ID_Enter_Map_Request = 2701,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Enter_Map_Response", Value=2702)]
            MSG_ID_Enter_Map_Response = 2702,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Move_Map_Request", Value=2703)]
            MSG_ID_Move_Map_Request = 2703,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Move_Map_Response", Value=2704)]
            MSG_ID_Move_Map_Response = 2704,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Leave_Map_Request", Value=2705)]
            MSG_ID_Leave_Map_Request = 2705,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Leave_Map_Response", Value=2706)]
            MSG_ID_Leave_Map_Response = 2706,
            /// <summary>
            /// Two notifications in a row, 2707 and 2708. Because they take two numbers, the
            /// marching request after them stays odd at 2709, the same parity as 2701.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_New_MapObj_Notify", Value=2707)]
            MSG_ID_New_MapObj_Notify = 2707,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Change_MapObj_Notify", Value=2708)]
            MSG_ID_Change_MapObj_Notify = 2708,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Marching_Request", Value=2709)]
            MSG_ID_Marching_Request = 2709,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Marching_Response", Value=2710)]
            MSG_ID_Marching_Response = 2710,
            /// <summary>
            /// Another two notifications, 2711 and 2712, with request 2713 following. The sequence
            /// 2709 request, 2710 response, 2711 and 2712 notifications, 2713 request keeps
            /// requests odd.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Marchinging_Event_Notify", Value=2711)]
            MSG_ID_Marchinging_Event_Notify = 2711,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marchinging_speedup_notify", Value=2712)]
            MSG_ID_marchinging_speedup_notify = 2712,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_return_request", Value=2713)]
            MSG_ID_marching_return_request = 2713,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_return_response", Value=2714)]
            MSG_ID_marching_return_response = 2714,
            /// <summary>
            /// Notifications at 2715 and 2716 sit between the return pair 2713 and 2714 and the
            /// info pair 2717 and 2718.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_obj_disappear_notify", Value=2715)]
            MSG_ID_obj_disappear_notify = 2715,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_return_notify", Value=2716)]
            MSG_ID_marching_return_notify = 2716,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_March_Info_Request", Value=2717)]
            MSG_ID_March_Info_Request = 2717,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_March_Info_Response", Value=2718)]
            MSG_ID_March_Info_Response = 2718,
            /// <summary>
            /// Two more notifications, 2719 and 2720, before the next odd request at 2721.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Marchinging_Event_Self_Notify", Value=2719)]
            MSG_ID_Marchinging_Event_Self_Notify = 2719,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Marchinging_Event_Related_Notify", Value=2720)]
            MSG_ID_Marchinging_Event_Related_Notify = 2720,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_MapPoint_Detail_Request", Value=2721)]
            MSG_ID_MapPoint_Detail_Request = 2721,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_MapPoint_Detail_Response", Value=2722)]
            MSG_ID_MapPoint_Detail_Response = 2722,
            /// <summary>
            /// Four notifications in a row, 2723 to 2726. An even count again leaves parity alone,
            /// so the next request is the odd 2727.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Fight_Report_Ntf", Value=2723)]
            MSG_ID_Fight_Report_Ntf = 2723,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Castle_Move_Out_Ntf", Value=2724)]
            MSG_ID_Castle_Move_Out_Ntf = 2724,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Castle_Move_In_Ntf", Value=2725)]
            MSG_ID_Castle_Move_In_Ntf = 2725,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Castle_Move_Self_Ntf", Value=2726)]
            MSG_ID_Castle_Move_Self_Ntf = 2726,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_CollectType_Request", Value=2727)]
            MSG_ID_Get_CollectType_Request = 2727,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_CollectType_Response", Value=2728)]
            MSG_ID_Get_CollectType_Response = 2728,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Op_CollectType_Request", Value=2729)]
            MSG_ID_Op_CollectType_Request = 2729,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Op_CollectType_Response", Value=2730)]
            MSG_ID_Op_CollectType_Response = 2730,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_TarPoint_Request", Value=2731)]
            MSG_ID_Get_TarPoint_Request = 2731,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_TarPoint_Response", Value=2732)]
            MSG_ID_Get_TarPoint_Response = 2732,
            /// <summary>
            /// Notifications at 2733 and 2734, followed by request 2735 and response 2736.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_March_Alarm_Notify", Value=2733)]
            MSG_ID_March_Alarm_Notify = 2733,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_March_Change_Alarm_Notify", Value=2734)]
            MSG_ID_March_Change_Alarm_Notify = 2734,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_March_Spy_Info_Request", Value=2735)]
            MSG_ID_March_Spy_Info_Request = 2735,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_March_Spy_Info_Response", Value=2736)]
            MSG_ID_March_Spy_Info_Response = 2736,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Map_March_Request", Value=2737)]
            MSG_ID_Map_March_Request = 2737,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Map_March_Response", Value=2738)]
            MSG_ID_Map_March_Response = 2738,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Create_Mass_Request", Value=2739)]
            MSG_ID_Create_Mass_Request = 2739,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Create_Mass_Response", Value=2740)]
            MSG_ID_Create_Mass_Response = 2740,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Mass_Request", Value=2741)]
            MSG_ID_Get_Mass_Request = 2741,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Mass_Response", Value=2742)]
            MSG_ID_Get_Mass_Response = 2742,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Join_Mass_Request", Value=2743)]
            MSG_ID_Join_Mass_Request = 2743,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Join_Mass_Response", Value=2744)]
            MSG_ID_Join_Mass_Response = 2744,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Mass_Operation_Request", Value=2745)]
            MSG_ID_Mass_Operation_Request = 2745,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Mass_Operation_Response", Value=2746)]
            MSG_ID_Mass_Operation_Response = 2746,
            /// <summary>
            /// Request 2747 with response 2748. The name's spelling is carried identically into the
            /// Name string, so text lookups must match it exactly.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Targert_Mapinfo_Request", Value=2747)]
            MSG_ID_Get_Targert_Mapinfo_Request = 2747,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Targert_Mapinfo_Response", Value=2748)]
            MSG_ID_Get_Targert_Mapinfo_Response = 2748,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_MapView_Request", Value=2749)]
            MSG_ID_Get_MapView_Request = 2749,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_MapView_Response", Value=2750)]
            MSG_ID_Get_MapView_Response = 2750,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_LeagueCastle_Empty_Point_Request", Value=2751)]
            MSG_ID_Get_LeagueCastle_Empty_Point_Request = 2751,
            /// <summary>
            /// Last member of the map run, 2752. The next value is 2800, so 2753 through 2799 are
            /// unassigned.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_LeagueCastle_Empty_Point_Response", Value=2752)]
            MSG_ID_Get_LeagueCastle_Empty_Point_Response = 2752,
            /// <summary>
            /// Run starting at 2800 with even requests and odd responses: 2800 with 2801, 2802 with
            /// 2803, up to 2812 with 2813.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Skill_Unlock_Request", Value=2800)]
            MSG_ID_Magic_Skill_Unlock_Request = 2800,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Skill_Unlock_Response", Value=2801)]
            MSG_ID_Magic_Skill_Unlock_Response = 2801,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Skill_Upgrade_Request", Value=2802)]
            MSG_ID_Magic_Skill_Upgrade_Request = 2802,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Skill_Upgrade_Response", Value=2803)]
            MSG_ID_Magic_Skill_Upgrade_Response = 2803,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Tower_Skill_Prepare_Request", Value=2804)]
            MSG_ID_Magic_Tower_Skill_Prepare_Request = 2804,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Tower_Skill_Prepare_Response", Value=2805)]
            MSG_ID_Magic_Tower_Skill_Prepare_Response = 2805,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Strength_Devour_Request", Value=2806)]
            MSG_ID_Magic_Strength_Devour_Request = 2806,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Strength_Devour_Response", Value=2807)]
            MSG_ID_Magic_Strength_Devour_Response = 2807,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Self_Magic_Info_Request", Value=2808)]
            MSG_ID_Self_Magic_Info_Request = 2808,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Self_Magic_Info_Response", Value=2809)]
            MSG_ID_Self_Magic_Info_Response = 2809,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Tower_Skill_Release_Request", Value=2810)]
            MSG_ID_Magic_Tower_Skill_Release_Request = 2810,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Tower_Skill_Release_Response", Value=2811)]
            MSG_ID_Magic_Tower_Skill_Release_Response = 2811,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Castle_Magic_Detail_Info_Request", Value=2812)]
            MSG_ID_Castle_Magic_Detail_Info_Request = 2812,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Castle_Magic_Detail_Info_Response", Value=2813)]
            MSG_ID_Castle_Magic_Detail_Info_Response = 2813,
            /// <summary>
            /// Two notifications, 2814 and 2815, leave parity as it was, so the following request
            /// 2816 is even like 2812.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Castle_Magic_Event_Notify", Value=2814)]
            MSG_ID_Castle_Magic_Event_Notify = 2814,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Castle_Magic_Finish_Prepare_Notify", Value=2815)]
            MSG_ID_Castle_Magic_Finish_Prepare_Notify = 2815,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Self_Release_Magic_Info_Request", Value=2816)]
            MSG_ID_Self_Release_Magic_Info_Request = 2816,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Self_Release_Magic_Info_Response", Value=2817)]
            MSG_ID_Self_Release_Magic_Info_Response = 2817,
            /// <summary>
            /// Run starting at 2850 after 2818 to 2849 stay unassigned. Request and response names
            /// here differ in case, info and Info; pairing rests on the numbers 2850 and 2851, not
            /// on the text.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Self_buff_info_Request", Value=2850)]
            MSG_ID_Self_buff_info_Request = 2850,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Self_buff_Info_Response", Value=2851)]
            MSG_ID_Self_buff_Info_Response = 2851,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Card_Stars_Time_Request", Value=2852)]
            MSG_ID_Get_Card_Stars_Time_Request = 2852,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Card_Stars_Time_Response", Value=2853)]
            MSG_ID_Get_Card_Stars_Time_Response = 2853,
            /// <summary>
            /// Request 2854 with response 2855. The response name lacks the Ready_ part of the
            /// request name, so only the adjacent number ties them together.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Delete_Card_From_Ready_Request", Value=2854)]
            MSG_ID_Delete_Card_From_Ready_Request = 2854,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Delete_Card_From_Response", Value=2855)]
            MSG_ID_Delete_Card_From_Response = 2855,
            /// <summary>
            /// Request 2856 with response 2857. Even requests with odd responses run from 2850
            /// through 2866 and 2867.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Level_UpGarde_Request", Value=2856)]
            MSG_ID_Magic_Level_UpGarde_Request = 2856,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Level_UpGarde_Response", Value=2857)]
            MSG_ID_Magic_Level_UpGarde_Response = 2857,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Card_Help_Info_Request", Value=2858)]
            MSG_ID_Get_Card_Help_Info_Request = 2858,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Card_Help_Info_Response", Value=2859)]
            MSG_ID_Get_Card_Help_Info_Response = 2859,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_If_Card_Can_Used_Request", Value=2860)]
            MSG_ID_If_Card_Can_Used_Request = 2860,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_If_Card_Can_Used_Response", Value=2861)]
            MSG_ID_If_Card_Can_Used_Response = 2861,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Magic_Box_Info_Request", Value=2862)]
            MSG_ID_Get_Magic_Box_Info_Request = 2862,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Magic_Box_Info_Response", Value=2863)]
            MSG_ID_Get_Magic_Box_Info_Response = 2863,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Open_Magic_Box_Request", Value=2864)]
            MSG_ID_Open_Magic_Box_Request = 2864,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Open_Magic_Box_Response", Value=2865)]
            MSG_ID_Open_Magic_Box_Response = 2865,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_buyusebox_Request", Value=2866)]
            MSG_ID_buyusebox_Request = 2866,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_buyusebox_Response", Value=2867)]
            MSG_ID_buyusebox_Response = 2867,
            /// <summary>
            /// A response at 2868 with no request member before it; 2867 answers the 2866 request.
            /// The next request, 2869, is therefore odd.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Self_City_Buff_Response", Value=2868)]
            MSG_ID_Self_City_Buff_Response = 2868,
            /// <summary>
            /// Request 2869 with response 2870, then 2871 with 2872, ending this run. 2873 through
            /// 2899 are unassigned.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Magic_Record_Request", Value=2869)]
            MSG_ID_Get_Magic_Record_Request = 2869,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Magic_Record_Response", Value=2870)]
            MSG_ID_Get_Magic_Record_Response = 2870,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Check_Card_Release_Request", Value=2871)]
            MSG_ID_Check_Card_Release_Request = 2871,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Check_Card_Release_Response", Value=2872)]
            MSG_ID_Check_Card_Release_Response = 2872,
            /// <summary>
            /// Two pairs, 2900 with 2901 and 2902 with 2903. The following member is 3001, so 2904
            /// through 3000 are unassigned.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_all_technologyinfo_request", Value=2900)]
            MSG_ID_all_technologyinfo_request = 2900,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_all_technologyinfo_response", Value=2901)]
            MSG_ID_all_technologyinfo_response = 2901,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_develop_technology_request", Value=2902)]
            MSG_ID_develop_technology_request = 2902,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_develop_technology_response", Value=2903)]
            MSG_ID_develop_technology_response = 2903,
            /// <summary>
            /// Run starting at 3001 with odd requests: 3001 with 3002, 3003 with 3004, 3005 with
            /// 3006.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_new_mail_count_request", Value=3001)]
            MSG_ID_get_new_mail_count_request = 3001,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_new_mail_count_response", Value=3002)]
            MSG_ID_get_new_mail_count_response = 3002,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_mail_request", Value=3003)]
            MSG_ID_get_mail_request = 3003,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_mail_response", Value=3004)]
            MSG_ID_get_mail_response = 3004,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_op_mail_request", Value=3005)]
            MSG_ID_op_mail_request = 3005,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_op_mail_response", Value=3006)]
            MSG_ID_op_mail_response = 3006,
            /// <summary>
            /// 3007 is unassigned and 3008 holds a notification, two numbers in all, so the next
            /// request, 3009, stays odd.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_op_mail_notify", Value=3008)]
            MSG_ID_op_mail_notify = 3008,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_op_person_request", Value=3009)]
            MSG_ID_op_person_request = 3009,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_op_person_response", Value=3010)]
            MSG_ID_op_person_response = 3010,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_type_mail_request", Value=3011)]
            MSG_ID_get_type_mail_request = 3011,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_type_mail_response", Value=3012)]
            MSG_ID_get_type_mail_response = 3012,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_confirm_userName_request", Value=3013)]
            MSG_ID_confirm_userName_request = 3013,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_confirm_userName_response", Value=3014)]
            MSG_ID_confirm_userName_response = 3014,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_send_email_request", Value=3015)]
            MSG_ID_send_email_request = 3015,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_send_email_response", Value=3016)]
            MSG_ID_send_email_response = 3016,
            /// <summary>
            /// Request 3017 with response 3018. Its _ex namesake sits exactly 100 higher, 3017 +
            /// 100 = 3117, as the plain get_mail request 3003 has its _ex form at 3003 + 100 =
            /// 3103.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_mail_data_request", Value=3017)]
            MSG_ID_get_mail_data_request = 3017,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_mail_data_response", Value=3018)]
            MSG_ID_get_mail_data_response = 3018,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_mail_reward_request", Value=3019)]
            MSG_ID_get_mail_reward_request = 3019,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_mail_reward_response", Value=3020)]
            MSG_ID_get_mail_reward_response = 3020,
            /// <summary>
            /// Run resumes at 3103 after 3021 to 3102 stay unassigned. Nothing in the enum enforces
            /// the 100 offset from the plain member; it holds only for the members written here.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_mail_ex_request", Value=3103)]
            MSG_ID_get_mail_ex_request = 3103,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_mail_ex_response", Value=3104)]
            MSG_ID_get_mail_ex_response = 3104,
            /// <summary>
            /// Request 3115 with response 3116. No plain-named partner exists 100 lower, since 3015
            /// and 3016 carry other names.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_one_mail_request", Value=3115)]
            MSG_ID_get_one_mail_request = 3115,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_one_mail_response", Value=3116)]
            MSG_ID_get_one_mail_response = 3116,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_mail_data_ex_request", Value=3117)]
            MSG_ID_get_mail_data_ex_request = 3117,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_mail_data_ex_response", Value=3118)]
            MSG_ID_get_mail_data_ex_response = 3118,
            /// <summary>
            /// Run starting at 3200 with even requests: 3200 with 3201, 3202 with 3203. Then 3204
            /// through 3209 are unassigned.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_GetPlayerItem_Request", Value=3200)]
            MSG_ID_GetPlayerItem_Request = 3200,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_GetPlayerItem_Response", Value=3201)]
            MSG_ID_GetPlayerItem_Response = 3201,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_UseItem_Request", Value=3202)]
            MSG_ID_UseItem_Request = 3202,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_UseItem_Response", Value=3203)]
            MSG_ID_UseItem_Response = 3203,
            /// <summary>
            /// Request 3210 with response 3211; the response name ends in Respons. Nothing matches
            /// names against each other, so the pair stands by number.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_buyItem_Request", Value=3210)]
            MSG_ID_buyItem_Request = 3210,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_buyItem_Respons", Value=3211)]
            MSG_ID_buyItem_Respons = 3211,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_buyItemUse_Request", Value=3212)]
            MSG_ID_buyItemUse_Request = 3212,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_buyItemUse_Respons", Value=3213)]
            MSG_ID_buyItemUse_Respons = 3213,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_reward_info_request", Value=3214)]
            MSG_ID_get_reward_info_request = 3214,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_reward_info_response", Value=3215)]
            MSG_ID_get_reward_info_response = 3215,
            /// <summary>
            /// 3216 to 3219 are unassigned, and the notification at 3220 follows; after it,
            /// requests are odd, 3221 with 3222, 3223 with 3224.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_send_reward_info_ntf", Value=3220)]
            MSG_ID_send_reward_info_ntf = 3220,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Operation_Equip_Request", Value=3221)]
            MSG_ID_Operation_Equip_Request = 3221,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Operation_Equip_Response", Value=3222)]
            MSG_ID_Operation_Equip_Response = 3222,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Equipment_list_Request", Value=3223)]
            MSG_ID_Get_Equipment_list_Request = 3223,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Equipment_list_Response", Value=3224)]
            MSG_ID_Get_Equipment_list_Response = 3224,
            /// <summary>
            /// Run starting at 3301 with odd requests and even responses, up to 3317 with 3318.
            /// 3225 through 3300 are unassigned.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_hero_request", Value=3301)]
            MSG_ID_get_hero_request = 3301,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_hero_response", Value=3302)]
            MSG_ID_get_hero_response = 3302,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_hero_equip_request", Value=3303)]
            MSG_ID_get_hero_equip_request = 3303,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_hero_equip_response", Value=3304)]
            MSG_ID_get_hero_equip_response = 3304,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_put_on_equip_request", Value=3305)]
            MSG_ID_put_on_equip_request = 3305,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_put_on_equip_response", Value=3306)]
            MSG_ID_put_on_equip_response = 3306,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_take_off_equip_request", Value=3307)]
            MSG_ID_take_off_equip_request = 3307,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_take_off_equip_response", Value=3308)]
            MSG_ID_take_off_equip_response = 3308,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_herojob_request", Value=3309)]
            MSG_ID_set_herojob_request = 3309,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_herojob_response", Value=3310)]
            MSG_ID_set_herojob_response = 3310,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_hero_property_request", Value=3311)]
            MSG_ID_hero_property_request = 3311,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_hero_property_response", Value=3312)]
            MSG_ID_hero_property_response = 3312,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_hero_add_skillpoint_request", Value=3313)]
            MSG_ID_hero_add_skillpoint_request = 3313,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_hero_add_skillpoint_response", Value=3314)]
            MSG_ID_hero_add_skillpoint_response = 3314,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_hero_job_unlock_request", Value=3315)]
            MSG_ID_hero_job_unlock_request = 3315,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_hero_job_unlock_response", Value=3316)]
            MSG_ID_hero_job_unlock_response = 3316,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_hero_job_info_request", Value=3317)]
            MSG_ID_hero_job_info_request = 3317,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_hero_job_info_response", Value=3318)]
            MSG_ID_hero_job_info_response = 3318,
            /// <summary>
            /// Two pairs, 3401 with 3402 and 3403 with 3404.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_ReserveService_request", Value=3401)]
            MSG_ID_get_ReserveService_request = 3401,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_ReserveService_response", Value=3402)]
            MSG_ID_get_ReserveService_response = 3402,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_callup_request", Value=3403)]
            MSG_ID_callup_request = 3403,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_callup_response", Value=3404)]
            MSG_ID_callup_response = 3404,
            /// <summary>
            /// Run starting at 3501. 3501 pairs with 3502 and 3503 with 3504; 3505 is unassigned.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_task_request", Value=3501)]
            MSG_ID_task_request = 3501,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_task_response", Value=3502)]
            MSG_ID_task_response = 3502,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_task_reward_request", Value=3503)]
            MSG_ID_task_reward_request = 3503,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_task_reward_response", Value=3504)]
            MSG_ID_task_reward_response = 3504,
            /// <summary>
            /// Notification at 3506. With the empty 3505 it spans two numbers, so requests stay
            /// odd: 3507 with 3508, up to 3511 with 3512.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_task_change_ntf", Value=3506)]
            MSG_ID_task_change_ntf = 3506,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_daily_task_request", Value=3507)]
            MSG_ID_daily_task_request = 3507,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_daily_task_response", Value=3508)]
            MSG_ID_daily_task_response = 3508,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_dailytask_op_request", Value=3509)]
            MSG_ID_dailytask_op_request = 3509,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_dailytask_op_response", Value=3510)]
            MSG_ID_dailytask_op_response = 3510,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_dailytask_brief_request", Value=3511)]
            MSG_ID_dailytask_brief_request = 3511,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_dailytask_brief_response", Value=3512)]
            MSG_ID_dailytask_brief_response = 3512,
            /// <summary>
            /// Run starting at 4001 with odd requests, up to 4011 with 4012. 3513 through 4000 are
            /// unassigned.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_save_currentguide_request", Value=4001)]
            MSG_ID_save_currentguide_request = 4001,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_save_currentguide_response", Value=4002)]
            MSG_ID_save_currentguide_response = 4002,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_save_story_request", Value=4003)]
            MSG_ID_save_story_request = 4003,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_save_story_response", Value=4004)]
            MSG_ID_save_story_response = 4004,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_currentguide_flag_request", Value=4005)]
            MSG_ID_currentguide_flag_request = 4005,
            /// <summary>
            /// Response to the 4005 request. Its name has an extra leading letter compared with the
            /// request, so only the adjacent number pairs them.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_scurrentguide_flag_response", Value=4006)]
            MSG_ID_scurrentguide_flag_response = 4006,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_need_award_request", Value=4007)]
            MSG_ID_need_award_request = 4007,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_need_award_response", Value=4008)]
            MSG_ID_need_award_response = 4008,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_save_trigger_request", Value=4009)]
            MSG_ID_save_trigger_request = 4009,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_save_trigger_response", Value=4010)]
            MSG_ID_save_trigger_response = 4010,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_trigger_list_request", Value=4011)]
            MSG_ID_get_trigger_list_request = 4011,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_trigger_list_response", Value=4012)]
            MSG_ID_get_trigger_list_response = 4012,
            /// <summary>
            /// Run starting at 4101: 4101 with 4102, then 4103 is unassigned and 4104 is a
            /// notification.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_chat_request", Value=4101)]
            MSG_ID_chat_request = 4101,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_chat_response", Value=4102)]
            MSG_ID_chat_response = 4102,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_chat_ntf", Value=4104)]
            MSG_ID_chat_ntf = 4104,
            /// <summary>
            /// Request 4105 with response 4106. The next member is a notification at 4150, so 4107
            /// through 4149 are unassigned.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_chat_history_request", Value=4105)]
            MSG_ID_chat_history_request = 4105,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_chat_history_response", Value=4106)]
            MSG_ID_chat_history_response = 4106,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_system_announcement_ntf", Value=4150)]
            MSG_ID_system_announcement_ntf = 4150,
            /// <summary>
            /// Run starting at 4201 with odd requests, up to 4207 with 4208.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_order_list_request", Value=4201)]
            MSG_ID_order_list_request = 4201,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_order_list_response", Value=4202)]
            MSG_ID_order_list_response = 4202,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_log_list_request", Value=4203)]
            MSG_ID_log_list_request = 4203,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_log_list_response", Value=4204)]
            MSG_ID_log_list_response = 4204,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_war_record_request", Value=4205)]
            MSG_ID_league_war_record_request = 4205,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_league_war_record_response", Value=4206)]
            MSG_ID_league_war_record_response = 4206,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_self_order_rank_request", Value=4207)]
            MSG_ID_self_order_rank_request = 4207,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_self_order_rank_response", Value=4208)]
            MSG_ID_self_order_rank_response = 4208,
            /// <summary>
            /// Run starting at 4301 with odd requests, up to 4307 with 4308.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_target_system_request", Value=4301)]
            MSG_ID_set_target_system_request = 4301,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_set_target_system_response", Value=4302)]
            MSG_ID_set_target_system_response = 4302,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_reform_system_request", Value=4303)]
            MSG_ID_reform_system_request = 4303,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_reform_system_response", Value=4304)]
            MSG_ID_reform_system_response = 4304,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_develop_system_request", Value=4305)]
            MSG_ID_develop_system_request = 4305,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_develop_system_response", Value=4306)]
            MSG_ID_develop_system_response = 4306,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_system_info_request", Value=4307)]
            MSG_ID_system_info_request = 4307,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_system_info_response", Value=4308)]
            MSG_ID_system_info_response = 4308,
            /// <summary>
            /// Run starting at 4401. The responses end in response_notify, each one a single number
            /// directly above its request: 4401 with 4402, 4403 with 4404.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_gift_list_request", Value=4401)]
            MSG_ID_get_gift_list_request = 4401,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_gift_list_response_notify", Value=4402)]
            MSG_ID_get_gift_list_response_notify = 4402,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_buy_gift_request", Value=4403)]
            MSG_ID_buy_gift_request = 4403,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_buy_gift_response_notify", Value=4404)]
            MSG_ID_buy_gift_response_notify = 4404,
            /// <summary>
            /// Run starting at 4501 with odd requests, up to 4505 with 4506.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_indent_list_request", Value=4501)]
            MSG_ID_indent_list_request = 4501,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_indent_list_response", Value=4502)]
            MSG_ID_indent_list_response = 4502,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_artware_list_request", Value=4503)]
            MSG_ID_artware_list_request = 4503,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_artware_list_response", Value=4504)]
            MSG_ID_artware_list_response = 4504,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_indent_finish_request", Value=4505)]
            MSG_ID_indent_finish_request = 4505,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_indent_finish_response", Value=4506)]
            MSG_ID_indent_finish_response = 4506,
            /// <summary>
            /// Run starting at 4601 with odd requests, up to 4609 with 4610.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_city_relic_info_request", Value=4601)]
            MSG_ID_get_city_relic_info_request = 4601,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_city_relic_info_response", Value=4602)]
            MSG_ID_get_city_relic_info_response = 4602,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_city_relic_worship_request", Value=4603)]
            MSG_ID_get_city_relic_worship_request = 4603,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_city_relic_worship_response", Value=4604)]
            MSG_ID_get_city_relic_worship_response = 4604,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_change_relic_request", Value=4605)]
            MSG_ID_change_relic_request = 4605,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_change_relic_response", Value=4606)]
            MSG_ID_change_relic_response = 4606,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_relic_legend_info_request", Value=4607)]
            MSG_ID_relic_legend_info_request = 4607,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_relic_legend_info_response", Value=4608)]
            MSG_ID_relic_legend_info_response = 4608,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_relic_worship_reward_request", Value=4609)]
            MSG_ID_get_relic_worship_reward_request = 4609,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_relic_worship_reward_response", Value=4610)]
            MSG_ID_get_relic_worship_reward_response = 4610,
            /// <summary>
            /// Run starting at 4701: 4701 with 4702 and 4703 with 4704, then 4705 through 4710 are
            /// unassigned.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_sign_info_request", Value=4701)]
            MSG_ID_sign_info_request = 4701,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_sign_info_response", Value=4702)]
            MSG_ID_sign_info_response = 4702,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_sign_reward_request", Value=4703)]
            MSG_ID_get_sign_reward_request = 4703,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_get_sign_reward_response", Value=4704)]
            MSG_ID_get_sign_reward_response = 4704,
            /// <summary>
            /// Pairs from 4711 to 4716 with odd requests. 4717 that follows is a response with no
            /// request member of its own.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_seven_days_goal_info_request", Value=4711)]
            MSG_ID_seven_days_goal_info_request = 4711,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_seven_days_goal_info_response", Value=4712)]
            MSG_ID_seven_days_goal_info_response = 4712,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_seven_days_goal_get_request", Value=4713)]
            MSG_ID_seven_days_goal_get_request = 4713,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_seven_days_goal_get_response", Value=4714)]
            MSG_ID_seven_days_goal_get_response = 4714,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_limit_activities_get_request", Value=4715)]
            MSG_ID_limit_activities_get_request = 4715,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_limit_activities_get_response", Value=4716)]
            MSG_ID_limit_activities_get_response = 4716,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_new_limit_activities_response", Value=4717)]
            MSG_ID_new_limit_activities_response = 4717,
            /// <summary>
            /// After the unpaired 4717, the run skips 4718 to 4720 and resumes at 4721 with 4722,
            /// then 4723 with 4724.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_first_recharge_info_request", Value=4721)]
            MSG_ID_first_recharge_info_request = 4721,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_first_recharge_info_response", Value=4722)]
            MSG_ID_first_recharge_info_response = 4722,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_first_recharge_reward_request", Value=4723)]
            MSG_ID_first_recharge_reward_request = 4723,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_first_recharge_reward_response", Value=4724)]
            MSG_ID_first_recharge_reward_response = 4724,
            /// <summary>
            /// Last run, starting at 4730: 4730 with 4731 and 4732 with 4733.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_WorldBoss_State_request", Value=4730)]
            MSG_ID_WorldBoss_State_request = 4730,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_WorldBoss_State_response", Value=4731)]
            MSG_ID_WorldBoss_State_response = 4731,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_WorldBoss_Order_request", Value=4732)]
            MSG_ID_WorldBoss_Order_request = 4732,
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_WorldBoss_Order_response", Value=4733)]
            MSG_ID_WorldBoss_Order_response = 4733,
            /// <summary>
            /// Highest value in the enum and the only member without a trailing comma, so a member
            /// added after it needs a comma here first. A new value above 4734 still fits in two
            /// varint bytes up to 16383.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_WorldBoss_Notify", Value=4734)]
            MSG_ID_WorldBoss_Notify = 4734
    }
}
