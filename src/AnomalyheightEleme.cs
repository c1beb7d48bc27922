/*
 * Fills an NGUI grid with rows cloned from the m_Item template, each showing a localized title and
 * a value, then resizes the background sprite to fit them. The dictionary overloads build one row
 * per entry, turning each integer into a percentage and looking up the title under the key with a
 * d_ prefix. The string overload appends a single row whose value text is already formatted.
 * m_ItemCount tracks the rows, so SetElemeBGWidth should run after the rows exist; it sizes the
 * background and sets NextElemePosY for placing the next block below.
 */
using UnityEngine;
using System.Collections.Generic;

public class AhPropertyItem :MonoBehaviour
{
    public UILabel TitleInfoLable;
    public UILabel valueLable;
    public  struct ShowInfo
    {
        public string TitleInfo;
        public string value;
    }
}

public class AnomalyheightEleme : MonoBehaviour
{
    /// <summary>
    /// Height of one grid row, used by SetElemeBGWidth to turn row counts into pixels.
    /// </summary>
    public int UIGrid_CellHeight;
    public int  ElemeTopHeight;
    /// <summary>
    /// Number of rows the background sprite was designed for; its height minus this many rows gives
    /// the fixed padding.
    /// </summary>
    public int ModelUIm_ItemCount;
    public AhPropertyItem m_Item;
    public UIGrid Item_Parent;
    public UISprite ElemeBG;
    public UILabel TitleType;
    public UILabel TitleInfo;
    public UISprite TitleInfo_bg;

    public  int m_ItemCount;

    /// <summary>
    /// Bottom offset of this block, valid after SetElemeBGWidth, for positioning whatever follows
    /// it.
    /// </summary>
    public int NextElemePosY;

    public void StartCreatItem(Dictionary<string,int> InfoGroup)
    {
        // Assigns rather than adds, so a count left by earlier calls is replaced.
        m_ItemCount = InfoGroup.Count;
        foreach (var item in InfoGroup)
        {
            GameObject go = UnityEngine.Object.Instantiate(m_Item.gameObject) as GameObject;
            go.transform.parent = Item_Parent.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            // Integers are divided by 100, so 1250 shows as 12.5%. The title key is the dictionary
            // key with d_ in front, so key x looks up d_x.
            float value = item.Value / 100.0f;
            string nu = string.Format("{0}{1}",value,"%");
            string value_resout = string.Format("{0}{1}","d_",item.Key);
            go.GetComponent<AhPropertyItem>().TitleInfoLable.text = I18N.T(value_resout);
            go.GetComponent<AhPropertyItem>().valueLable.text = nu;
        }
        // Asks the NGUI grid to lay out its children on its next update, since every clone was
        // placed at the origin.
        Item_Parent.repositionNow = true;
    }

    public void StartCreatItem(string resout, string value_resout)
    {
        // Increments so that single rows can be appended after a dictionary fill.
        m_ItemCount++;
        GameObject go = UnityEngine.Object.Instantiate(m_Item.gameObject) as GameObject;
        go.transform.parent = Item_Parent.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<AhPropertyItem>().TitleInfoLable.text =I18N.T(resout);
        go.GetComponent<AhPropertyItem>().valueLable.text = value_resout;
        Item_Parent.repositionNow = true;
    }

    public void SetElemeBGWidth()
    {
        int bgHeight = ElemeBG.height;
        int modelHeight = UIGrid_CellHeight * ModelUIm_ItemCount;
        int curHeight = UIGrid_CellHeight *  m_ItemCount;
        // Keeps the padding and swaps the row area: cell 40, model count 2 and background 120 give
        // padding 40, so 5 rows give 240. It expects ElemeBG to still have the height it was
        // designed with for ModelUIm_ItemCount rows.
        ElemeBG.height = curHeight + (bgHeight - modelHeight);

        NextElemePosY = ElemeBG.height + ElemeTopHeight;
    }

    public void CreatItemAndSetJobPropertyColor(Dictionary<string, int> InfoGroup, Dictionary<string, int> NoJob_InfoGroup)
    {
        // Counts both groups so that SetElemeBGWidth sizes the background for every row.
        m_ItemCount = InfoGroup.Count + NoJob_InfoGroup.Count;
        foreach (var item in InfoGroup)
        {
            GameObject go = UnityEngine.Object.Instantiate(m_Item.gameObject) as GameObject;
            go.transform.parent = Item_Parent.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            float value = item.Value / 100.0f;
            string nu = string.Format("{0}{1}", value, "%");
            string value_resout = string.Format("{0}{1}", "d_", item.Key);
            go.GetComponent<AhPropertyItem>().TitleInfoLable.text = I18N.T(value_resout);
            go.GetComponent<AhPropertyItem>().valueLable.text = nu;
        }

        // Entries of the second group are built the same way but drawn grey, after all entries of
        // the first group.
        foreach (var item in NoJob_InfoGroup)
        {
            GameObject go = UnityEngine.Object.Instantiate(m_Item.gameObject) as GameObject;
            go.transform.parent = Item_Parent.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            float value = item.Value / 100.0f;
            string nu = string.Format("{0}{1}", value, "%");
            string value_resout = string.Format("{0}{1}", "d_", item.Key);
            go.GetComponent<AhPropertyItem>().TitleInfoLable.text = I18N.T(value_resout);
            go.GetComponent<AhPropertyItem>().valueLable.text = nu;
            go.GetComponent<AhPropertyItem>().TitleInfoLable.color=Color.grey;
            go.GetComponent<AhPropertyItem>().valueLable.color = Color.grey;
        }

        Item_Parent.repositionNow = true;
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
