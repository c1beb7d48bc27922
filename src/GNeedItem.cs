/*
 * Shows one resource requirement row in the hiring page: an icon and title for a resource kind,
 * the required total against what the current castle holds, and either a done mark or a button
 * that opens that resource's list page. Each row subscribes on Awake to the selected-count
 * broadcast and the page refresh event, and unsubscribes on OnDestroy. A count change multiplies
 * the per-unit cost by the selection; a refresh event re-reads the owned amount. Either path ends
 * in UpdataLableShow, which also writes the row's met or unmet state into the shared
 * EmployBarianMgr.IsResNeedAchieveGroup.
 */
using UnityEngine;
public class GNeedItem : MonoBehaviour
{
    /// <summary>
    /// Numeric resource kind set by the creating page (1 to 5); every branch compares it with the
    /// int value of a NeedResyType member, so a branch only matches when those values line up.
    /// </summary>
    public int typeID;

    public UISprite ICcon;

    //名称：
    public UILabel Title;
    public UILabel lbl_Content;

    public UISprite spr_GOk;

    public UIButton getButton;

    /// <summary>
    /// Amount the castle holds, written by the creating page and re-read in OnRefreshResource.
    /// </summary>
    public long my_HaveCount = 0;

    /// <summary>
    /// Per-unit cost, filled from Sub_NeedResNum in UpdataLableShow; SetInfo compares against
    /// whatever it holds at that moment.
    /// </summary>
    public int Need_Count = 0;

    public EmployBarianMgr.NeedResyType NeedResyType;

