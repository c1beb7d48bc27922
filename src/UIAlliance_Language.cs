/*
 * Lists the languages from the "language" config table so the alliance language can be chosen.
 * Open loads the "Alliance_Language" asset from "ui.ab". fillContent finds the widgets, adds one
 * AlliLItem row per table entry with its tick hidden, then raises the alliance's current language
 * through EventSysteam. The return button closes the page and then sends the set-language request.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;
using DG.Tweening;

public class UIAlliance_Language : UIBase
{
    GameObject LItem;
    UIGrid ItemParent;
    GameObject Btn_Return;

    /// <summary>
    /// The asset name passed to AssetsMgr in Open.
    /// </summary>
    readonly string UIAssetName = "Alliance_Language";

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

    protected override void fillContent()
    {
        InitPage();
        CreatlagItem();
        // Raised only after every language row has been created and has had SetEvent called.
        EventSysteam.Raises_AllicLangueSet(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLanguage);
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

    public override void Dispose()
    {
        base.Dispose();

        LItem = null;
        ItemParent = null;
        Btn_Return = null;
    }

    private void InitPage()
    {
        // 标题
        getElement<UILabel>("Top/Bg/lbl_Title").text = I18N.T("union_161");
        LItem = getChild("LItem").gameObject;
        ItemParent = getElement<UIGrid>("DragPanel/Panel/Grid");
        Btn_Return = getChild("Top/Btn_Return").gameObject;
        UIEventListener.Get(Btn_Return).onClick = Btn_ReturnFunc;
    }

    //创建语言项目
    private void CreatlagItem()
    {
        Dictionary<string, Dictionary<string, string>> languageTable = ConfigMgr.Instance.getTable("language");
        GameObject temItem;
        // Each table key becomes the row's LagID through int.Parse, so a key that is not numeric
        // throws.
        foreach (var celLan in languageTable)
        {
            temItem = Instantiate(LItem.gameObject) as GameObject;
            // Local position and scale are reset after parenting; the grid lays out all rows once
            // repositionNow is set below.
            temItem.transform.parent = ItemParent.transform;
            temItem.transform.localPosition = Vector3.zero;
            temItem.transform.localScale = Vector3.one;

            AlliLItem LItemtem = temItem.gameObject.AddComponent<AlliLItem>();
            LItemtem.flag = temItem.transform.Find("ICON_flag").gameObject.GetComponent<UISprite>();
            LItemtem.LaName = temItem.transform.Find("lbl_language").gameObject.GetComponent<UILabel>();
            LItemtem.checkBox = temItem.transform.Find("OptionBOX/Frame").gameObject;
            LItemtem.checkBoxSp = temItem.transform.Find("OptionBOX/Tick").gameObject.GetComponent<UISprite>();
            //添加事件
            LItemtem.SetEvent();
            LItemtem.LagID = int.Parse(celLan.Key);
            LItemtem.flag.spriteName = celLan.Value["icon"];
            string lkeyName = celLan.Value["key_name"];
            lkeyName = I18N.T(lkeyName);
            LItemtem.LaName.text = lkeyName;
            // Every row starts with its tick hidden.
            LItemtem.checkBoxSp.gameObject.SetActive(false);
        }
        ItemParent.repositionNow = true;
    }

    private void Btn_ReturnFunc(GameObject ob)
    {
        UIMgr.Instance.Close(EUIPage.UI_Alliance_Language);
        // The request is sent after this page has been closed.
        NetMgr.Instance.UINetAlliaceMsg.c2s_set_league_language_request();
    }
}
