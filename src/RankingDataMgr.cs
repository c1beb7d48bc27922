/*
 * Requests the leaderboard of a chosen order type and opens the ranking details page with the
 * result. Get_Ranking_Data records the requested type in SelectOrederType. The reply's own
 * order_type decides which of three server lists is read. Each entry is converted into a flat
 * RankingData by one of three CreateRankingData overloads. Errors are only logged.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

public class RankingDataMgr 
{
    private static RankingDataMgr inst;
		
	public OrederType SelectOrederType;

	private RankingDataMgr()
	{
		
	}

    public static RankingDataMgr Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new RankingDataMgr();
            }
            return inst;
        }
    }

	public void Get_Ranking_Data(OrederType orederType)
	{
		c2s_order_list_request msg = new c2s_order_list_request();
		msg.order_type = orederType;
		var data = Serialize.GetProtocolBuffer<c2s_order_list_request>(msg);
		// Recorded when the request is sent. The response handler switches on the type echoed in
		// the reply, not on this field.
		SelectOrederType = orederType;
		NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_order_list_request, data, Ranking_Data_Response);
	}

	private void Ranking_Data_Response(byte[] msg) 
	{
		s2c_order_list_response response = Serialize.Gamelogic_Deserialize<s2c_order_list_response>(msg);
		if (response.error_code == 0)
		{
			RankingDatas rankingDatas = new RankingDatas();
			// The caller's own rank is copied from my_order whatever the order type.
			rankingDatas.myRanking = response.my_order;
			List<RankingData> datas = new List<RankingData>();
			// A type with no matching case leaves the list empty, but the page still opens.
			switch (response.order_type)
			{
				case OrederType.oreder_type_player_power:
				case OrederType.oreder_type_kill_enemy:
				case OrederType.oreder_type_kill_monster:
				case OrederType.oreder_type_destroy_tribe:
				case OrederType.oreder_type_destroy_castle:
				case OrederType.oreder_type_fight_win:
					for (int i = 0; i < response.player_order_list.Count; i++)
					{
						RankingData rankingData = CreateRankingData(response.player_order_list[i]);
						datas.Add(rankingData);
					}
					break;
				case OrederType.oreder_type_castle_level:
					for (int i = 0; i < response.city_hero_order_list.Count; i++)
					{
						RankingData rankingData = CreateRankingData(response.city_hero_order_list[i]);
						// City and hero entries fill cityName and heroName from the same name
						// field. Clearing heroName leaves a castle entry with only the city name;
						// the hero case below clears cityName instead.
						rankingData.heroName = string.Empty;
						datas.Add(rankingData);
					}
					break;
				case OrederType.oreder_type_hero_level:
					for (int i = 0; i < response.city_hero_order_list.Count; i++)
					{
						RankingData rankingData = CreateRankingData(response.city_hero_order_list[i]);
						rankingData.cityName = string.Empty;
						datas.Add(rankingData);
					}
					break;
				case OrederType.oreder_type_league_power:
				case OrederType.oreder_type_league_level:
				case OrederType.oreder_type_league_kill_enemy:
				case OrederType.oreder_type_global_league_end:
					for (int i = 0; i < response.league_orede_list.Count; i++)
					{
						RankingData rankingData = CreateRankingData(response.league_orede_list[i]);
						datas.Add(rankingData);
					}
					break;
			}
			rankingDatas.rankingDatas = datas;
			UIMgr.Instance.Open(EUIPage.UI_Ranking_Details, rankingDatas);
		}
		else
		{
			Debug.LogError(string.Format("Get Ranking Data error id is {0}", response.error_code));
		}
	}

	////创建玩家排行数据
	private RankingData CreateRankingData(OrderPlayerData orderPlayerData)
	{
		// Player entries leave the city name, hero name and flag unset.
		var rankingData = new RankingData
		{
			playerName = orderPlayerData.player_name,
			playerIcon = orderPlayerData.player_icon,
			leagueName = orderPlayerData.league_name,
			legueTag = orderPlayerData.league_tag,
			scores = orderPlayerData.scores
		};
		return rankingData;
	}

	////创建城市或英雄排行数据
	private RankingData CreateRankingData(OrderCityOrHeroData orderCityOrHeroData)
	{
		RankingData rankingData = new RankingData
		{
			playerName = orderCityOrHeroData.player_name,
			playerIcon = orderCityOrHeroData.player_icon,
			cityName = orderCityOrHeroData.name,
			heroName = orderCityOrHeroData.name,
			legueTag = orderCityOrHeroData.league_tag,
			scores = orderCityOrHeroData.scores
		};
		return rankingData;
	}

	////创建联盟排行数据
	private RankingData CreateRankingData(OrderLeagueData orderLeagueData)
	{
		// For league entries the leader's name goes into playerName; icon and tag stay unset.
		RankingData rankingData = new RankingData
		{
			playerName = orderLeagueData.leader_name,
			leagueName = orderLeagueData.league_name,
			leagueFlagInfo = orderLeagueData.flag_info,
			scores = orderLeagueData.scores
		};
		return rankingData;
	}

}

/// <summary>
/// The payload passed to UI_Ranking_Details: the rows in server order plus the caller's own rank.
/// </summary>
public class RankingDatas
{
	public List<RankingData> rankingDatas;
	public int myRanking;
	public RankType rankingType;
}
