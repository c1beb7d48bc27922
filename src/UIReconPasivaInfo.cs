// The scouting alarm page (UI_Recon_Pasiva_Info): the marches of others coming to the player's castles and armies.
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// Opened by the main menu's alarm button. Lists, per castle of ReconMgr.CastleIDGroup, the
/// marches the alarms (2733) told of: those coming to the castle (ToCity_DataGroup) and those
/// coming to its armies (ToArmy_DataGroup), one MarchItem row each, with its time, its intel
/// (c2s_March_Spy_Info_Request) and go-to buttons. Refilled when the alarms change.
/// </summary>
public class UIReconPasivaInfo : UIBase
{
    private readonly string UIAssetName = "Recon_Pasiva_InfoUI";

    private GameObject m_Item;
    private UIGrid m_Grid;
    private List<GameObject> m_Rows = new List<GameObject>();

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventSysteam.RechangeInfo_Complet += RechangeInfo_CompletFunc;
    }

    protected override void fillContent()
    {
        m_Item = getChild("Item").gameObject;
        m_Item.SetActive(false);
        m_Grid = getElement<UIGrid>("DragPanel/Grid");
        getElement<UILabel>("Top/Lbl_title").text = I18N.T("scout_info_1");
        setButtonClickEvent(getChild("Top/Btn_return"), CloseView);
        CreatItems();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventSysteam.RechangeInfo_Complet -= RechangeInfo_CompletFunc;
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        m_Rows.Clear();
        base.Dispose();
    }

    private void RechangeInfo_CompletFunc()
    {
        CreatItems();
    }

    private void CreatItems()
    {
        for (int i = 0; i < m_Rows.Count; i++)
        {
            Destroy(m_Rows[i]);
        }
        m_Rows.Clear();
        for (int i = 0; i < ReconMgr.Instance.CastleIDGroup.Count; i++)
        {
            uint castleId = ReconMgr.Instance.CastleIDGroup[i];
            Dictionary<uint, OtherMarchInfo> group;
            if (ReconMgr.Instance.ToCity_DataGroup.TryGetValue(castleId, out group))
            {
                foreach (OtherMarchInfo info in group.Values)
                {
                    AddItem(castleId, info);
                }
            }
            if (ReconMgr.Instance.ToArmy_DataGroup.TryGetValue(castleId, out group))
            {
                foreach (OtherMarchInfo info in group.Values)
                {
                    AddItem(castleId, info);
                }
            }
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// A row: who comes, what for (relation_type: alarm_type_n), how long until it arrives. The
    /// march id of the alarm (0 for the castle itself) tells the go-to button where to look.
    /// </summary>
    private void AddItem(uint castleId, OtherMarchInfo info)
    {
        GameObject go = Instantiate(m_Item) as GameObject;
        go.name = info.march_id.ToString();
        go.transform.SetParent(m_Grid.transform, false);
        go.SetActive(true);
        m_Rows.Add(go);
        MarchItem row = go.GetComponent<MarchItem>();
        row.m_CityID = castleId;
        row.MID = info.march_id;
        uint marchId;
        row.marchID = ReconMgr.Instance.marchIDByMarchID.TryGetValue(info.march_id, out marchId) ? marchId : 0;
        row.m_OtherMarchInfo = info;
        string name = string.IsNullOrEmpty(info.league_flag) ? info.userName : string.Format("({0}){1}", info.league_flag, info.userName);
        row.SetShowInfo(info.total_time > 0, FGetTableValue.Get_Player_Avatar_Info(info.icon_id, "icon"),
            I18N.T(string.Format("alarm_type_{0}", info.relation_type)), name, info.relation_type == 1 || info.relation_type == 4 ? "Btn_laixijingbao" : "Btn_Huodong", false);
        if (info.total_time > 0)
        {
            row.ShowTime(info);
        }
    }

    private void CloseView(GameObject go)
    {
        Close();
    }
}
