/*
 * This popup dismisses troops of one army type, passed as a reserveService_Item in m_Data.
 * fillContent binds the widgets and fills the type's icon, name and description. RefreshUI then
 * fills the held count and five rows of stats from the fight_arms config line. A slider and a text
 * input choose the amount and keep each other in step, and each enables the fire button only for
 * an amount above zero. ClickFire sends the dismissal request and waits for the OnFireArmy event,
 * which closes the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using proto.new_message;


public class UIFiringTroopsPOP : UIBasic
{
    private reserveService_Item _data = null;

    private UILabel lblTitle = null;            //标题
    private UISprite sprArmyIcon = null;        //兵种图标
    private UILabel lblArmyName = null;         //兵种名称
    private UILabel lblArmyDesc = null;         //兵种描述
    private UILabel lblArmyCount = null;        //兵种数量
    private UISlider slider = null;             //滚动条
    private UIInput input = null;               //文本输入框
    private UIButton btnFire = null;            //解雇按钮


    void Awake()
    {
        UIAssetName = "FiringTroopsPOP";
    }

    protected override void fillContent()
    {
        base.fillContent();
        // Requires m_Data to be a reserveService_Item, since everything below reads _data.Info.
        _data = (m_Data as reserveService_Item);
        lblTitle = getElement<UILabel>("Bg/Lbl-title");
        sprArmyIcon = getElement<UISprite>("Top_info/Icon");
        lblArmyName = getElement<UILabel>("Top_info/Lbl_name");
        lblArmyDesc = getElement<UILabel>("Top_info/Lbl_Thenumberof");
        lblArmyCount = getElement<UILabel>("Top_info/Lbl_num");
        slider = getElement<UISlider>("NumSlider");
        input = getElement<UIInput>("NumSlider/spr_Input");
        btnFire = getElement<UIButton>("Btn_Train");
        lblTitle.text = I18N.T("army_info_34");
        army_num_info info = _data.Info;
        int armyid = info.config_id;
        sprArmyIcon.spriteName = reserveServiceMgr.Instance.GetArmyIconRes(armyid);
        lblArmyName.text = reserveServiceMgr.Instance.GetArmyTypeName(armyid);
        lblArmyDesc.text = I18N.T(ConfigMgr.Instance.getValue(armyid, "description_key", "fight_arms"));
        // The slider handler writes the input text and the input handler below writes the slider
        // value, so the two controls track each other.
        slider.onChange.Add(new EventDelegate(this, "OnSliderChanged"));
        slider.value = 0.0f;
        RefreshUI();
        input.onChange.Add(new EventDelegate(this, "OnInputChanged"));
        // The fire button starts disabled until a positive amount is chosen.
        setButtonDisable(btnFire, I18N.T("army_info_8"));
        setButtonClickEvent(btnFire, this, "ClickFire");
        // Clicking the mask behind the popup closes it without sending anything.
        UIEventListener.Get(getChild("Mask").gameObject).onClick = delegate(GameObject go)
        {
            Close();
        };
    }
 
    //刷新界面
    private void RefreshUI()
    {
        army_num_info info = _data.Info;
        int armyType = info.config_id;
        Transform grid = getChild("Grid");
        // This is one config row keyed by field name, and every key read below must exist in it or
        // the dictionary lookup throws.
        Dictionary<string, string> armyTable = ConfigMgr.Instance.getLine(armyType, "fight_arms");
        Transform group;
        int normalCount = info.normal_count;
        lblArmyCount.text = string.Format("{0}:{1}", I18N.T("army_info_28"), normalCount.ToPermil());
        UserCastleInfo castle= DataMgr.Instance.GetCurCastleInfo();
        // Gets the castle's normal troop count of this type, which row 3 shows on the right.
        int lord_def = castle.GetTroopNormalNum(armyType.ToString());
        // There are five fixed rows, each with a left and a right name/value pair, and the index
        // decides which stats go in which row.
        for (int i = 0; i < 5; i++)
        {
            group = getChild(grid, "Info_group" + i);
            UILabel nameLeftLabel = getElement<UILabel>(group, "Bg1/Label_Name");
            UILabel descLeftLabel = getElement<UILabel>(group, "Bg1/Label_Number");
            UILabel nameRightLabel = getElement<UILabel>(group, "Bg2/Label_Name");
            UILabel descRightLabel = getElement<UILabel>(group, "Bg2/Label_Number");
            switch (i)
            {
                case 0:
                    nameLeftLabel.text = I18N.T("army_details_1");
                    descLeftLabel.text = armyTable["hp"];
                    nameRightLabel.text = I18N.T("army_details_6");
                    descRightLabel.text = armyTable["weight"];
                    break;
                case 1:
                    nameLeftLabel.text = I18N.T("army_details_2");
                    // Attack shows in row 1 only when atktype starts with 1, and in row 2 only
                    // when it starts with 2; the other row shows 0. With atktype 2 and atk 40, row
                    // 1 reads 0 and row 2 reads 40.
                    descLeftLabel.text = armyTable["atktype"].StartsWith("1") ? armyTable["atk"] : "0";
                    nameRightLabel.text = I18N.T("army_details_7");
                    descRightLabel.text = armyTable["speed"];
                    break;
                case 2:
                    nameLeftLabel.text = I18N.T("army_details_3");
                    descLeftLabel.text = armyTable["atktype"].StartsWith("2") ? armyTable["atk"] : "0";
                    nameRightLabel.text = I18N.T("army_details_8");
                    descRightLabel.text = armyTable["fightvalue"];
                    break;
                case 3:
                    nameLeftLabel.text = I18N.T("army_details_4");
                    descLeftLabel.text = armyTable["def1"];
                    nameRightLabel.text = I18N.T("army_details_9");
                    descRightLabel.text = lord_def.ToString("N0");
                    break;
                case 4:
                    nameLeftLabel.text = I18N.T("army_details_5");
                    descLeftLabel.text = armyTable["def2"];
                    nameRightLabel.text = I18N.T("army_details_10");
                    descRightLabel.text = armyTable["Maintenancecosts"];
                    break;
                default:break;
            }
        }
    }

    //滚动条值发生变化时
    private void OnSliderChanged()
    {
        // Maps the slider fraction onto the held count, rounded to the nearest whole number: with
        // 250 troops at 0.5 the amount is 125.
        input.value = Mathf.RoundToInt(_data.Info.normal_count * slider.value).ToString();
        if (int.Parse(input.value) > 0)
        {
            setButtonEnable(btnFire);
        }
        else
        {
            setButtonDisable(btnFire);
        }
    }

    //输入框值发生变化时
    private void OnInputChanged()
    {
        // An emptied box counts as 0.
        if (string.IsNullOrEmpty(input.value))
        {
            input.value = "0";
        }
        int mount = int.Parse(input.value);
        // An amount above the held count is clamped to it, and the slider is left unchanged in
        // that case.
        if (mount > _data.Info.normal_count)
        {
            input.value = _data.Info.normal_count.ToString();
        }
        else
        {
            // Otherwise the slider follows the typed amount, e.g. 50 of 200 gives 0.25.
            slider.value = mount * 1.0f / _data.Info.normal_count;
        }
        if (int.Parse(input.value) > 0)
        {
            setButtonEnable(btnFire);
        }
        else
        {
            setButtonDisable(btnFire);
        }
    }

    //点击解雇按钮
    private void ClickFire()
    {
        // Removing before adding keeps a single subscription even after repeated clicks.
        EventSysteam.OnFireArmy -= OnFireArmy;
        EventSysteam.OnFireArmy += OnFireArmy;
        // Sends the amount currently in the input box for this army type, castle and city land.
        NetMgr.Instance.UINetCastleMsg.Send_TrainOrTrap_Request(DataMgr.CCastleGuid, _data.Info.config_id, int.Parse(input.value), DataMgr.Instance.CSGridInfo.CityLandID, 1);
    }

    //请求解雇结果
    private void OnFireArmy(s2c_create_fire_army_trap_response resp)
    {
        // Unsubscribes so the handler does not stay on the event after the popup closes.
        EventSysteam.OnFireArmy -= OnFireArmy;
        Close();
    }
}
