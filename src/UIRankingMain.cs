/*
 * Builds the ranking menu: it localizes the headings and wires seven category buttons, four
 * personal ones under Mid and three league ones under Bottom. Each button only calls
 * RankingDataMgr.Instance.Get_Ranking_Data with its own OrederType; what is shown afterwards is
 * left to that manager. Each button label uses the same text key as the title that
 * UIRankingDetails.CreateTitle gives that order type (rank_3, 4, 5, 6, 8, 9, 10).
 */
using System.Collections.Generic;
using DG.Tweening;
using proto.new_message;
using UnityEngine;

public class UIRankingMain : UIBase
{
    readonly string UIAssetName = "Ranking_ListUI";
    public UIRankingMain()
    {

    }


    /// <summary>
    /// Requests the menu asset from the "ui.ab" bundle, with onLoadRes as the load callback.
    /// </summary>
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
    }

    /// <summary>
    /// All wiring and text setup happens in OnInit; the listener hooks are left empty.
    /// </summary>
    protected override void fillContent()
    {
        OnInit();
    }

    protected override void handleLanguage()
    {
         
    }

    protected override void removeEventListener()
    {
         
    }

    protected override void afterFillContent()
    {
         
    }

    /// <summary>
    /// Only defers to the base class.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }

    /// <summary>
    /// The clickable part of each category is its Bg_bottom child, and its caption is the sibling
    /// Lbl. Handlers are appended with onClick.Add, so each run of this method adds one more
    /// request per click.
    /// </summary>
    private void OnInit()
    {
        var strength = this.getElement<UIButton>("Mid/Drag_Panel/Panel/Grid/Strength/Bg_bottom");
        strength.onClick.Add(new EventDelegate(()=>{
            RankingDataMgr.Instance.Get_Ranking_Data(OrederType.oreder_type_player_power);
        }));
        var strengthLbl = this.getElement<UILabel>("Mid/Drag_Panel/Panel/Grid/Strength/Lbl");
        strengthLbl.text = I18N.T("rank_3");
        var cityLv = this.getElement<UIButton>("Mid/Drag_Panel/Panel/Grid/CityLv/Bg_bottom");
        cityLv.onClick.Add(new EventDelegate(()=>{
            RankingDataMgr.Instance.Get_Ranking_Data(OrederType.oreder_type_castle_level);
        }));
        var cityLvLbl = this.getElement<UILabel>("Mid/Drag_Panel/Panel/Grid/CityLv/Lbl");
        cityLvLbl.text = I18N.T("rank_4");
        var heroLv = this.getElement<UIButton>("Mid/Drag_Panel/Panel/Grid/HeroLv/Bg_bottom");
        heroLv.onClick.Add(new EventDelegate(()=>{
            RankingDataMgr.Instance.Get_Ranking_Data(OrederType.oreder_type_hero_level);
        }));
        var heroLvLbl = this.getElement<UILabel>("Mid/Drag_Panel/Panel/Grid/HeroLv/Lbl");
        heroLvLbl.text = I18N.T("rank_5");
        var fightEnemy = this.getElement<UIButton>("Mid/Drag_Panel/Panel/Grid/FightEnemy/Bg_bottom");
        fightEnemy.onClick.Add(new EventDelegate(()=>{
            RankingDataMgr.Instance.Get_Ranking_Data(OrederType.oreder_type_kill_enemy);
        }));
        var fightEnemyLbl = this.getElement<UILabel>("Mid/Drag_Panel/Panel/Grid/FightEnemy/Lbl");
        fightEnemyLbl.text = I18N.T("rank_6");
        // League categories sit under the Bottom panel; note that the level entry's path segment
        // is spelled "Alv".
        var aStrength = this.getElement<UIButton>("Bottom/Drag_Panel/Panel/Grid/AStrength/Bg_bottom");
        aStrength.onClick.Add(new EventDelegate(()=>{
            RankingDataMgr.Instance.Get_Ranking_Data(OrederType.oreder_type_league_power);
        }));
        var aStrengthLbl = this.getElement<UILabel>("Bottom/Drag_Panel/Panel/Grid/AStrength/Lbl");
        aStrengthLbl.text = I18N.T("rank_8");
        var aLv = this.getElement<UIButton>("Bottom/Drag_Panel/Panel/Grid/Alv/Bg_bottom");
        aLv.onClick.Add(new EventDelegate(()=>{
            RankingDataMgr.Instance.Get_Ranking_Data(OrederType.oreder_type_league_level);
        }));
        var aLvLbl = this.getElement<UILabel>("Bottom/Drag_Panel/Panel/Grid/Alv/Lbl");
        aLvLbl.text = I18N.T("rank_9");
        var fightAEnemy = this.getElement<UIButton>("Bottom/Drag_Panel/Panel/Grid/AFightEnemy/Bg_bottom");
        fightAEnemy.onClick.Add(new EventDelegate(()=>{
            RankingDataMgr.Instance.Get_Ranking_Data(OrederType.oreder_type_league_kill_enemy);
        }));
        var fightAEnemyLbl = this.getElement<UILabel>("Bottom/Drag_Panel/Panel/Grid/AFightEnemy/Lbl");
        fightAEnemyLbl.text = I18N.T("rank_10");

        // Closes this menu directly, with no extra event, unlike the details window's return
        // button.
        var btnClose = this.getElement<UIButton>("Top/BuildFin/Btn_Return");
        btnClose.onClick.Add(new EventDelegate(Close));
        var lblhead = this.getElement<UILabel>("Top/BuildFin/lbl_Title");
        lblhead.text = I18N.T("rank_1");

        // Section headings for the personal (Mid) and league (Bottom) groups.
        var lblPersonal = this.getElement<UILabel>("Mid/Top/Lbl");
        lblPersonal.text = I18N.T("rank_2");

        var lblAlliance = this.getElement<UILabel>("Bottom/Top/Lbl");
        lblAlliance.text = I18N.T("rank_7");
        

    }


}
