using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

/// <summary>
/// Player and alliance search with paging (search type 1 is players, 2 alliances), and the
/// one-time training-screen effect hint. Each reply replaces SearchPlayerInfoGroup or
/// SearchLeagueInfoGroup with that page only; pages append on the reader's side.
/// </summary>
public class CommonMgr : MonoBehaviour
{
    static CommonMgr m_Instance;
    public static CommonMgr Instance
    {
        get { return m_Instance; }
    }

    /// <summary>The last page received; the readers append it to their own lists.</summary>
    public List<SearchPlayerInfo> SearchPlayerInfoGroup = new List<SearchPlayerInfo>();
    public List<SearchLeagueInfo> SearchLeagueInfoGroup = new List<SearchLeagueInfo>();

    /// <summary>Index of the first entry of the next page, i.e. how many entries came so far.</summary>
    public int Next_playerIndex;
    public int Next_AlliceIndex;
    /// <summary>Set once the server says no further page exists.</summary>
    public bool IsLast_player;
    public bool IsLast_Allice;

    const string UIEffKey = "UITraining_DetailEff";

    void Awake()
    {
        m_Instance = this;
    }

    /// <summary>
    /// Asks for one page of results from startIndex on. With isPaging the reply moves the paging
    /// cursor (Next_*Index, IsLast_*); a one-shot search (isPaging false) leaves it alone.
    /// </summary>
    public void c2s_search_player_or_league_requestEx(int searchType, string content, int startIndex, bool isPaging)
    {
        c2s_search_player_or_league_requestEx request = new c2s_search_player_or_league_requestEx();
        request.search_type = searchType;
        request.search_name = content ?? string.Empty;
        request.start_index = startIndex;
        byte[] buffer = Serialize.GetProtocolBuffer<c2s_search_player_or_league_requestEx>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_search_player_or_league_requestEx, buffer, delegate(byte[] msg)
        {
            s2c_search_player_or_league_responseEx response = Serialize.Gamelogic_Deserialize<s2c_search_player_or_league_responseEx>(msg);
            OnSearchResponse(response, startIndex, isPaging);
        });
    }

    void OnSearchResponse(s2c_search_player_or_league_responseEx response, int startIndex, bool isPaging)
    {
        if (response == null) return;
        if (response.search_type == 1)
        {
            SearchPlayerInfoGroup.Clear();
            SearchPlayerInfoGroup.AddRange(response.player_list);
            if (isPaging)
            {
                Next_playerIndex = startIndex + response.player_list.Count;
                IsLast_player = response.is_last;
            }
        }
        else if (response.search_type == 2)
        {
            SearchLeagueInfoGroup.Clear();
            SearchLeagueInfoGroup.AddRange(response.league_list);
            if (isPaging)
            {
                Next_AlliceIndex = startIndex + response.league_list.Count;
                IsLast_Allice = response.is_last;
            }
        }
        EventSysteam.Raise_SearchInfo();
        EventSysteam.Raises_AllicSearchInfoReturn(response.search_type);
    }

    /// <summary>True until SaveUIEffState records that the player has seen the effect.</summary>
    public bool IsShowEff()
    {
        return PlayerPrefs.GetInt(UIEffKey, 0) == 0;
    }

    public void SaveUIEffState()
    {
        PlayerPrefs.SetInt(UIEffKey, 1);
        PlayerPrefs.Save();
    }
}
