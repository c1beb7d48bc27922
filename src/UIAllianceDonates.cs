/*
 * Lets the player donate troops from the current castle to the league castle. fillContent wires
 * the panel and asks the server for the castle's troop info. The reply event then builds one row
 * per donatable troop type that has troops, each with a slider and an amount input. Each change to
 * a row clamps the amounts, updates the totals, the merit and the march time. The donate button
 * validates the totals and sends a march request. The selectAmrs map, from each row's amount label
 * to its troop key, is the shared state that every calculation reads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using proto.new_message;

public class UIAllianceDonates : UIBase
{
    /// <summary>
    /// Travel time last computed by CalculateMarckTimer; DonateAmrs sends this value with the march
    /// request.
    /// </summary>
    private int March_Time;
    private GameObject item;
    private UIButton close;
    private UIButton donates;
    private UIGrid itemGrid;
    private UILabel featsNum;
    private UILabel donateNum;
    /// <summary>
    /// Maps each row's amount label to its troop key; every total, merit figure and donation list
    /// is built by reading these labels' text.
    /// </summary>
    private Dictionary<UILabel, string> selectAmrs;
    private UserCastleInfo castle;
    /// <summary>
    /// Row objects keyed by troop key, so a rebuild reuses an existing row instead of instantiating
    /// another.
    /// </summary>
    private Dictionary<string, GameObject> armsItem;
    private readonly string UIAssetName = "Alliance_DonatesoldiersUI";

    public UIAllianceDonates()
    {

    }

    private UILabel marchTimer;

    public override void Open(UIData uidata, object data = null)
    {
        // Created before base.Open so the map exists before any lifecycle hook can build rows.
        selectAmrs = new Dictionary<UILabel, string>();
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    /// <summary>
    /// The troop-info reply arrives through this event and triggers the row build.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_GetmarchPrepareInfo, GetTroopInfoDone);
    }

    /// <summary>
    /// The row cache is reset here; the rows are built only when the troop request sent below is
    /// answered.
    /// </summary>
    protected override void fillContent()
    {
        OnInit();
        armsItem = new Dictionary<string, GameObject>();
        NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid,TimeQueueType.Troop);
    }

    protected override void handleLanguage()
    {
    }

    /// <summary>
    /// The event's boolean value is ignored; every reply rebuilds the rows from the current castle
    /// data.
    /// </summary>
    private void GetTroopInfoDone(CoreEvent<bool> e)
    {
        CreateDonateAmrs();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_GetmarchPrepareInfo, GetTroopInfoDone);
    }

    protected override void afterFillContent()
    {

    }

    public override void Dispose()
    {
        base.Dispose();
    }

    /// <summary>
    /// Finds the widgets under the loaded panel, hooks the close and donate buttons, and sets the
    /// localised titles; the march-time label is kept for CalculateMarckTimer.
    /// </summary>
    private void OnInit()
    {
        item = getElement<Transform>("Item").gameObject;
        itemGrid = getElement<UIGrid>("DragPanel/Gird");
        donates = getElement<UIButton>("Bottom_info/Btn");
        donateNum = getElement<UILabel>("Bottom_info/Icon_size/Lbl_num");
        featsNum = getElement<UILabel>("Bottom_info/Icon_feats/Lbl_num");
        close = getElement<UIButton>("Top/Btn_return");
        close.onClick.Add(new EventDelegate(CloseView));
        donates.onClick.Add(new EventDelegate(DonateAmrs));

        UILabel title = getElement<UILabel>("Top/Titile_Thesoldiers");
        title.text = I18N.T("btn_union_donate_troops");

        title = getElement<UILabel>("Bottom_info/Btn/Lbl_donation");
        title.text = I18N.T("union_20");

        marchTimer = getElement<UILabel>("Bottom_info/Btn/GameObject/Lbl_time");
    }

    /// <summary>
    /// Builds the donation rows from castle troops that have a positive conversion_id in
    /// union_army_price and a non-zero normal count. The row's icon and grade sprite come from
    /// fight_arms.
    /// </summary>
    private void CreateDonateAmrs()
    {
        castle = DataMgr.Instance.GetCurCastleInfo();

        // Without castle data no rows are built and the counter is left untouched.
        if (castle == null)
        {
            return;
        }

        // Counter starts at zero donated out of the castle's march capacity.
        donateNum.text = string.Format("0/{0}", castle.MaxMarchCount);
        Dictionary<string, Dictionary<string, string>> amrmDict = ConfigMgr.Instance.getTable("fight_arms");
        Dictionary<string, Dictionary<string, string>> donateAmrmDict = ConfigMgr.Instance.getTable("union_army_price");
        // Sorting first makes keyList, and so the order in which rows are added, follow the
        // castle's troop order.
        castle.SortTroops();
        List<string> keyList = new List<string>(castle.Troops.Keys);
        int rn = 0;

        for (int i = 0; i < keyList.Count; ++i)
        {
            // A troop type is skipped when it is missing from the price table or its conversion_id
            // is empty or not positive; a non-numeric conversion_id makes int.Parse throw.
            if (!donateAmrmDict.ContainsKey(keyList[i]) || string.IsNullOrEmpty(donateAmrmDict[keyList[i]]["conversion_id"]) || int.Parse(donateAmrmDict[keyList[i]]["conversion_id"]) <= 0)
            {
                continue;
            }

            // Only normal troops count toward what can be donated; types with zero such troops get
            // no row.
            rn = castle.GetTroopNormalNum(keyList[i]);

            if (rn != 0)
            {
                GameObject go3 = null;

                // Reuses the cached row when one exists for this key; otherwise clones the
                // template item and caches the clone.
                if (!armsItem.TryGetValue(keyList[i], out go3))
                {
                    go3 = Instantiate(item) as GameObject;
                    go3.name = keyList[i];
                    armsItem[keyList[i]] = go3;
                }

                if (!go3)
                {
                    continue;
                }

                UILabel name = go3.transform.FindChild("Lbl_name").GetComponent<UILabel>();
                UISlider itemSlider = go3.transform.FindChild("Slider").GetComponent<UISlider>();
                UIInput itemInput = go3.transform.FindChild("Bg_shuru").GetComponent<UIInput>();
                UILabel itemNum = go3.transform.FindChild("Bg_shuru/Lbl_num").GetComponent<UILabel>();
                UISprite itemAmrs = getElement<UISprite>(go3.transform, "Icon_Headportrait");
                // The amount label, not the input, is the key; later totals parse this label's
                // text.
                selectAmrs[itemNum] = keyList[i];
                itemAmrs.spriteName = amrmDict[keyList[i]]["icon"];
                getElement<UISprite>(go3.transform, "Icon_Headportrait/Rank/grade").spriteName = string.Format("Spr_LianMeng_{0}", amrmDict[keyList[i]]["lv"]);
                name.text = I18N.T(ConfigMgr.Instance.getValue(keyList[i], "key_name", "fight_arms"));

                // Copied into a local so each row's closures capture its own troop count.
                int selnum1 = rn;

                // The slider is a fraction of the row's troops; for example, 0.4 × 500 troops puts
                // 200 in the input, rounded by ConvertFloatToInt.
                itemSlider.onChange.Add(new EventDelegate(() =>
                {
                    int feats1 = UIUsefulTool.ConvertFloatToInt(itemSlider.value * selnum1);
                    itemInput.value = feats1.ToString();
                }));

                // Clamps typed amounts to the row's troop count and to march capacity. When the
                // text does not parse, TryParse leaves select at 0 and the totals are still
                // refreshed.
                itemInput.onChange.Add(new EventDelegate(() =>
                {
                    int select;

                    if (int.TryParse(itemInput.value, out select))
                    {
                        // Works out as min(select, troops, MaxMarchCount); for example, with 500
                        // troops and capacity 300, typing 800 gives 300 and typing 200 stays 200.
                        select = (select > selnum1) ? ((selnum1 > castle.MaxMarchCount) ? castle.MaxMarchCount : selnum1) : ((select > castle.MaxMarchCount) ? castle.MaxMarchCount : select);
                        itemInput.value = select.ToString();
                        // Keeps the slider in step with the typed amount, e.g. 200 of 500 troops
                        // puts the slider at 0.4.
                        itemSlider.value = (select / (selnum1 * 1f));
                    }

                    ShowDonateInfo(select, selnum1, itemInput, itemSlider);
                }));

                // Parents without keeping world position so the grid lays rows out in its own
                // space.
                go3.transform.SetParent(itemGrid.transform, false);
            }
        }

        itemGrid.Reposition();

        // No qualifying troop type produced a row.
        if (selectAmrs.Count <= 0)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "army_info_31", true);
        }
    }

    /// <summary>
    /// Recomputes the donated total and merit across all rows after one row changes. If the total
    /// exceeds march capacity, the row being edited is cut back.
    /// </summary>
    private void ShowDonateInfo(int select, int selnum1, UIInput itemInput, UISlider itemSlider)
    {
        int feats = 0;
        int count = 0;

        // Sums the positive amounts shown in every row's label; text that fails to parse counts as
        // nothing.
        foreach (var item in selectAmrs)
        {
            int tmp = 0;

            if (int.TryParse(item.Key.text, out tmp) && tmp > 0)
            {
                count += tmp;
            }
        }

        // Only the row being edited absorbs the excess; for example, capacity 300 with other rows
        // at 250 and this row at 100 gives 350, so this row drops to 50.
        if (count > castle.MaxMarchCount)
        {
            select -= count - castle.MaxMarchCount;
            itemInput.value = select.ToString();
            itemSlider.value = (select / (selnum1 * 1f));
            count = castle.MaxMarchCount;
        }

        // Merit is each row's amount times its troop type's sell value from union_army_price.
        foreach (var item in selectAmrs)
        {
            int tmp = 0;

            if (int.TryParse(item.Key.text, out tmp) && tmp > 0)
            {
                feats += int.Parse(ConfigMgr.Instance.getValue(item.Value, "sell", "union_army_price")) * tmp;
            }
        }

        featsNum.text = string.Format("+{0:N0}", feats);
        // Index 1 is the donated count and index 0 the capacity, so the label reads
        // "donated/capacity", e.g. "250/300".
        donateNum.text = string.Format("{1:N0}/{0:N0}", castle.MaxMarchCount, count);

        // March time depends on which troop types are sent, so it is refreshed on every amount
        // change.
        CalculateMarckTimer();
    }

    /// <summary>
    /// Collects the troop type IDs with a positive amount and computes the travel time from the
    /// current castle to the league castle. The result is shown and also kept in March_Time.
    /// </summary>
    private void CalculateMarckTimer()
    {
        if(castle == null)
        {
            return;
        }
        List<uint> alist = new List<uint>();

        foreach (var item in selectAmrs)
        {
            int tmp = 0;

            if (int.TryParse(item.Key.text, out tmp) && tmp > 0)
            {
                // Troop keys are parsed as unsigned numbers, so a non-numeric key would throw
                // here.
                alist.Add(uint.Parse(item.Value));
            }
        }

        // The speed gain is looked up for the league-donation march type and then fed into the
        // time computation below.
        int DieTroopMoveSpeedGain = March_Time_Compute.Get_March_Speed_Gain(0, march_Type.league_army_go);

        int time = March_Time_Compute.Get_March_Speed_Time(DieTroopMoveSpeedGain, 0, alist, march_Type.league_army_go,
            castle.PosX, castle.PosY,
            DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosX, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosY);
        marchTimer.text = UIUsefulTool.FormatTimeStr(time);
        // Stored so DonateAmrs sends the same duration that is shown on screen.
        March_Time = time;
    }

    /// <summary>
    /// Gathers the positive row amounts into Army_Info entries. The send is refused when nothing is
    /// chosen, the march queue is full, or the total exceeds capacity; otherwise a league-army
    /// march is sent to the league castle.
    /// </summary>
    private void DonateAmrs()
    {
        if(castle == null)
        {
            return;
        }

        List<Army_Info> infolist = new List<Army_Info>();
        var enumerator = selectAmrs.GetEnumerator();
        int count = 0;

        while (enumerator.MoveNext())
        {
            int tmp = 0;

            if (int.TryParse(enumerator.Current.Key.text, out tmp) && tmp > 0)
            {
                Army_Info info = new Army_Info();
                info.AID = uint.Parse(enumerator.Current.Value);
                info.ACount = tmp;
                infolist.Add(info);
                count += tmp;
            }
        }

        // Nothing selected: shows a dialog and sends nothing.
        if (infolist.Count == 0)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_59"));
            return;
        }

        // This check re-reads the current castle rather than the cached one, and stops when the
        // march time queue has reached its maximum.
        if (DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March).HasOverMaxNum())
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_60"));
            return;
        }

        // A final capacity check, in case label totals exceed MaxMarchCount despite the per-row
        // clamping.
        if (count > castle.MaxMarchCount)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_61"));
            return;
        }
        // The target is the league castle position from league data; HeroID 0 sends the troops
        // without a hero.
        marchinfo mi = new marchinfo();
        mi.TargetX = DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosX;
        mi.TargetY = DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosY;
        mi.HeroID = 0;
        mi.Alist = infolist;
        mi.MType = march_Type.league_army_go;
        // Records which castle the march leaves from before the request is sent.
        DataMgr.CastleId = (int)castle.GUID;
        NetMgr.Instance.UINetKingdomMap.Send_march_Request(mi, March_Time);
        CloseView();
    }

    /// <summary>
    /// Closes the UI_Empty page as well as this panel.
    /// </summary>
    private void CloseView()
    {
        UIMgr.Instance.Close(EUIPage.UI_Empty);
        Close();
    }
}
