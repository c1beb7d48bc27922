/*
 * Help popup explaining the magic feature, with an example skill card for the skill id held in the
 * constant. fillContent binds the card labels and six title/description pairs. handleLanguage then
 * fills every text from localization and fills the card from the magic_exp, magic_skill and
 * buff_effect config tables. It also hooks the close button. handleLanguage reads the fields bound
 * in fillContent, so it has to run after it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/**
神话引导界面
*/
public class UIMagicGuidePop : UIBase
{
    #region 申明各变量
    //读配置表传数据到UI上的声明变量
    private const int id = 10051;
    private UILabel lblCount; //消耗技力文本
    private UILabel txtCount; //消耗技力内容

    private UILabel lblDesc; //技能描述文本
    private UILabel txtDesc; //技能描述内容

    private UILabel lblObj; //作用对象文本
    private UILabel txtObj; //作用对象内容

    private UILabel lblQua; //技能品质文本

    /// <summary>
    /// Frame sprite of the card, named by the skill's frame column.
    /// </summary>
    private UISprite sprQua; //技能品质图标

    private UISprite sprIcon;

    private UILabel lblName; //技能名称文本
    private UILabel txtName; //技能名称内容
     
    private UILabel title;//标题

    /// <summary>
    /// title1 to title6 and desc1 to desc6 form six title/body pairs that are filled in order.
    /// </summary>
    private UILabel title1;//标题1
    private UILabel title2;									//标题2
    private UILabel title3;									//标题3
    private UILabel title4;									//标题4
    private UILabel title5;									//标题5
    private UILabel title6;									//标题6
    private UILabel desc;									//说明
    private UILabel topDesc;								//顶部文本

    private UILabel bottomDesc;								//底部文本


    private UILabel desc1;									//描述1
    private UILabel desc2;									//描述2
    private UILabel desc3;									//描述3
    private UILabel desc4;									//描述4
    private UILabel desc5;									//描述5
    private UILabel desc6;									//描述6
    #endregion

    #region 变量

    readonly string UIAssetName = "Magic_Guide_ExplainPOP";
    #endregion

