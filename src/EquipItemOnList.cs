/*
 * Represents one equipment entry in a selectable list. It keeps the entry's ids and property
 * dictionaries, raises a click event that carries the entry itself, and shows or hides a check
 * mark in response to equip-change events. Property conversion works as in EquipItem, including
 * its behaviour on repeated property types. Awake tolerates a prefab that lacks the Choice or
 * Grade/Label children.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public class EquipItemOnList : MonoBehaviour
{
    public uint EquipItemInstID = 0;
    public uint EquipItemID = 0;
    internal uint m_itemid = 0;
    public UISprite m_Icon;
    public UISprite m_Side;
    public UISprite OnPress;
    internal UISprite m_check;
    internal UILabel m_level;
    ///主属性.
    public Dictionary<string, int> Dcmain_property = new Dictionary<string, int>();
    //副属性
    public Dictionary<string, int> Dcsub_property = new Dictionary<string, int>();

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
        // The check mark starts hidden and the level label starts blank. Each lookup is skipped
        // when its child is absent, which leaves that field null; later code tests m_check before
        // using it.
        Transform t = transform.FindChild("Choice");
        if (t)
        {
            m_check = t.GetComponent<UISprite>();
            m_check.gameObject.SetActive(false);
        }
        t = transform.FindChild("Grade/Label");
        if (t)
        {
            m_level = t.GetComponent<UILabel>();
            m_level.text = string.Empty;
        }
        UIEventListener.Get(gameObject).onClick = onClickFunc;
    }
    /// <summary>
    /// Passes this entry's own component to the shared click event, so listeners know which list
    /// item was chosen.
    /// </summary>
    void onClickFunc(GameObject ob)
    {
        EventSysteam.RaiseClickEquip(gameObject.GetComponent<EquipItemOnList>());
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// State 1 shows the check only on the entry whose instance id equals equipId. State 2 hides
    /// the check on every entry that is showing it. Any other state does nothing.
    /// </summary>
    void UpEquipState(CoreEvent<EquipChangeData> e)
    {
        EquipChangeData data = e.Data;
        switch (data.state)
        {
            case 1:
                if (e.Data.equipId != EquipItemInstID)
                {
                    return;
                }
                
                if (m_check)
                {
                    m_check.gameObject.SetActive(true);
                }
                break;
            case 2:
                if (m_check && m_check.gameObject.activeSelf)
                {
                    m_check.gameObject.SetActive(false);
                }
                break;
        }
    }
}
