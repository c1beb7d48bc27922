/*
 * Holds one equipment slot's display sprites and identifiers, and keeps the item's main and sub
 * properties as name-to-value dictionaries rebuilt from server property lists. Awake binds two
 * child sprites by path, so the prefab needs children named AddTo and spot.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public class EquipItem : MonoBehaviour
{
    public uint IsEquipInAvata = 0;
    public uint EquipItemInstID = 0;
    public uint EquipItemID = 0;
    public EquipPos Pos;
    internal uint m_ItemId = 0;
    public UISprite m_Icon;
    public UISprite m_Side;
    public UISprite OnPress;
    internal UISprite m_AddTo;
    internal UISprite m_Spot;
    public HeroMgr.ItemEquipmentType type;
    ///主属性.
    public Dictionary<string, int> Dcmain_property = new Dictionary<string, int>();
    //副属性
    public Dictionary<string, int> Dcsub_property = new Dictionary<string, int>();

    /// <summary>
    /// Both dictionaries are emptied first, then refilled in list order. A repeated propertytype
    /// within one list makes Dictionary.Add throw, which leaves that dictionary partly filled. A
    /// null list throws when Count is read.
    /// </summary>
    public void rechangeProData(List<EquipProperty> main_property, List<EquipProperty> sub_property)
    {
        Dcmain_property.Clear();
        Dcsub_property.Clear();
        //转换主属性群
        if (main_property.Count>0)
        {
            foreach (EquipProperty pr in main_property)
            {
                Dcmain_property.Add(pr.propertytype, pr.value);
            }
        }
        //转换副属性群
        if (sub_property.Count>0)
        {
            foreach (EquipProperty pr in sub_property)
            {
                Dcsub_property.Add(pr.propertytype, pr.value);
            }
        }
    }

    void Awake()
    {
        m_AddTo = transform.FindChild("AddTo").GetComponent<UISprite>();
        m_Spot = transform.FindChild("spot").GetComponent<UISprite>();
    }
}