    /// <summary>
    /// Last selected hire count from the broadcast, used as the multiplier for the required total.
    /// </summary>
    private int changeValue;
    /// <summary>
    /// Each instantiated row runs this and holds its own handlers, so every row reacts to each
    /// broadcast independently.
    /// </summary>
    public void Awake()
    {
        EventSysteam.Rechange_EmploySelectValue += Rechange_EmploySelectValueFunc;
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_UPDATE_EMPLOYPAGE, OnRefreshResource);
    }
    public void OnDestroy()
    {
        EventSysteam.Rechange_EmploySelectValue -= Rechange_EmploySelectValueFunc;
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_UPDATE_EMPLOYPAGE, OnRefreshResource);
    }
    void Rechange_EmploySelectValueFunc(int value)
    {
        changeValue = value;
        UpdataLableShow();

    }
    public void AddButtonEvent()
    {
        UIEventListener.Get(getButton.gameObject).onClick = getButtonFunc;
    }
    /// <summary>
    /// Maps typeID to the matching Res_Type name and opens the resource list page with it; an
    /// unmatched typeID leaves the string empty and nothing opens.
    /// </summary>
    void getButtonFunc(GameObject ob)
    {
        string resInfo = string.Empty;
        if(typeID==(int)EmployBarianMgr.NeedResyType.food)
        {
            resInfo = Res_Type.food.ToString();
        }
        if (typeID == (int)EmployBarianMgr.NeedResyType.wood)
        {
            resInfo = Res_Type.wood.ToString();
        }
        if (typeID == (int)EmployBarianMgr.NeedResyType.stone)
        {
            resInfo = Res_Type.stone.ToString();
        }
        if (typeID == (int)EmployBarianMgr.NeedResyType.iron)
        {
            resInfo = Res_Type.iron.ToString();
        }
        if (typeID == (int)EmployBarianMgr.NeedResyType.sliver)
        {
            resInfo = Res_Type.sliver.ToString();
        }
        if (resInfo!=string.Empty)
        {
            UIMgr.Instance.Open(EUIPage.UI_ResourseList, resInfo);
        }
    }

    /// <summary>
    /// Rows of kind None ignore refreshes; otherwise the owned amount is re-read from the castle
    /// found by DataMgr.CCastleGuid.
    /// </summary>
    void OnRefreshResource(CoreEvent<int> e)
    {
        if (NeedResyType == EmployBarianMgr.NeedResyType.None)
        {
            return;
        }
        // Only event data equal to 3 triggers the reload and redraw; other values are ignored.
        if (e.Data == 3)
        {
            if (NeedResyType == EmployBarianMgr.NeedResyType.food)
            {
                my_HaveCount = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_food.CurrentNum;
            }

            if (NeedResyType == EmployBarianMgr.NeedResyType.wood)
            {
                my_HaveCount = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_wood.CurrentNum;
            }
            if (NeedResyType == EmployBarianMgr.NeedResyType.stone)
            {
                my_HaveCount = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_stone.CurrentNum;
            }
            if (NeedResyType == EmployBarianMgr.NeedResyType.iron)
            {
                my_HaveCount = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_iron.CurrentNum;
            }
            if (NeedResyType == EmployBarianMgr.NeedResyType.sliver)
            {
                my_HaveCount = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_sliver.CurrentNum;
            }
            UpdataLableShow();
        }
    }

    /// <summary>
    /// Picks the icon sprite and the localized title from typeID, not from the parameter, and only
    /// stores the parameter in NeedResyType for refresh handling.
    /// </summary>
    public void SetInfo(EmployBarianMgr.NeedResyType needResyType)
    {
        NeedResyType = needResyType;
        string iconName = string.Empty;
        if(typeID == (int)EmployBarianMgr.NeedResyType.food)
        {
            iconName = "Need_Food";
            Title.text = I18N.T("45");
        }
        if (typeID == (int)EmployBarianMgr.NeedResyType.wood)
        {
            iconName = "Need_Wood";
            Title.text = I18N.T("46");
        }
        if (typeID == (int)EmployBarianMgr.NeedResyType.stone)
        {
            iconName = "Need_Stone";
            Title.text = I18N.T("47");
        }
        if (typeID == (int)EmployBarianMgr.NeedResyType.iron)
        {
            iconName = "Need_Iron";
            Title.text = I18N.T("48");
        }
        if (typeID == (int)EmployBarianMgr.NeedResyType.sliver)
        {
            iconName = "Need_Silver";
            Title.text = I18N.T("49");
        }
        ICcon.spriteName = iconName;

        // Compares against Need_Count unmultiplied; the selection-based total is drawn later by
        // UpdataLableShow.
        if(my_HaveCount >= Need_Count)
        {
            string str = string.Format("[{0}]{1}{2}{3}[-]", "381600", Need_Count.ToString("N0"), "/", my_HaveCount.ToString("N0"));
            lbl_Content.text = str;
            spr_GOk.gameObject.SetActive(true);
            getButton.gameObject.SetActive(false);
            // Only updates keys already in the group; a missing key is not added, so it never
            // blocks hiring.
            if (EmployBarianMgr.Instance.IsResNeedAchieveGroup.ContainsKey(typeID))
            {
                EmployBarianMgr.Instance.IsResNeedAchieveGroup[typeID] = true;
            }
        }
        else
        {
            string str = string.Format("[{0}]{1}[-][{2}]{3}{4}[-]", "FF2200", Need_Count.ToString("N0"), "381600", "/", my_HaveCount.ToString("N0"));
            lbl_Content.text = str;
            spr_GOk.gameObject.SetActive(false);
            getButton.gameObject.SetActive(true);

            if (EmployBarianMgr.Instance.IsResNeedAchieveGroup.ContainsKey(typeID))
            {
                EmployBarianMgr.Instance.IsResNeedAchieveGroup[typeID] = false;
            }
        }
    }

    /// <summary>
    /// Example: cost 500 per unit with 20 selected gives 10,000, shown as "10,000/owned" with N0
    /// separators; if Sub_NeedResNum lacks this kind, the row is left unchanged.
    /// </summary>
    public void UpdataLableShow()
    {
        if (EmployBarianMgr.Instance.Sub_NeedResNum.ContainsKey((EmployBarianMgr.NeedResyType)typeID))
        {
            Need_Count = (int)EmployBarianMgr.Instance.Sub_NeedResNum[(EmployBarianMgr.NeedResyType)typeID];
            int Need_reall_count = Need_Count * changeValue;
            // Also records in IsResNeedAchieveGroup whether the total is covered, for keys already
            // present there, so the hire check follows the chosen amount.
            if (my_HaveCount >= Need_reall_count)
            {
                string str = string.Format("[{0}]{1}{2}{3}[-]", "381600", Need_reall_count.ToString("N0"), "/", my_HaveCount.ToString("N0"));
                lbl_Content.text = str;
                spr_GOk.gameObject.SetActive(true);
                getButton.gameObject.SetActive(false);
                if (EmployBarianMgr.Instance.IsResNeedAchieveGroup.ContainsKey(typeID))
                {
                    EmployBarianMgr.Instance.IsResNeedAchieveGroup[typeID] = true;
                }
            }
            else
            {
                // The required figure gets its own color tag, separate from the slash and owned
                // amount.
                string str = string.Format("[{0}]{1}[-][{2}]{3}{4}[-]", "FF2200", Need_reall_count.ToString("N0"), "381600", "/", my_HaveCount.ToString("N0"));
                lbl_Content.text = str;
                spr_GOk.gameObject.SetActive(false);
                getButton.gameObject.SetActive(true);
                if (EmployBarianMgr.Instance.IsResNeedAchieveGroup.ContainsKey(typeID))
                {
                    EmployBarianMgr.Instance.IsResNeedAchieveGroup[typeID] = false;
                }
            }
        }

    }
}
