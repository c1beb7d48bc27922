namespace proto.new_message
{
  // What c2s_search_player_or_league_requestEx.search_type asks for; players are 1, as the search
  // page's player tab sends and CommonMgr reads back.
  [global::ProtoBuf.ProtoContract(Name=@"search_ulg_type")]
  public enum search_ulg_type
  {
    [global::ProtoBuf.ProtoEnum(Name=@"search_ulg_type_player", Value=1)]
    search_ulg_type_player = 1,
  }
}
