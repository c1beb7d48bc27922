/*
 * Turns level-ups and server reward messages into reward popup data, or into effects on city
 * buildings. UserLevelUpView and CityLevelUpView build RewardUIData from config table rows, and
 * HandleRewardMsg builds it from the server's reward list. All popup data passes through
 * Add_Reward, which opens the UI_Reward page, or sends the data to it by event if it is already
 * open.
 */
using proto.new_message;
using System.Collections.Generic;
using UnityEngine;

public class RewardMgr
{
    public RewardMgr()
    {

    }

    /// <summary>
    /// Only rows whose show column is "1" produce a popup. Empty tip columns are skipped, so a row
    /// with tips1 and tips3 filled gives two items. Tip text is translated, while the matching
    /// iconN is used as it stands.
    /// </summary>
    public void UserLevelUpView(int level)
    {
        Dictionary<string, string> userlevel = ConfigMgr.Instance.getLine(level, "player_level");

        if (userlevel["show"] == "1")
        {
            RewardUIData reData = new RewardUIData(3);

            reData.rOprValue = level;
            for (int i = 1; i <= 3; i++)
            {
                if (userlevel[string.Format("tips{0}", i)] != string.Empty)
                {
                    RewardItem reItem = new RewardItem(RewardItemType.Word);
                    reItem.rWordValue = I18N.T(userlevel[string.Format("tips{0}", i)]);
                    reItem.iconName = userlevel[string.Format("icon{0}", i)];
                    reData.rItemList.Add(reItem);
                }
            }
            Add_Reward(reData);
        }
    }

    /// <summary>
    /// Always adds three CityAttr items, in the order culture, army_scale, hire_scale. Each takes
    /// its icon from appkeyicon levelup_btn_1 to 3 and its description from item_bag rows 110001 to
    /// 110003. int.Parse throws if a column is not an integer.
    /// </summary>
    public void CityLevelUpView(int level)
    {
        Dictionary<string, string> citylevel = ConfigMgr.Instance.getLine(level, "city_level");

        RewardUIData reData = new RewardUIData(2);

        reData.rOprValue = level;
        RewardItem reItem = new RewardItem(RewardItemType.CityAttr);
        reItem.rItemCount = int.Parse(citylevel["culture"]);
        reItem.iconName = ConfigMgr.Instance.getValue("levelup_btn_1", "name", "appkeyicon");
        reItem.rWordValue = I18N.T("city_level_1");
        reItem.IsItem = true;
        reItem.des = I18N.T(ConfigMgr.Instance.getValue(110001, "key_description", "item_bag"));
        reData.rItemList.Add(reItem);
        // A new object is made for each entry, so items already added to rItemList are not
        // overwritten.
        reItem = new RewardItem(RewardItemType.CityAttr);
        reItem.rItemCount = int.Parse(citylevel["army_scale"]);
        reItem.iconName = ConfigMgr.Instance.getValue("levelup_btn_2", "name", "appkeyicon");
        reItem.rWordValue = I18N.T("city_level_2");
        reItem.des = I18N.T(ConfigMgr.Instance.getValue(110002, "key_description", "item_bag"));

        reItem.IsItem = true;

        reData.rItemList.Add(reItem);
        reItem = new RewardItem(RewardItemType.CityAttr);
        reItem.rItemCount = int.Parse(citylevel["hire_scale"]);
        reItem.iconName = ConfigMgr.Instance.getValue("levelup_btn_3", "name", "appkeyicon");
        reItem.rWordValue = I18N.T("city_level_3");
        reItem.des = I18N.T(ConfigMgr.Instance.getValue(110003, "key_description", "item_bag"));
        reItem.IsItem = true;
        reData.rItemList.Add(reItem);
        Add_Reward(reData);
    }

    /// <summary>
    /// 奖励消息处理
    /// </summary>
    /// <param name="reType">奖励类型</param>
    /// <param name="reID">奖励ID</param>
    /// <param name="reList">奖励道具</param>
    public void HandleRewardMsg(int reType,int reID, List<reward_info> reList)
    {
        // Type 1 becomes a popup with one item per reward. Types 2 and 3 become effects on the
        // city land object for reID, and type 3 also plays the building level-up effect.
        if (reType == 1)
        {
            RewardUIData reData = new RewardUIData(1);
            reData.rOprValue = reID;
            for (int i=0;i<reList.Count;i++)
            {
                RewardItem reItem = new RewardItem(reList[i].reward_type, reList[i].reward_id, reList[i].reward_value);
                reData.rItemList.Add(reItem);
            }
            Add_Reward(reData);
        }
        else if (reType == 2 || reType == 3)
        {
            GameObject go = CitySceneMgr.Instance.GetCityLandObj(reID);
            if (go == null)
            {
                // Without a land object for reID, the message is dropped and shows no effects.
                return;
            }

            List<UIFxInfo> uiFxInfoArr = new List<UIFxInfo>();
            for (int i = 0; i < reList.Count; i++)
            {
                UIFxInfo uiFxInfo = new UIFxInfo(go, reList[i].reward_type, reList[i].reward_value);
                uiFxInfoArr.Add(uiFxInfo);
            }
            // All effect infos go out in one event, so listeners get the whole list at once.
            EventMgr.Instance.DispatchEvent<List<UIFxInfo>>(new CoreEvent<List<UIFxInfo>>(240, uiFxInfoArr));
            //播建筑升级动画
            if (reType == 3)
            {
                CitySceneMgr.Instance.SetBuildLvUpEffect(reID);
            }
            
        }
    }
    public void Add_Reward(RewardUIData _reData)
    {
        // If the page is already open and a guide is running, this data is discarded, not held for
        // later.
        if ( (UIMgr.Instance.GetPage(EUIPage.UI_Reward) != null))
        {
            //播引导的时候不出奖励弹球
            if (!GuideMgr.Instance.IsGuideing)
            {
                EventMgr.Instance.DispatchEvent<RewardUIData>(new CoreEvent<RewardUIData>(ECoreEventType.EID_OnAdd_Reward, _reData));
            }
        }
        else
        {
            UIMgr.Instance.Open(EUIPage.UI_Reward, _reData);
        }
    }
}
