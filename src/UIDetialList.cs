/*
 * Shows a detail popup for a city building, research item, policy or union building: the id, type
 * and current level are taken from the opened data, and a table of per-level values is built from
 * config tables. fillContent first resolves the template objects, then picks the arguments
 * according to DataMgr.Instance.dasType, which every later switch also reads. SetContentInfo makes
 * one section per matching city_building_info row, collects the level rows from a second table,
 * and fills each section with either a columned table or plain text lines. Columned rows start
 * resetGridChild coroutines, which adjust multiline labels and reveal the scroll panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

public class UIDetialList : UIBase {
    /// <summary>
    /// Local Y of the first section inside the scroll view; each later section is placed lower by
    /// the height of the one above it.
    /// </summary>
    const int FirstPosY = 464;
    /// <summary>
    /// Height of one text line in a row; section heights are multiples of it plus 15.
    /// </summary>
    const int InfoItemHeight = 44;
    const int lineWidth = 600;

    //Obj
    UILabel TitleInfo;
    UIButton BtnClose;
    /// <summary>
    /// Templates that are cloned: ContItemNor for sections with columns, ContItemSpe for sections
    /// with column "0", and InfoItem for each header or value row.
    /// </summary>
    GameObject ContItemNor;
    GameObject ContItemSpe;
    GameObject InfoItem;

    GameObject ScrollView;
    UILabel bindDes;


    readonly string UIAssetName = "DetailListUI";

    public UIDetialList() { }

    public override void Open(UIData uidata, object data = null) {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos) {
        base.onLoadRes(gos);
    }

    protected override void addEventListener() {
    }

    protected override void fillContent() {
        // Must run before SetContentInfo, which uses every field resolved here.
        InitFields();

        switch (DataMgr.Instance.dasType) {
            case Des_Type.BindType:
                // m_Data is cast to the type that matches dasType; a mismatched object fails here,
                // as null from "as" or as an invalid cast.
                CityBuildInfo citybuildingitem = m_Data as CityBuildInfo;
                SetContentInfo(citybuildingitem.BuildID, (int)citybuildingitem.BuildType, citybuildingitem.BuildLv);
                break;
            case Des_Type.Technology:
                tItemInfo techInfoItem = m_Data as tItemInfo;
                // For research, the type number is the name of tObj parsed as an int, so that name
                // must be numeric.
                SetContentInfo(techInfoItem.tID, int.Parse(techInfoItem.tObj.name), techInfoItem.curLv);
                break;
            case Des_Type.System:
                TargetSystemData tsdata = (TargetSystemData)m_Data;
                // For policies, the type is read from the "type2" column of the policies row for
                // the selected system.
                SetContentInfo((int)tsdata.selectSystem, int.Parse(ConfigMgr.Instance.getValue(tsdata.selectSystem, "type2", "policies")), tsdata.systemLv);
                break;
            case Des_Type.UnionBind:
                League_Build_Info unionbuildingitem = (League_Build_Info)m_Data;
                SetContentInfo(unionbuildingitem.id, unionbuildingitem._Type, unionbuildingitem._Level);
                break;
        }

    }

    protected override void handleLanguage() {
    }

    protected override void removeEventListener() {
    }

    protected override void afterFillContent() {
    }
    public override void Dispose() {
        // References are cleared before base.Dispose.
        TitleInfo = null;
        BtnClose = null;
        ContItemNor = null;
        ContItemSpe = null;
        InfoItem = null;
        ScrollView = null;
        base.Dispose();
    }

    //===Function of Obj
    void InitFields() {
        TitleInfo = getElement<UILabel>("Title/lbl_Title");
        BtnClose = getElement<UIButton>("Title/btn_Close");
        ContItemNor = getChild("Info/ContItemNor").gameObject;
        ContItemSpe = getChild("Info/ContItemSpe").gameObject;
        InfoItem = getChild("Info/InfoItem").gameObject;
        ScrollView = getChild("Info/ScrollView").gameObject;

        bindDes = getElement<UILabel>("Info/bindDes/bottom_info");
        // Binds the close button to BtnEventClose by method name, so renaming that method breaks
        // the binding.
        setButtonClickEvent(BtnClose, this, "BtnEventClose");
    }

    void BtnEventClose() {
        Close();
    }

    //===UI Data Source
    void SetContentInfo(int itemId, int itemType, int itemLv) {
        // The panel stays transparent while rows are built and is shown again at the end of this
        // method or by resetGridChild.
        ScrollView.GetComponent<UIPanel>().alpha = 0;

        //===Set the Title
        string keyResult = string.Empty;
        switch (DataMgr.Instance.dasType) {
            case Des_Type.BindType:
                TitleInfo.text = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "city_building"));
                keyResult = "build_";
                break;
            case Des_Type.Technology:
                TitleInfo.text = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_1", "Research"));
                keyResult = "research_";
                break;
            case Des_Type.System:
                TitleInfo.text = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_1", "policies"));
                keyResult = "policies_";
                break;
            case Des_Type.UnionBind:
                keyResult = "union_building_";
                // Union buildings take their title from the city_building_info row keyed
                // "union_building_{id}_1", not from a per-item table.
                TitleInfo.text = I18N.T(ConfigMgr.Instance.getValue(keyResult + itemId + "_1", "title", "city_building_info"));
                break;
        }


        ///******************* title *********************///
        Dictionary<string, Dictionary<string, string>> cityinfoDatabase = ConfigMgr.Instance.getTable("city_building_info");
        Dictionary<int, Dictionary<string, string>> cityinfoView = new Dictionary<int, Dictionary<string, string>>();
        int t = 1;
        string typeid = string.Empty;
        List<string> keys = new List<string>(cityinfoDatabase.Keys);
        // Section rows are keys "{prefix}{type}_{n}". With prefix "build_" and key "build_12_3",
        // Remove leaves "12_3" and Substring leaves "12", so the row is kept when itemType is 12.
        // A matching key needs an underscore after the type, or Substring throws.
        for (int i = 0; i < keys.Count; i++) {
            if (keys[i].Contains(keyResult)) {
                typeid = keys[i].Remove(0, keyResult.Length);
                typeid = typeid.Substring(0, typeid.IndexOf('_'));
                if (itemType == int.Parse(typeid)) {
                    // Sections are numbered 1..n in the key order of the table; both later loops
                    // read them back as cityinfoView[i + 1].
                    cityinfoView.Add(t, cityinfoDatabase[keys[i]]);
                    t++;
                }
            }
        }
        if (cityinfoView.Count == 0) {
            Log.W("==========表中无此详细信息！============ ID:{0}", itemId);
            // No section matched, so nothing is built.
            return;
        }

        Dictionary<string, string> dic = null;
        GameObject cell = null;
        int pos = FirstPosY;
        GameObject prevItem = null;
        for (int i = 0; i < cityinfoView.Keys.Count; i++) {
            dic = cityinfoView[i + 1];
            // A column value other than "0" selects the table template; "0" selects the text-only
            // template.
            if (dic["column"] != "0") {
                cell = Instantiate(ContItemNor) as GameObject;
                cell.name = string.Format("NorItem_{0}", i + 1);
            } else {
                cell = Instantiate(ContItemSpe) as GameObject;
                cell.name = string.Format("SpeItem_{0}", i + 1);
            }

            cell.SetGridChild(ScrollView.transform);
            cell.transform.localPosition = new Vector3(0, pos, 0);
            UIWidget infoHeight = cell.GetComponent<UIWidget>();
            if (infoHeight != null) {
                pos = pos - infoHeight.height;
                // From the second cell on, the top anchor is tied to the previous cell's bottom
                // anchor, so cells stay stacked when a height later changes.
                if (i != 0) {
                    infoHeight.topAnchor = prevItem.GetComponent<UIWidget>().bottomAnchor;
                }
                prevItem = cell;
            }


        }

        ///******************* title内容 *********************///
        Dictionary<string, Dictionary<string, string>> cityDatabase = null;
        Dictionary<int, Dictionary<string, string>> cityView = new Dictionary<int, Dictionary<string, string>>();

        // Picks the table holding one row per level and the column that stores the item type.
        switch (DataMgr.Instance.dasType) {
            case Des_Type.BindType:
                cityDatabase = ConfigMgr.Instance.getTable("city_building");
                keyResult = "buildingtype";
                break;
            case Des_Type.Technology:
                cityDatabase = ConfigMgr.Instance.getTable("Research");
                keyResult = "position";
                break;
            case Des_Type.System:
                cityDatabase = ConfigMgr.Instance.getTable("policies");
                keyResult = "type2";
                break;
            case Des_Type.UnionBind:
                // For union buildings the table name itself is read from the "building_list"
                // column, and keyResult is not used in the filter.
                cityDatabase = ConfigMgr.Instance.getTable(ConfigMgr.Instance.getValue(keyResult + itemId + "_1", "building_list", "city_building_info"));
                break;
        }

        List<string> dbKeys = new List<string>(cityDatabase.Keys);
        Dictionary<string, string> tempKeyTxt;
        for (int i = 0; i < dbKeys.Count; i++) {
            tempKeyTxt = cityDatabase[dbKeys[i]];
            if (DataMgr.Instance.dasType != Des_Type.UnionBind) {
                // Only rows whose type column equals itemType are kept, keyed by their "level"
                // value. A repeated level throws in Add, and cityView[x + 1] later assumes levels
                // 1..Count with no gaps.
                if (int.Parse(tempKeyTxt[keyResult]) == itemType) {
                    cityView.Add(int.Parse(tempKeyTxt["level"]), tempKeyTxt);
                }
            } else {
                // Union rows are keyed by their table key parsed as an int.
                cityView.Add(int.Parse(dbKeys[i]), tempKeyTxt);
            }
        }

        ///******************* Content info *********************///
        #region  填充
        GameObject rowItem = null;
        GameObject cellItem = null;
        Transform grid = null;
        string info = string.Empty;//content info
        string specialinfo = string.Empty;//后边添加的百分号等特殊字符
        string readFuncString = string.Empty;
        string content = string.Empty;
        int maxNum = 1;
        float cellitemPos = 0;
        // Records whether any resetGridChild coroutine will reveal the panel; if none starts, the
        // end of this method reveals it.
        bool gridResetStarted = false;

        for (int i = 0; i < cityinfoView.Keys.Count; i++) {
            dic = cityinfoView[i + 1];
            //单元field Title:
            cell = this.ScrollView.transform.GetChild(i).gameObject;
            cell.transform.FindChild("Title/lbl_title").GetComponent<UILabel>().text = I18N.T(dic["title"]);

            //单元field info 和单元column
            int rowcolumn = int.Parse(dic["column"]);
            if (rowcolumn > 0) {
                // maxNum is reset for each columned section, so line heights do not carry over
                // between sections.
                maxNum = 1;
                //===单元field的column部分
                rowItem = Instantiate(InfoItem) as GameObject;
                grid = rowItem.transform.FindChild("Grid");
                // The UIGrid is removed so the explicit column positions below are kept.
                Destroy(grid.GetComponent<UIGrid>());
                cellItem = rowItem.transform.FindChild("TextItem").gameObject;
                rowItem.transform.FindChild("slider").gameObject.SetActive(false);
                cellitemPos = -300;
                for (int x = 0; x < rowcolumn; x++) {
                    GameObject cellitem = Instantiate(cellItem) as GameObject;
                    cellitem.GetComponent<UILabel>().text = I18N.T(dic[string.Format("col_name_{0}", x + 1)]);
                    cellitem.SetGridChild(grid.transform);
                    if (!string.IsNullOrEmpty(dic["col_per" + (x + 1)])) {
                        // col_per is a percentage of the row width mapped to -300..300: "50" gives
                        // 0 and "100" gives 300. An empty col_per keeps the previous column's
                        // position.
                        cellitemPos = -300 + float.Parse(dic["col_per" + (x + 1)]) * 6;
                    }
                    cellitem.transform.localPosition = new Vector3(cellitemPos, 0, 0);
                }
                rowItem.SetGridChild(cell.transform.FindChild("Column")); //第一行渲染顺序插入单元列
                //插入单元field的info单元多行文本内容信息
                int sIndex = 0;
                if (dic["title"].Contains("maxreward")) {//称号最高荣誉需求
                    // A title containing "maxreward" shows only the last level row: sIndex is
                    // Count - 1.
                    sIndex = cityView.Count - 1;
                }
                bindDes.transform.parent.gameObject.SetActive(!string.IsNullOrEmpty(dic["building_info"]));
                bindDes.text = I18N.T(dic["building_info"]);

                // The panel's bottom edge is 94 when the bottom description is shown and 11 when
                // it is hidden, and anchors are refreshed at once.
                ScrollView.GetComponent<UIPanel>().bottomAnchor.absolute = string.IsNullOrEmpty(dic["building_info"]) ? 11 : 94;
                ScrollView.GetComponent<UIPanel>().ResetAndUpdateAnchors();

                // One value row per level from sIndex on; row x reads level x + 1.
                for (int x = sIndex; x < cityView.Count; x++) {
                    rowItem = Instantiate(InfoItem) as GameObject;
                    grid = rowItem.transform.FindChild("Grid");
                    cellItem = rowItem.transform.FindChild("TextItem").gameObject;
                    cellitemPos = -300;
                    //===内容
                    for (int z = 0; z < rowcolumn; z++) {
                        GameObject cellitem = Instantiate(cellItem) as GameObject;
                        specialinfo = string.Empty;
                        info = dic[string.Format("col_info_{0}", z + 1)];
                        //===详读title文字结果处理
                        //检索带有#
                        if (info.Contains("#")) {
                            // Text after '#' is appended to the value. "level#%" gives info
                            // "level" and specialinfo "%".
                            specialinfo = info.Substring(info.IndexOf('#') + 1);
                            info = info.Substring(0, info.IndexOf('#'));
                        }

                        if (info.Contains("func_")) {
                            readFuncString = cityView[x + 1]["function_id"];
                            // The raw value is parsed without the suffix. The else branch uses
                            // content, which keeps the suffix.
                            string rawValue = ConfigMgr.Instance.getValue(readFuncString, info, "city_building_func_c");
                            content = string.Format("{0}{1}", rawValue, specialinfo);
                            float vauleInfo;
                            float.TryParse(rawValue, out vauleInfo);

                            // For func_49 with a function type of 8, the value is divided by 100:
                            // raw "250" becomes 2.5.
                            if ("func_49" == info) {//武器单位伤害加成
                                int funcType = int.Parse(ConfigMgr.Instance.getValue(readFuncString, "type", "city_building_func_c"));
                                if (funcType == 8) {
                                    vauleInfo = vauleInfo / 100.0f;
                                }
                            }
                            string number = string.Empty;
                            if ("func_48" == info || "func_49" == info) {
                                // func_48 and func_49 show one decimal, so 2.5 shows as "2.5" and
                                // 3 as "3.0".
                                number = string.Format("{0:N1}", vauleInfo);
                                cellitem.GetComponent<UILabel>().text = number;
                            } else {
                                number = content;
                                cellitem.GetComponent<UILabel>().text = number;
                            }
                        } else if (cityView[x + 1].ContainsKey(info)) {//某些属性
                            string unknownTxt = cityView[x + 1][info];
                            int takeValueInt;
                            if (int.TryParse(unknownTxt, out takeValueInt)) {
                                unknownTxt = string.Format("{0:N0}", takeValueInt);
                            }
                            cellitem.GetComponent<UILabel>().text = string.Format("{0}{1}", unknownTxt, specialinfo);
                        } else {
                            switch (DataMgr.Instance.dasType) {
                                case Des_Type.BindType:
                                    specialinfo = I18N.T(info);
                                    while (specialinfo.Contains("[func_")) {
                                        // Cuts the first "[func_…]" placeholder, brackets
                                        // included, out of the translated text, reads the named
                                        // column from city_building_func_c for this level's
                                        // function_id and replaces every copy of it. The loop
                                        // repeats until no "[func_" is left.
                                        readFuncString = specialinfo.Substring(specialinfo.IndexOf("[func_"), specialinfo.IndexOf(']', specialinfo.IndexOf("[func_")) - specialinfo.IndexOf("[func_") + 1); //含一个括号
                                        content = ConfigMgr.Instance.getValue(cityView[x + 1]["function_id"], readFuncString.Substring(1, readFuncString.IndexOf(']') - 1), "city_building_func_c");
                                        if (content.Contains("keywords_")) {
                                            content = I18N.T(content);
                                        }
                                        info = specialinfo.Replace(readFuncString, content);
                                        specialinfo = info;
                                    }
                                    info = specialinfo;
                                    break;
                                case Des_Type.System:
                                    readFuncString = cityView[x + 1]["function_id"];
                                    content = ConfigMgr.Instance.getValue(readFuncString, "value", "attribute_id");
                                    // A value like "5|10" is split and fed into the translated
                                    // format string as {0} and {1}; a single value is appended
                                    // after the translated label.
                                    if (content.Split('|').Length > 1) {
                                        info = string.Format(I18N.T(info), content.Split('|'));
                                    } else {
                                        info = string.Format("{0} {1}{2}", I18N.T(info), content, specialinfo);
                                    }
                                    break;
                                case Des_Type.Technology:
                                    readFuncString = cityView[x + 1]["function_id"];
                                    content = ConfigMgr.Instance.getValue(readFuncString, "value", "attribute_id");
                                    info = string.Format("{0} {1}{2}", I18N.T(info), content, specialinfo);
                                    break;
                                case Des_Type.UnionBind:
                                    // Union rows show the level row's column if present, otherwise
                                    // the level number x + 1.
                                    readFuncString = cityView[x + 1].ContainsKey(info) ? cityView[x + 1][info] : (x + 1).ToString(); //读取等级描述
                                    info = string.Format("{0}{1}", readFuncString, specialinfo);
                                    break;
                            }
                            int intNumber;
                            // A purely integer result gets group separators, for example 12000
                            // becomes "12,000" in cultures that use commas.
                            if (int.TryParse(info, out intNumber)) {
                                info = string.Format("{0:N0}", intNumber);
                            }
                            cellitem.GetComponent<UILabel>().text = info; //多行文本
                            // maxNum holds the largest line count of such cells in the section.
                            // Lines are counted by '\r', so text that uses only '\n' counts as one
                            // line.
                            int textNum = Regex.Matches(info, @"\r").Count + 1;
                            if (textNum > maxNum) {
                                maxNum = textNum;
                            }
                            if (textNum > 1) {
                                cellitem.name = "multiline";
                            }
                        }
                        cellitem.SetGridChild(grid.transform);
                        // Same positioning rule as the header row, so each value sits under its
                        // column title.
                        if (!string.IsNullOrEmpty(dic["col_per" + (z + 1)])) {
                            cellitemPos = -300 + float.Parse(dic["col_per" + (z + 1)]) * 6;
                        }
                        cellitem.transform.localPosition = new Vector3(cellitemPos, 0, 0);
                    }
                    Destroy(grid.GetComponent<UIGrid>());
                    // One coroutine per value row; each reveals the panel when it runs.
                    StartCoroutine(resetGridChild(grid.transform, rowItem.transform.FindChild("slider")));
                    gridResetStarted = true;

                    if (DataMgr.Instance.dasType != Des_Type.UnionBind) {
                        // Marks the row whose level equals the current level, only when the
                        // section's "check" is "1". Union rows compare the row index instead of a
                        // level column.
                        if (dic["check"] == "1" && int.Parse(cityView[x + 1]["level"]) == itemLv) {
                            //===选中记录
                            rowItem.transform.FindChild("checked").gameObject.SetActive(true);
                        }
                    } else {
                        if (dic["check"] == "1" && (x + 1) == itemLv) {
                            rowItem.transform.FindChild("checked").gameObject.SetActive(true);
                        }
                    }
                    rowItem.SetGridChild(cell.transform.FindChild("Info/Grid"));
                }

                grid = cell.transform.FindChild("Info/Grid");
                if (maxNum > 1) {
                    // Rows are spaced to fit the tallest multiline cell: with maxNum 2 each row
                    // gets 88.
                    grid.GetComponent<UIGrid>().cellHeight = InfoItemHeight * maxNum;
                }
                // With maxNum 2, 10 levels and sIndex 0 the height is 44 * 2 * 10 + 15 = 895.
                cell.transform.FindChild("Info").GetComponent<UIWidget>().height = InfoItemHeight * maxNum * (cityView.Count - sIndex) + 15;
            } else {
                //===判断是否为没有column信息,只有info描述内容的情况
                cellitemPos = -300;
                // Text-only sections show up to six col_info columns, one row each; empty or
                // missing columns are skipped.
                UserCastleInfo userInfo = DataMgr.Instance.GetCurCastleInfo();
                // argument[0] is troop size and argument[1] troop speed, read by position in the
                // branches below.
                long[] argument = new long[] { userInfo.TroopSize, userInfo.TroopSpeed };
                for (int i2 = 0; i2 < 6; i2++) {
                    if (dic.ContainsKey(string.Format("col_info_{0}", i2 + 1)) && dic[string.Format("col_info_{0}", i2 + 1)] != string.Empty) {
                        rowItem = Instantiate(InfoItem) as GameObject;
                        grid = rowItem.transform.FindChild("Grid");
                        Destroy(grid.GetComponent<UIGrid>());
                        cellItem = rowItem.transform.FindChild("TextItem").gameObject;

                        GameObject noColitem = Instantiate(cellItem) as GameObject;
                        info = dic[string.Format("col_info_{0}", i2 + 1)];
                        content = I18N.T(info);

                        // Only for type 5 are the user's troop values formatted into the
                        // translated text; other types keep a label with the template's original
                        // text.
                        if (itemType == 5) {
                            int takeValueInt;
                            if (int.TryParse(content, out takeValueInt)) {
                                content = string.Format("{0:N0}", takeValueInt);
                            }

                            if (i2 == 0) {
                                noColitem.GetComponent<UILabel>().text = string.Format(content, StringExtend.ToPermil(argument[i2]));
                            } else if (i2 == 2) {
                                // For the third line, speed 2500 gives 2500 / 10000 = 0.25 and 1 -
                                // 1 / 1.25 = 0.2, shown as "20%".
                                noColitem.GetComponent<UILabel>().text = string.Format(content, Math.Round((1 - (1 / (1 + (argument[1] / 10000f)))) * 100, 2) + "%");
                            } else if (i2 == 1) {
                                // For the second line, speed 2500 gives Math.Round(0.25, 2), shown
                                // as "0.25%".
                                noColitem.GetComponent<UILabel>().text = string.Format(content, Math.Round(argument[i2] / 10000f, 2) + "%");
                            }
                        }
                        noColitem.GetComponent<UILabel>().pivot = UIWidget.Pivot.TopLeft;
                        noColitem.SetGridChild(grid.transform);
                        grid.transform.localPosition = Vector3.zero;
                        rowItem.SetGridChild(cell.transform.FindChild("Info/Grid"));
                        noColitem.transform.localPosition = new Vector3(cellitemPos, 0, 0);
                    }
                }
                grid = cell.transform.FindChild("Info/Grid");
                // Height follows the number of rows added: three lines give 44 * 3 + 15 = 147.
                cell.transform.FindChild("Info").GetComponent<UIWidget>().height = InfoItemHeight * grid.transform.childCount + 15;
            }

        }
        if (!gridResetStarted) {
            ScrollView.GetComponent<UIPanel>().alpha = 1;
        }
        #endregion
    }



    //===Other Dynamic Content Handle
    IEnumerator resetGridChild(Transform uigrid, Transform slider) {
        // Label heights are read only after the frame in which the row was built has ended.
        yield return new WaitForEndOfFrame();

        for (int g = 0; g < uigrid.childCount; g++) {
            // The slider is resized to the height of the multiline cell; if a row has several such
            // cells, the last one sets it.
            if (uigrid.GetChild(g).name == "multiline") {
                UILabel multil = uigrid.GetChild(g).GetComponent<UILabel>();
                multil.pivot = UIWidget.Pivot.TopLeft;
                slider.GetComponent<UIWidget>().height = multil.height;
            }
        }
        // Each coroutine sets alpha to 1, so the panel appears once the first one finishes.
        ScrollView.GetComponent<UIPanel>().alpha = 1;
    }


}