    #region 接口方法
    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        // Card fields sit under the mid node of the grid, while the pair labels sit directly under
        // the grid.
        Transform _grid = getChild("Detial_Grid/DetialPanel/Grid");
        Transform _mid = getChild(_grid, "mid");
        lblCount = getElement<UILabel>(_mid, "Info1/Frame/Lbl_des");
        txtCount = getElement<UILabel>(_mid, "CardsItem/Lbl_MagicCont");
        lblDesc = getElement<UILabel>(_mid, "Info4/Frame/Lbl_des");
        txtDesc = getElement<UILabel>(_mid, "CardsItem/Lbl_des");
        lblObj = getElement<UILabel>(_mid, "Info5/Frame/Lbl_des");
        txtObj = getElement<UILabel>(_mid, "CardsItem/Lbl_object");
        lblQua = getElement<UILabel>(_mid, "Info2/Frame/Lbl_des");
        sprQua = getElement<UISprite>(_mid, "CardsItem/spr_bg");
        sprIcon = getElement<UISprite>(_mid, "CardsItem/spr_icon");
        lblName = getElement<UILabel>(_mid, "Info3/Frame/Lbl_des");
        txtName = getElement<UILabel>(_mid, "CardsItem/Lbl_Name");
        title = getElement<UILabel>("Title/lbl_Title");
        title1 = getElement<UILabel>(_grid, "Info_Title_1/Title_Label");
        title2 = getElement<UILabel>(_grid, "Info_Title_2/Title_Label");
        title3 = getElement<UILabel>(_grid, "Info_Title_3/Title_Label");
        title4 = getElement<UILabel>(_grid, "Info_Title_4/Title_Label");
        // The fifth and sixth pairs use differently named nodes and take their body from an
        // Info_Label child.
        title5 = getElement<UILabel>(_grid, "Info_Title1/Title_Label");
        title6 = getElement<UILabel>(_grid, "Info_Title2/Title_Label");
        desc1 = getElement<UILabel>(_grid, "Info_Title_1/Label");
        desc2 = getElement<UILabel>(_grid, "Info_Title_2/Label");
        desc3 = getElement<UILabel>(_grid, "Info_Title_3/Label");
        desc4 = getElement<UILabel>(_grid, "Info_Title_4/Label");
        desc5 = getElement<UILabel>(_grid, "Info_Title1/Info_Label");
        desc6 = getElement<UILabel>(_grid, "Info_Title2/Info_Label");
        desc = getElement<UILabel>(_mid, "Label");
        topDesc = getElement<UILabel>(_grid, "upper/Label");
        bottomDesc = getElement<UILabel>(_grid, "bottom/Label");
    }

    protected override void handleLanguage()
    {
        //语言改动部分重新赋值
        Dictionary<string, Dictionary<string, string>> dInfo = ConfigMgr.Instance.getTable("magic_exp");
        // Finds the first magic_exp row whose tpye column equals the id. If none matches,
        // FirstOrDefault yields a pair with a null Value, and the next line throws.
        Dictionary<string, string> info = dInfo.FirstOrDefault(item => item.Value["tpye"] == id.ToString()).Value; //读神话经验表对应数据
        txtCount.text = info["consumption"];
        // The skill's description text is a format string that is filled with the row's change
        // value.
        txtDesc.text = string.Format(I18N.T(ConfigMgr.Instance.getTable("magic_skill")[id.ToString()]["key_description"]), info["change"]);
        // The target value is offset by 7, so a buff_effect target of 2 selects
        // magic_name_guide_9.
        txtObj.text = I18N.T("magic_name_guide_" + (7 + int.Parse(ConfigMgr.Instance.getTable("buff_effect")[id.ToString()]["target"])));
        // Frame and icon are sprite names taken directly from the magic_skill row.
        sprQua.spriteName = ConfigMgr.Instance.getTable("magic_skill")[id.ToString()]["frame"];
        sprIcon.spriteName = ConfigMgr.Instance.getTable("magic_skill")[id.ToString()]["icon"];
        txtName.text = I18N.T(ConfigMgr.Instance.getTable("magic_skill")[id.ToString()]["key_name"]);
        // These are the fixed captions for the five card fields, using keys 13 to 17.
        lblCount.text = I18N.T("magic_name_guide_13");
        lblDesc.text = I18N.T("magic_name_guide_14");
        lblObj.text = I18N.T("magic_name_guide_15");
        lblQua.text = I18N.T("magic_name_guide_16");
        lblName.text = I18N.T("magic_name_guide_17");

        // The close button is bound inside handleLanguage, so the binding happens each time this
        // method runs.
        UIButton closebtn = getChild("Title/btn_Back").GetComponent<UIButton>();
        setButtonClickEvent(closebtn, this, "OnClosePanel");

        title.text = I18N.T("help_magic_01");

        topDesc.text = I18N.T("help_magic_02");

        desc.text = I18N.T("help_magic_03");

        bottomDesc.text = I18N.T("help_magic_04");

        // Pairs take consecutive keys: title n uses help_magic_ with 2n + 3, and its body uses the
        // next key. For example, pair 6 uses 15 and 16.
        title1.text = I18N.T("help_magic_05");
        desc1.text = I18N.T("help_magic_06");
        title2.text = I18N.T("help_magic_07");
        desc2.text = I18N.T("help_magic_08");
        title3.text = I18N.T("help_magic_09");
        desc3.text = I18N.T("help_magic_10");
        title4.text = I18N.T("help_magic_11");
        desc4.text = I18N.T("help_magic_12");
        title5.text = I18N.T("help_magic_13");
        desc5.text = I18N.T("help_magic_14");
        title6.text = I18N.T("help_magic_15");
        desc6.text = I18N.T("help_magic_16");

        
    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
    }

    /// <summary>
    /// 打开UI.
    /// </summary>
    /// <param name="uidata">Uidata.</param>
    /// <param name="data">Data.</param>
    override public void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    #endregion

    #region 按钮回调
    void OnClosePanel(GameObject go)
    {
        Close();
    }
    #endregion

    #region 变量getter、setter

    #endregion
}
