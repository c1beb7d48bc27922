/*
 * Rule popup that takes a RulePopType in m_Data and shows its title and lines of text in a
 * scrollable table. Each line is made by setting the text of the template item and cloning it into
 * the table. A short timer then lays out the table and turns scrolling off. Tapping the mask
 * closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRulePop : UIBase
{
    private RulePopType _rulePopType;

    private readonly string UIAssetName = "RulePopUI";

    private UILabel lblTitle;
    private List<string> list;
    private UIWidget bg_pop;
    private UITable table;

    public UIRulePop()
    {

    }

    protected override void addEventListener()
    {
        
    }

    /// <summary>
    /// 填充内容
    /// </summary>
    protected override void fillContent()
    {
        // m_Data is unboxed as int before the cast, so it must carry a boxed int.
        _rulePopType = (RulePopType)(int)m_Data;

        lblTitle = getElement<UILabel>("bg_pop/title");
        bg_pop = getElement<UIWidget>("bg_pop");
        table = getElement<UITable>("bg_pop/DragPanel/Panel/uiTable");

        UIEventListener.Get(getChild("BG_mask").gameObject).onClick = delegate {
            Close();
        };

        list = new List<string>();

        // Each known type sets the title, the lines, the background height and the table offset.
        // Any other type leaves the list empty, so no lines are added.
        switch (_rulePopType)
        {
            case RulePopType.AllianceDonate:    //联盟援助
                lblTitle.text = I18N.T("union_116");
                list.Add(I18N.T("union_103_1"));
                list.Add(I18N.T("union_103_2"));
                list.Add(I18N.T("union_103_3"));
                bg_pop.height = 400;
                table.transform.localPosition = new Vector3(0, 20, 0);
                break;
            case RulePopType.AllianceWeekRank:  //联盟积分
                lblTitle.text = I18N.T("union_119");
                list.Add(I18N.T("union_118"));
                bg_pop.height = 353;
                table.transform.localPosition = new Vector3(0, 15, 0);
                break;
            default:
                break;
        }

        if (list != null && list.Count > 0)
        {
            GameObject itemGo = getChild("bg_pop/Item").gameObject;
            UILabel itemLbl = getElement<UILabel>(itemGo.transform, "Label");
            Transform iconTrans = getChild(itemGo.transform, "Icon");
            for (int i = 0, iMax = list.Count; i < iMax; i++)
            {
                // Each clone copies the label text set just before it, so the template's text
                // changes on every pass.
                itemLbl.text = list[i];
                GameObject newItem = Instantiate(itemGo) as GameObject;
                UIUsefulTool.SetGridChild(newItem, table.transform, true);
            }
            UIScrollView scroll = table.transform.parent.GetComponent<UIScrollView>();
            // After 0.1 seconds the table is laid out once. The null check skips this if the table
            // or scroll view is gone by then. Scrolling is turned off after the layout.
            TimerMgr.Instance.AddTimer(() =>
            {
                if (table == null || scroll == null)
                {
                    return false;
                }
                table.Reposition();
                scroll.enabled = false;
                return false;
            }, 0.1f);
        }
    }
    /// <summary>
    /// 处理多语言
    /// </summary>
    protected override void handleLanguage()
    {
    }
    /// <summary>
    /// 移除事件侦听
    /// </summary>
    protected override void removeEventListener()
    {
    }
    /// <summary>
    /// 每次打开界面时执行
    /// </summary>
    protected override void afterFillContent()
    {
        
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    /// <param name="uidata">UI数据</param>
    /// <param name="data">可以是PopData</param>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
}
