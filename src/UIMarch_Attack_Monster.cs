/*
 * Shows a world-map popup for the selected point, which is either a monster or a barbarian camp,
 * using the Mter_MZu_DetialInfo passed in as m_Data. fillContent stores that info and calls
 * InitPage, which starts a one-second countdown that closes the panel at zero, picks a panel from
 * CSPointInfo.Ptype, and fills four drop slots from that point's config row. On the monster side,
 * the hero-select events and Init_Hero_info keep m_choice_heroid, the energy label and March_Time
 * up to date, and On_Attack_Hero sends the march request using them. On the barbarian side, the
 * attack and mass buttons check the march queue, close the panel, and may warn first when
 * AttackTips finds the player's troop power below the camp's. Several exit paths reset
 * UIHeroChangeCommon.defaultHeroID to 0.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;
using System;

public class UIMarch_Attack_Monster : UIBase
{
    /// <summary>
    /// Prefab name requested from the "ui.ab" bundle in Open.
    /// </summary>
    private readonly string UIAssetName = "March_Attack_MonsterUI";

    /// <summary>
    /// March time from the last ShowMarchTime call, passed to Send_march_Request; it keeps its old
    /// value when no hero is shown.
    /// </summary>
    int March_Time;
    /// <summary>
    /// Seconds left before the point disappears. Each tick recomputes it from info instead of
    /// counting it down.
    /// </summary>
    int time_count;

    UISprite m_BG;
    UILabel m_Time;

    /// <summary>
    /// Both branches use a 702 background height; the relic block adds m_Holy_Add_Height to the
    /// barbarian one.
    /// </summary>
    int m_monster_height = 702;
    int m_manzu_height = 702;
    /// <summary>
    /// Used both to grow the background and to push the buttons and drop grid down when relic info
    /// is shown.
    /// </summary>
    const int m_Holy_Add_Height = 82;

    Transform m_Hero;                         //选择的英雄
    GameObject m_Hero_block;                  //灰色阻挡
    /// <summary>
    /// 0 means no usable hero. Init_Hero_info sets a real id only for heroes in state 1.
    /// </summary>
    UInt32 m_choice_heroid;                   //选择的英雄id

    UIButton hero_Attack;                     //攻击怪物按钮

    /// <summary>
    /// Replaced by the m_Data cast in fillContent.
    /// </summary>
    Mter_MZu_DetialInfo info = new Mter_MZu_DetialInfo();

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        // Must stay paired with the removals in removeEventListener, otherwise a reopened panel
        // would handle each event twice.
        EventSysteam.HeroChangeCommon_HeroSelect += HeroChangeCommon_HeroSelectFunc;
        EventSysteam.CancelSelectHeroMsg += CancelSelectHeroMsg;
    }

    protected override void fillContent()
    {
        // If m_Data is not a Mter_MZu_DetialInfo, the cast gives null and InitPage fails at its
        // first use of info.
        info = m_Data as Mter_MZu_DetialInfo;
        DataMgr.Instance.SelectDetialInfo = info; //存一下选中的详细信息，方便后面的按钮引用

        InitPage();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventSysteam.HeroChangeCommon_HeroSelect -= HeroChangeCommon_HeroSelectFunc;
        EventSysteam.CancelSelectHeroMsg -= CancelSelectHeroMsg;
    }



    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    //初始化界面
    public void InitPage()
    {
        getElement<UILabel>("lbl_Time/lbl_Des").text = I18N.T("barbarian_7");    //蛮族的消失倒计时
        m_BG = getChild("BG").GetComponent<UISprite>();
        m_Time = getChild("lbl_Time").GetComponent<UILabel>();

        //得到倒计时
        time_count = (int)(info.m_leftTime - (Time.time - info.gameruntime));
        UnityEngineExtends.Convert_time(time_count, m_Time);
        // The first tick comes after 1 s, then one every second. The string must match the
        // UpdateTime method name; UpdateTime cancels the repeat when time runs out.
        InvokeRepeating("UpdateTime", 1f, 1f);
        // The branch comes from the global CSPointInfo, not from info. The monster drops are read
        // from map_boss and the camp drops from map_barbarian_camp.
        if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_monster)
        {
            //显示小怪面板
            Init_Mster_Panel();
            Init_Res("map_boss");
        }
        else
        {
            Init_ManZu_Panel();
            Init_Res("map_barbarian_camp");
        }

        setButtonClickEvent(getChild("bg0").GetComponent<UIButton>(), this, "OnReturn");
    }

    private void Init_Res(string tablename)
    {
        // item_bag rows keyed by item id; the indexer below throws if a drop id has no row.
        Dictionary<string, Dictionary<string, string>> itembagDic = ConfigMgr.Instance.getTable("item_bag");

        getChild("Res_Grid/lbl_Content").GetComponent<UILabel>().text = I18N.T("monster_3");
        // Two-step lookup: column drop1 of this point's row gives an item id, and item_bag gives
        // that item's icon. Its rare value picks the frame through Utils.GetQ.
        getChild("Res_Grid/spr_item0").GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue(ConfigMgr.Instance.getValue(info.id, "drop1", tablename), "icon", "item_bag");
        getChild("Res_Grid/spr_item0/bg").GetComponent<UISprite>().spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(ConfigMgr.Instance.getValue(info.id, "drop1", tablename), "rare", "item_bag"));
        string possibility = ConfigMgr.Instance.getValue(info.id, "drop1", tablename);
        // The localized item name is a format string filled with the item level.
        UIUsefulTool. DisposeLabelClamp(getChild("Res_Grid/spr_item0/Lbl").GetComponent<UILabel>(), string.Format(I18N.T(itembagDic[possibility]["key_name"]), itembagDic[possibility]["lv"]));

        getChild("Res_Grid/spr_item1").GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue(ConfigMgr.Instance.getValue(info.id, "drop2", tablename), "icon", "item_bag");
        getChild("Res_Grid/spr_item1/bg").GetComponent<UISprite>().spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(ConfigMgr.Instance.getValue(info.id, "drop2", tablename), "rare", "item_bag"));
        possibility = ConfigMgr.Instance.getValue(info.id, "drop2", tablename);
        UIUsefulTool. DisposeLabelClamp(getChild("Res_Grid/spr_item1/Lbl").GetComponent<UILabel>(), string.Format(I18N.T(itembagDic[possibility]["key_name"]), itembagDic[possibility]["lv"]));

        getChild("Res_Grid/spr_item2").GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue(ConfigMgr.Instance.getValue(info.id, "drop3", tablename), "icon", "item_bag");
        getChild("Res_Grid/spr_item2/bg").GetComponent<UISprite>().spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(ConfigMgr.Instance.getValue(info.id, "drop3", tablename), "rare", "item_bag"));
        possibility = ConfigMgr.Instance.getValue(info.id, "drop3", tablename);
        UIUsefulTool. DisposeLabelClamp(getChild("Res_Grid/spr_item2/Lbl").GetComponent<UILabel>(), string.Format(I18N.T(itembagDic[possibility]["key_name"]), itembagDic[possibility]["lv"]));

        getChild("Res_Grid/spr_item3").GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue(ConfigMgr.Instance.getValue(info.id, "drop4", tablename), "icon", "item_bag");
        getChild("Res_Grid/spr_item3/bg").GetComponent<UISprite>().spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(ConfigMgr.Instance.getValue(info.id, "drop4", tablename), "rare", "item_bag"));
        possibility = ConfigMgr.Instance.getValue(info.id, "drop4", tablename);
        UIUsefulTool. DisposeLabelClamp(getChild("Res_Grid/spr_item3/Lbl").GetComponent<UILabel>(), string.Format(I18N.T(itembagDic[possibility]["key_name"]), itembagDic[possibility]["lv"]));

        // Goes over the same four slots again to add tooltips and counts; slot i reads column
        // drop(i+1).
        for (int i = 0; i < 4; i++)
        {
            UISprite icon = getChild("Res_Grid/spr_item" + i).GetComponent<UISprite>();
            Dictionary<string, string> itembagInfo = itembagDic[ConfigMgr.Instance.getValue(info.id, "drop" + (i + 1), tablename)];
            // showTips is declared inside the loop, so each press handler captures its own text
            // rather than the last slot's.
            string showTips = string.Format("{0}\n{1}", string.Format(I18N.T(itembagInfo["key_name"]), itembagInfo["lv"]), I18N.T(itembagInfo ["key_description"]));
            // onPress fires on both press and release, and state is passed on, so the tip shows
            // only while held.
            UIEventListener.Get(icon.gameObject).onPress = (go, state) =>
                {
                    Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                    // The tip is pinned to x 0 and placed 55 pixels above the icon's screen point.
                    tipsPostion.x = 0f;
                    tipsPostion.y += 55;
                    UIMgr.Instance.ExplainTips(showTips, state, tipsPostion, TipDirection.Bottom2Top);
                };
            Utils.CreateItemCount(getChild("Res_Grid/spr_item" + i + "/bg").GetComponent<UISprite>(), itembagInfo);
        }
    }

    //初始化怪物界面
    private void Init_Mster_Panel()
    {
        m_BG.height = m_monster_height;
        getChild("MonsterPanel").gameObject.SetActive(true);
        getChild("ManzuPanel").gameObject.SetActive(false);
        getChild("lbl_Title").GetComponent<UILabel>().text = string.Format(I18N.T("monster_1"), FGetTableValue.Get_Boss_Name(info.id));

        // Must be assigned before Init_Hero_info, because ShowEnergy enables or disables this
        // button.
        hero_Attack = getChild("MonsterPanel/Attack").GetComponent<UIButton>();

        //界面上部怪物的血量
        Transform boss = getChild("MonsterPanel/HeroItem/Monster");
        // Ratio of current to total blood. A total of 0 gives Infinity or NaN rather than an
        // exception.
        float progress = (float)info.cur_Monster_blood / (float)info.total_Monster_blood;
        //取小怪的名字 和 等级
        boss.GetComponent<UISprite>().spriteName = FGetTableValue.Get_Boss_Icon(info.id);
        boss.FindChild("lbl_name").GetComponent<UILabel>().text = FGetTableValue.Get_Boss_Name(info.id);

        boss.FindChild("ProgressBarItem").GetComponent<UISlider>().value = progress;
        // N2 shows two decimals, e.g. 0.4567 becomes "45.67%".
        boss.FindChild("ProgressBarItem/lbl_count").GetComponent<UILabel>().text = string.Format("{0:N2}%", progress * 100);
        //根据血量改变颜色
        if (progress >= 0.7f)
        {
            boss.FindChild("ProgressBarItem/pic_ProgressBar").GetComponent<UISprite>().spriteName = "Pro_JinDuTiao_Lv";
        }
        else if (progress >= 0.2f && progress < 0.69f)
        {
            boss.FindChild("ProgressBarItem/pic_ProgressBar").GetComponent<UISprite>().spriteName = "pro_Yellow_S";
        }
        else if (progress <= 0.19f)
        {
            boss.FindChild("ProgressBarItem/pic_ProgressBar").GetComponent<UISprite>().spriteName = "pro_Red_S";
        }

        m_Hero = getChild("MonsterPanel/HeroItem/Hero");
        // The grey block is the Bg sibling under HeroItem.
        m_Hero_block = m_Hero.parent.FindChild("Bg").gameObject;

        //取最后一次选择过的英雄
        HeroInfo m_info = HeroMgr.Instance.GetDefaultHeroForFunc(HeroMgr.CommonHeroChoise.attackmonster);

        // Init_Hero_info already sets the energy label and march time. The ShowEnergy call below
        // repeats that step for the same hero.
        Init_Hero_info(m_info);
        UIButton hero_Button = m_Hero.GetComponent<UIButton>();
        setButtonClickEvent(hero_Button, this, "On_Choice_Hero");

        //精力条
        Transform energy_Slicde = getChild("MonsterPanel/ProgressBarItem");
        int count = 0;

        Log.W("Init_Mster_Panel 初始化攻击怪物面板");
        foreach (HeroInfo item in HeroMgr.Instance.heroGroup)
        {
            Log.W("英雄ID:{0},英雄状态:{1},英雄名字:{2}", item.heroID, ((HeroMgr.HeroState)item.heroState).ToString(), item.heroName);
            // count adds up the hero_level energy of every hero in heroGroup. Example: two heroes
            // with 50 each give 100, and 30 current energy fills the slider to 0.3. An empty group
            // leaves count at 0.
            count += int.Parse(ConfigMgr.Instance.getValue(item.heroLevel, "energy", "hero_level"));
        }
        energy_Slicde.GetComponent<UISlider>().value = (float)DataMgr.Instance.UserData.HeroPoint.CurrentNum / (float)count;
        // A non-null hero enables the attack button even when its state is not 1; the click is
        // then stopped by the m_choice_heroid check.
        if (m_info != null)
        {
            ShowEnergy(m_info.heroID);
        }
        else
        {
            ShowEnergy();
        }
        energy_Slicde.FindChild("lbl_name").GetComponent<UILabel>().text = I18N.T("monster_4");
        UIButton add_Button = energy_Slicde.FindChild("Add").GetComponent<UIButton>();
        setButtonClickEvent(add_Button, this, "On_Add_Energy");

        //攻击按钮
        setButtonClickEvent(hero_Attack, this, "On_Attack_Hero");
        
        getElement<UILabel>(hero_Attack.transform, "lbl_time").text = I18N.T( "btn_world_10");

        /**
         * 添加判断
         * 
         * 如果满足了攻击条件，就能攻击
         */
        Judge_Tech(hero_Attack.gameObject, getChild("MonsterPanel/lbl_Tips").GetComponent<UILabel>());
    }

    //判断科技的条件
    private void Judge_Tech( GameObject _Btn,UILabel _Tips)
    {
        // The requirement is read from the point's castle_Army_ID, not from info.id.
        string need_tech = FGetTableValue.Get_Boss_Content(DataMgr.Instance.CSPointInfo.castle_Army_ID, "research_need");        //通过城堡的id取得对应的科技
        // Empty or "NA" means no requirement. Any other value must parse as an int, or int.Parse
        // throws.
        if (need_tech != string.Empty && need_tech != "NA")
        {
            //如果有条件判断的话
            int techid = int.Parse(need_tech);
            // Research counts as missing when it is absent or its ReseState is 0. On_Attack_Hero
            // checks only key presence when clicked.
            if (!DataMgr.Instance.TechMgr.cityTechnology.ContainsKey(techid) || DataMgr.Instance.TechMgr.cityTechnology[techid].ReseState == 0)
            {
                // NGUI colour markup: [RRGGBB]text[-] colours the name, then the whole sentence.
                string info_1 = string.Format("[{0}]{1}[-]", "FF2200", I18N.T(ConfigMgr.Instance.getValue(techid, "key_1", "Research")));
                string info_2 = string.Format(I18N.T("prompt_info_79"), info_1);
                _Tips.text = string.Format("[{0}]{1}[-]", "381600", info_2);

                //界面外理
                _Btn.SetActive(false);
                _Tips.gameObject.SetActive(true);
            }
        }
    }

    //通过hero_ID算出时间
    private void ShowMarchTime(UInt32 m_Hero_id)
    {
        UserCastleInfo m_Info = DataMgr.Instance.GetCurCastleInfo();

        int gain = March_Time_Compute.Get_March_Speed_Gain(m_Hero_id, march_Type.hero_go);
        // The time covers the route from the current castle's position to the point's grid cell,
        // for a hero_go march with this hero's speed gain.
        int time = March_Time_Compute.Get_March_Speed_Time(gain, m_Hero_id, null, march_Type.hero_go,
            m_Info.PosX, m_Info.PosY,
            DataMgr.Instance.CSPointInfo.GridX, DataMgr.Instance.CSPointInfo.GridY);       //行军时间

        getElement<UILabel>("MonsterPanel/Attack/Bg_time/Lbl_time").text = UIUsefulTool.FormatTimeStr(time );
        // Cached so On_Attack_Hero sends the same time the label shows.
        March_Time = time;
    }

    //显示精力数
    private void ShowEnergy(UInt32 m_Hero_id)
    {
        // Enabled whenever a hero id is given, whatever that hero's state.
        hero_Attack.isEnabled = true;

        ShowMarchTime(m_Hero_id);                                                   //行军时间

        //界面下面怪物的消耗体力
        UserCastleInfo m_Info = DataMgr.Instance.GetCurCastleInfo();
        float per = UIDailyTask.CreaterProperty(m_Hero_id, "monster_energy_down");
        Transform energy_Slicde = getChild("MonsterPanel/ProgressBarItem");
        // per is a percentage (×0.01) and the castle buff is in hundredths of a percent (×0.0001).
        // Example: tili 100, per 10 and buff 500 give 100 × (1 − 0.15) = 85.
        float energy = int.Parse(FGetTableValue.Get_Boss_Content(info.id, "tili")) * (1 - (per * 0.01f + m_Info.BuffAttri.Monster_Energy_Down * 0.0001f));
        // N0 shows the fractional cost as a whole number next to current energy.
        energy_Slicde.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format( "{0:N0}/{1:N0}", energy, DataMgr.Instance.UserData.HeroPoint.CurrentNum);
    }

    private void ShowEnergy()
    {
        // With no hero, attack is disabled, the name shows a prompt, the cost is shown without
        // discount and the march time shows 0.
        hero_Attack.isEnabled = false;

        m_Hero.FindChild("lbl_name").GetComponent<UILabel>().text = I18N.T("monster_5");

        float energy = int.Parse(FGetTableValue.Get_Boss_Content(info.id, "tili"));
        getElement<UILabel>("MonsterPanel/ProgressBarItem/lbl_count").text = string.Format( "{0:N0}/{1:N0}", energy, DataMgr.Instance.UserData.HeroPoint.CurrentNum);

        getElement<UILabel>("MonsterPanel/Attack/Bg_time/Lbl_time").text = UIUsefulTool.FormatTimeStr(0L);
    }

    //显示选择的英雄的信息
    private void Init_Hero_info(HeroInfo _info)
    {
        if (_info == null)
        {
            // Clearing the id keeps On_Attack_Hero from sending with a hero left over from before.
            m_choice_heroid = 0;
            m_Hero.GetComponent<UIButton>().normalSprite = "Hero_black";

            //能量条显示
            ShowEnergy();

            Log.E("获取的英雄的信息为空");

            return;
        }

        //记录最近一次选中的英雄
        UIHeroChangeCommon.defaultHeroID = _info.heroID;
        m_Hero.GetComponent<UIButton>().normalSprite = HeroMgr.Instance.ShowHeroIcon(_info.heroFace, 1);
        //能量条显示
        ShowEnergy(_info.heroID);
        // Only state 1 makes the hero selectable here. Other states show the state text, keep the
        // id at 0 and show the grey block.
        if (_info.heroState == 1)
        {
            m_Hero.FindChild("lbl_name").GetComponent<UILabel>().text = _info.heroName;
            m_choice_heroid = _info.heroID;
            m_Hero_block.SetActive(false);
        }
        else
        {
            m_Hero.FindChild("lbl_name").GetComponent<UILabel>().text = string.Format("{0}({1})", _info.heroName, HeroMgr.Instance.GetStateStrByState(_info.heroState));
            m_choice_heroid = 0;
            m_Hero_block.SetActive(true);
        }
    }

    //初始化蛮族界面
    private void Init_ManZu_Panel()
    {
        m_BG.height = m_manzu_height;
        getChild("MonsterPanel").gameObject.SetActive(false);
        getChild("lbl_Title").GetComponent<UILabel>().text = string.Format(I18N.T("barbarian_1"), info.level);

        Transform manzu = getChild("ManzuPanel");
        manzu.gameObject.SetActive(true);

        //士兵部分
        Transform army_Item = manzu.FindChild("Army_Item");
        army_Item.FindChild("lbl_name").GetComponent<UILabel>().text = I18N.T("barbarian_3");
        army_Item.FindChild("spr_icon").GetComponent<UISprite>().spriteName = "Lvupreward_Armyscale";
        army_Item.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("{0}:{1:N0}", I18N.T(ConfigMgr.Instance.getValue(info.Ainfo.AID, "key_name", "fight_arms")), info.Ainfo.ACount);
        // Share of the camp's total army still present; Total_Army of 0 gives Infinity or NaN.
        army_Item.GetComponent<UISlider>().value = (float)info.Ainfo.ACount / (float)info.Total_Army;

        //资源部分
        Transform res_Item = manzu.FindChild("Res_Item");
        // The resource key "res_" + id indexes appkeyicon. keyid gives the label text key and name
        // gives the sprite.
        string _resid = "res_" + info.Rinfo.Res_id.ToString();
        res_Item.FindChild("lbl_name").GetComponent<UILabel>().text = I18N.T("barbarian_4");
        res_Item.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("{0}:{1:N0}", I18N.T(ConfigMgr.Instance.getValue(_resid, "keyid", "appkeyicon")), info.Rinfo.Res_count);
        res_Item.FindChild("spr_icon").GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue(_resid, "name", "appkeyicon");
        res_Item.GetComponent<UISlider>().value = (float)info.Rinfo.Res_count / (float)info.Total_Res;

        UIButton attack_Button = manzu.FindChild("Attack").GetComponent<UIButton>();
        setButtonClickEvent(attack_Button, this, "On_Attack_ManZu");
        UIButton mass_Button = manzu.FindChild("Mass").GetComponent<UIButton>();
        // Order of checks: full queue shows a dialog and keeps the panel open; no league
        // (SelfLeagueID <= 0) shows a notice and keeps it open; otherwise the panel closes before
        // the mass timer page opens.
        mass_Button.onClick.Add(new EventDelegate(() =>
            {
                //集结队列
                TimeQueueData marchQueue = DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March);
                if (marchQueue.HasOverMaxNum())
                {
                    UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_60"));
                    return;
                }

                //判断是否有军团
                if (DataMgr.Instance.LeagueData.SelfLeagueID <= 0)
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("aggregation_1"));
                    return;
                }

                // Closing comes before the warning dialog, so cancelling it leaves neither page
                // open.
                Close();

                if (AttackTips() == false)
                {
                    UIMgr.Instance.Open(EUIPage.UI_Battle_Mass_Select_Timer, null);
                }
                else
                {
                    //发送弹出提示
                    UIMgr.Instance.PopupDialog(delegate(int select)
                        {
                            // Only choice 1 continues to the mass timer page.
                            if (select == 1)
                            {
                                //打开编辑军团选择的界面
                                UIMgr.Instance.Open(EUIPage.UI_Battle_Mass_Select_Timer, null);
                            }
                        }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("world_info_21"));
                }
            }));

        getElement<UILabel>(attack_Button.transform, "lbl_time").text = I18N.T("btn_world_10");
        getElement<UILabel>(mass_Button.transform, "lbl_time").text = I18N.T("btn_world_11");


        // Shown only when both the relic id and level are positive.
        if (info.m_Relic_id > 0 && info.m_Relic_Level > 0)
        {
            //圣物部分附加信息
            Init_Holy_Info();
        }
    }

    //初始化圣物部分
    private void Init_Holy_Info()
    {
        Transform hoily = getChild("ManzuPanel/Mid_info");

        getElement<UILabel>(hoily, "Title").text = I18N.T("relic_8");
        getElement<UISprite>(hoily, "Icon_hold").spriteName = FGetTableValue.Get_Relic_Type_Icon_string(info.m_Relic_id, "icon");
        getElement<UISprite>(hoily, "Icon_hold/bg").spriteName = FGetTableValue.Get_Relic_Level_Bg_string(info.m_Relic_Level);
        getElement<UILabel>(hoily, "Lbl_LV").text = string.Format(I18N.T("mail_68"), info.m_Relic_Level, I18N.T(FGetTableValue.Get_Relic_Type_Icon_string(info.m_Relic_id, "name")));

        //下拉所有东西
        Transform Attack_T = getChild("ManzuPanel/Attack");
        // Positions move relative to where they are now, so each call moves Attack, Mass and
        // Res_Grid another 82 down. The background goes from 702 to 784 to match.
        Attack_T.transform.localPosition = new Vector3(Attack_T.transform.localPosition.x, Attack_T.transform.localPosition.y - m_Holy_Add_Height, 0);
        Attack_T = getChild("ManzuPanel/Mass");
        Attack_T.transform.localPosition = new Vector3(Attack_T.transform.localPosition.x, Attack_T.transform.localPosition.y - m_Holy_Add_Height, 0);
        Attack_T = getChild("Res_Grid");
        Attack_T.transform.localPosition = new Vector3(Attack_T.transform.localPosition.x, Attack_T.transform.localPosition.y - m_Holy_Add_Height, 0);
        //加画布
        m_BG.height = m_manzu_height + m_Holy_Add_Height;
        //加图片
        hoily.gameObject.SetActive(true);
    }

    private bool AttackTips()
    {
        // Players at level 9 or above are never warned.
        if (DataMgr.Instance.UserData.Level >= 9)
        {
            return false;
        }

        UserCastleInfo userCastleInfo = DataMgr.Instance.GetCurCastleInfo();

        Dictionary<string, Dictionary<string, string>> table = ConfigMgr.Instance.getTable("fight_arms");
        // The troop keys are copied into a list and indexed by position.
        List<string> armsList = new List<string>(userCastleInfo.Troops.Keys);
        int myfightValue = 0;
        for (int i = 0; i < armsList.Count; i++)
        {
            // Arms whose fight_arms type starts with "5" are left out of the player's power.
            if (table[armsList[i]]["type"].Substring(0, 1) == "5")
            {
                continue;
            }

            int num = userCastleInfo.GetTroopNormalNum(armsList[i]);
            if (num != 0)
            {
                // Power is fightvalue × normal count for each troop type, e.g. 100 units at 20 add
                // 2000.
                myfightValue += int.Parse(ConfigMgr.Instance.getValue(armsList[i], "fightvalue", "fight_arms")) * num;
            }
        }

        // The camp's power is its single army type's fightvalue × ACount. A true result, which
        // triggers the warning, needs the player's power to be strictly lower.
        int monsterfightValue = int.Parse(ConfigMgr.Instance.getValue(info.Ainfo.AID, "fightvalue", "fight_arms")) * info.Ainfo.ACount;

        return myfightValue < monsterfightValue;
    }

    //倒计时
    private void UpdateTime()
    {
        time_count = (int)(info.m_leftTime - (Time.time - info.gameruntime));
        if (time_count <= 0)
        {
            CancelInvoke("UpdateTime");
            // On expiry the label is set to zero and the panel closes on its own, without
            // resetting defaultHeroID.
            m_Time.text = "0:0";

            Close();
        }
        else
        {
            UnityEngineExtends.Convert_time(time_count, m_Time);
        }
    }

    #region 按钮事件

    //选择英雄
    private void On_Choice_Hero(GameObject go)
    {
        // The choice type is set before the selector opens. Results come back through
        // HeroChangeCommon_HeroSelect and CancelSelectHeroMsg.
        HeroMgr.Instance.CurrentHeroChoiseType = HeroMgr.CommonHeroChoise.attackmonster;
        UIMgr.Instance.Open(EUIPage.UI_HeroChangeCommon, DataMgr.CCastleGuid);
    }

    //收到消息后
    private void HeroChangeCommon_HeroSelectFunc(HeroInfo m_info)
    {
        // The chosen hero goes through the same path as the default hero, updating the id, icon,
        // energy and march time.
        Init_Hero_info(m_info);

    }

    //取消选中的英雄
    private void CancelSelectHeroMsg()
    {
        Init_Hero_info(null);
    }

    //增加体力
    private void On_Add_Energy(GameObject go)
    {
        Close();
        // Opens the speed-up page for "res_7" after this panel closes.
        UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation("res_7", string.Empty));
        UIHeroChangeCommon.defaultHeroID = 0;
    }

    //攻击蛮族
    private void On_Attack_ManZu(GameObject go)
    {
        //发送行军界面请求
        TimeQueueData marchQueue = DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March);
        // A full march queue shows a dialog and keeps this panel open.
        if (marchQueue.HasOverMaxNum())
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_60"));
            return;
        }

        // Closes before the optional warning, so cancelling it leaves nothing open.
        Close();

        if (AttackTips() == false)
        {
            Go_Attack();
        }
        else
        {
            //发送弹出提示
            UIMgr.Instance.PopupDialog(delegate(int select)
                {
                    if (select == 1)
                    {
                        Go_Attack();
                    }
                }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("world_info_21"));
        }
    }

    private void Go_Attack()
    {
        // This local info hides the info field inside this method.
        march_pre_info info = new march_pre_info();
        info.m_type = march_Type.tribeCastle_go;
        info.KindomId = DataMgr.Instance.CSPointInfo.kingid;
        info.Pos_X = DataMgr.Instance.CSPointInfo.GridX;
        info.Pos_Y = DataMgr.Instance.CSPointInfo.GridY;

        UIMgr.Instance.Open(EUIPage.UI_marchPrepare, info);
        UIHeroChangeCommon.defaultHeroID = 0;
    }

    //集结攻击蛮族
    private void On_Mass_ManZu(GameObject go)
    {
        Close();
        UIHeroChangeCommon.defaultHeroID = 0;
    }

    //攻击怪物
    private void On_Attack_Hero(GameObject go)
    {
        //发送行军界面请求
        TimeQueueData marchQueue = DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March);
        if (marchQueue.HasOverMaxNum())
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_60"));
            return;
        }

        //判断科技是否满足
        //通过城堡的id取得对应的科技
        string neadtech = FGetTableValue.Get_Boss_Content(DataMgr.Instance.CSPointInfo.castle_Army_ID, "research_need");
        if (neadtech != string.Empty && neadtech != "NA")
        {
            //如果有条件判断的话
            int techid = int.Parse(neadtech);
            // Only key presence is checked here, unlike Judge_Tech, which also rejects ReseState
            // 0.
            if (!DataMgr.Instance.TechMgr.cityTechnology.ContainsKey(techid))
            {
                UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_79"), I18N.T(ConfigMgr.Instance.getValue(techid, "key_1", "Research"))));
                return;
            }
        }

        marchinfo m_info = new marchinfo();
        m_info.MType = march_Type.hero_go;
        m_info.Kingdom_id = DataMgr.Instance.CSPointInfo.kingid;
        m_info.TargetX = DataMgr.Instance.CSPointInfo.GridX;
        m_info.TargetY = DataMgr.Instance.CSPointInfo.GridY;
        m_info.HeroID = m_choice_heroid;

        // 0 covers both no hero chosen and a chosen hero whose state is not 1.
        if (m_choice_heroid == 0)
        {   
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_75"));
            return;
        }

        // Energy is checked against the discounted cost shown on the panel. Energy equal to
        // that value is accepted.
        UserCastleInfo castleInfo = DataMgr.Instance.GetCurCastleInfo();
        float energyCost = int.Parse(FGetTableValue.Get_Boss_Content(info.id, "tili")) * (1 - (UIDailyTask.CreaterProperty(m_choice_heroid, "monster_energy_down") * 0.01f + castleInfo.BuffAttri.Monster_Energy_Down * 0.0001f));
        // The cost is rounded half away from zero before comparing. Example: a cost of 84.5 needs
        // 85, so 84 energy is refused.
        if (DataMgr.Instance.UserData.HeroPoint.CurrentNum < Math.Round((double)energyCost, MidpointRounding.AwayFromZero))
        {
            //提示精力不足

            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_76"));
            return;
        }

        //发送攻击消息

        NetMgr.Instance.UINetKingdomMap.Send_march_Request(m_info, March_Time);
        Close();
        UIHeroChangeCommon.defaultHeroID = 0;
    }

    private void OnReturn(GameObject go)
    {
        Close();
        UIHeroChangeCommon.defaultHeroID = 0;
    }
    #endregion


}
