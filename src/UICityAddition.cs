/*
 * Shows the city attribute bonuses window. Opening loads the CityAdditionUI asset; filling binds
 * templates and labels in InitFields, then SendValueMsg requests the attribute ids whose
 * player_information rows have position "2" and target "3". The attribute dictionary carried by
 * the EID_SetCityAddition event drives OnSetCityAddition, which groups rows by type into tabs
 * copied from CityTabItem, with one InfoItem per non-zero value. SetTabObj sizes each finished tab
 * and stacks it downward in CityTabGrid, carrying a running y offset between calls.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using proto.new_message;

public class UICityAddition : UIBase
{
    private readonly string UIAssetName = "CityAdditionUI";

    /// <summary>
    /// Template for one group of attribute rows; copied once per tab.
    /// </summary>
    private GameObject CityTabItem;

    /// <summary>
    /// Template for one name/value row inside a tab.
    /// </summary>
    private GameObject InfoItem;

    /// <summary>
    /// Parent that receives the finished tabs from SetTabObj.
    /// </summary>
    private Transform CityTabGrid;

    /// <summary>
    /// UI修改页面初始化操作.
    /// </summary>
    /// <param name="uidata">Uidata.</param>
    /// <param name="data">Data.</param>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    /// <summary>
    /// 添加事件侦听.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<Dictionary<int, attr_info>>(ECoreEventType.EID_SetCityAddition, OnSetCityAddition);
    }

    /// <summary>
    /// 写入UI控件内容.
    /// </summary>
    protected override void fillContent()
    {
        InitFields();
        SendValueMsg();
    }

    /// <summary>
    /// 具体语言控件关联
    /// </summary>
    protected override void handleLanguage()
    {
    }

    /// <summary>
    /// 移除事件入口.
    /// </summary>
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<Dictionary<int, attr_info>>(ECoreEventType.EID_SetCityAddition, OnSetCityAddition);
    }

    protected override void afterFillContent()
    {
    }

    /// <summary>
    /// Dispose this instance.
    /// </summary>
    public override void Dispose()
    {
        // References are dropped before base cleanup; InitFields sets them again on the next fill.
        CityTabItem = null;
        InfoItem = null;
        CityTabGrid = null;
        base.Dispose();
    }

    /// <summary>
    /// 初始化字段，获取对象.
    /// </summary>
    private void InitFields()
    {
        CityTabItem = getChild("ContItem").gameObject;
        InfoItem = getChild("LblItem").gameObject;
        CityTabGrid = getChild("Info/ScrollView/Grid");
        setButtonClickEvent(getElement<UIButton>("Title/btn_Close"), this, "BtnEvent_Close");

        getElement<UILabel>("Title/lbl_Title").text = I18N.T("city_message_1");
        getElement<UILabel>("Info/lbl_Explain").text = I18N.T("city_message_2");
    }

    /// <summary>
    /// 点击关闭按钮.
    /// </summary>
    private void BtnEvent_Close()
    {
        Close();
    }

    private void SendValueMsg()
    {
        // Table keys are attribute ids as strings and are parsed to int for the request, so a
        // non-numeric key on a matching row would throw.
        Dictionary<string, Dictionary<string, string>> datas = ConfigMgr.Instance.getTable("player_information");
        List<string> keys = new List<string>(datas.Keys);

        Dictionary<string, string> info = null;
        List<int> valTypes = new List<int>();
        for (int i = 0; i < keys.Count; i++)
        {
            info = datas[keys[i]];
            if (info["position"] == "2" && info["target"] == "3")
            {
                valTypes.Add(int.Parse(keys[i]));
            }
        }

        NetMgr.Instance.UINetCastleMsg.Send_Update_Attribute_Request(DataMgr.CCastleGuid, DataMgr.Instance.UserData.UserID, valTypes);
    }

    /// <summary>
    /// Keys of the event dictionary are the same ids as the player_information keys; a null
    /// dictionary builds nothing.
    /// </summary>
    private void OnSetCityAddition(CoreEvent<Dictionary<int, attr_info>> e)
    {
        Dictionary<int, attr_info> zoneAttr = e.Data;
        if (zoneAttr != null)
        {
            Dictionary<string, Dictionary<string, string>> datas = ConfigMgr.Instance.getTable("player_information");
            List<string> keys = new List<string>(datas.Keys);
            Dictionary<string, string> info = null;
            string valueType = string.Empty;
            string valueExtra = string.Empty;
            string tabType = string.Empty;
            GameObject CityTab = null;
            // Starts at 0, so the first tab is placed at y 0.
            int tabY = 0;//记录标签高度

            for (int i = 0; i < keys.Count; i++)
            {
                info = datas[keys[i]];
                //遍历UI显示的数据
                if (info["position"] == "2")
                {
                    valueType = info["value_type"];
                    valueExtra = string.Empty;
                    // A value_type such as "3#101" splits into type code "3" and suffix "#101";
                    // the suffix later turns the value into a percentage.
                    if (valueType.Contains("#"))
                    {
                        valueExtra = valueType.Substring(valueType.IndexOf('#'));
                        valueType = valueType.Substring(0, valueType.IndexOf('#'));
                    }

                    int valType = int.Parse(keys[i]);                    
                    //UI显示的数据服务器下发了数据
                    if (zoneAttr.ContainsKey(valType))
                    {
                        //客户端根据类型判断，读取服务器内容
                        switch (valueType)
                        {
                            // Codes "1" to "4" pick the int32, int64, float or string field; an
                            // attribute missing from the reply becomes empty and is skipped.
                            case "1":
                                valueType = zoneAttr[valType].int32value.ToString();
                                break;
                            case "2":
                                valueType = zoneAttr[valType].int64value.ToString();
                                break;
                            case "3":
                                valueType = zoneAttr[valType].floatvalue.ToString();
                                break;
                            case "4":
                                valueType = zoneAttr[valType].stringvalue;
                                break;
                        }
                    }
                    else
                    {
                        valueType = string.Empty;
                    }

                    //当数据不为0时显示在UI上
                    if (valueType != "0" && valueType != string.Empty)
                    {
                        // Only non-empty values other than "0" get a row. A new tab starts
                        // whenever the type differs from the previous shown row, after the
                        // previous tab is finished by SetTabObj. Rows of one type share a tab only
                        // when they come in sequence in key order; a type that reappears later
                        // gets another tab.
                        if (tabType == string.Empty || tabType != info["type"])
                        {
                            tabType = info["type"];
                            if (CityTab != null)
                            {
                                SetTabObj(CityTab, ref tabY);
                            }

                            CityTab = GameObject.Instantiate(CityTabItem) as GameObject;
                            getElement<UILabel>(CityTab.transform, "Title/lbl_title").text = I18N.T(info["key_type_name"]);
                        }

                        if (CityTab != null)
                        {
                            GameObject infoItem = GameObject.Instantiate(InfoItem) as GameObject;
                            infoItem.name = keys[i];
                            getElement<UILabel>(infoItem.transform, "lbl_name").text = string.Format("{0}：", I18N.T(info["key_name"]));

                            //处理数值类型中的后缀
                            if (valueExtra != string.Empty)
                            {
                                // The digits after '#' are the power. Above 1 the value becomes
                                // value / 100 * (power - 1): "#101" with 25 gives "25%", "#11"
                                // with 50 gives "5%". At 1 or less the rounded value itself gets a
                                // '%'.
                                int power = int.Parse(valueExtra.Substring(1));
                                int value = Mathf.RoundToInt(float.Parse(valueType));
                                if (power > 1)
                                {
                                    valueType = string.Format("{0}%", value / 100f * (power - 1));
                                }
                                else
                                {
                                    valueType = string.Format("{0}%", value);
                                }
                            }

                            //当值为数字时用逗号分隔
                            int intValue;
                            // Values with '%' or a decimal point fail int.TryParse and stay
                            // unchanged; whole numbers are grouped with the current culture's
                            // separator, e.g. 1234567 shows as "1,234,567".
                            if (int.TryParse(valueType, out intValue))
                            {
                                valueType = string.Format("{0:N0}", intValue);
                            }

                            getElement<UILabel>(infoItem.transform, "lbl_value").text = valueType;
                            UIUsefulTool.SetGridChild(infoItem, getChild(CityTab.transform, "Info/Grid"));
                        }
                    }
                }
            }

            // The last tab has no later type change to finish it, so it is finished here.
            if (CityTab != null)
            {
                SetTabObj(CityTab, ref tabY);
            }
        }
    }

    /// <summary>
    /// 设置Tab页并更新tabY
    /// </summary>
    private void SetTabObj(GameObject tab, ref int botY)
    {
        // Height is 35 per row plus 10: four rows give 150. The tab is placed at botY, then botY
        // drops by height plus a 45 gap, so from 0 it becomes -195 for the next tab.
        UIGrid grid = getElement<UIGrid>(tab.transform, "Info/Grid");
        int height = grid.transform.childCount * 35 + 10;
        getElement<UIWidget>(tab.transform, "Info").height = height;
        grid.Reposition();

        UIUsefulTool.SetGridChild(tab, CityTabGrid, 1, new Vector3(0, botY, 0));
        botY = botY - (height + 45);
    }
}
