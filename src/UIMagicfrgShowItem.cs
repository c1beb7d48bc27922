/*
 * Fills a four-slot display of item cards. Init must run before anything else, because the
 * constructor only sizes the lists and Init fills them with each slot's item, label, delete button
 * and icon, all hidden. Inits then shows one slot for each card id in order, with its icon and
 * localized name from the magic_item_exp config.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMagicfrgShowItem : MonoBehaviour
{
    List<bool> itemChoice = new List<bool>() { false, false, false, false };
    List<GameObject> m_item;
    List<UILabel> m_lbl_des;
    List<GameObject> m_btn_delate;
    List<UISprite> m_spr_icon;
    Dictionary<uint, GameObject> m_CardList = new Dictionary<uint, GameObject>();
    private bool isComfirm = false;
    private int fragmentcont = 0;
    private int needcont = 0;

    public UIMagicfrgShowItem()
    {
        m_item = new List<GameObject>( 4);
        m_lbl_des = new List<UILabel>( 4);
        m_btn_delate = new List<GameObject>( 4);
        m_spr_icon = new List<UISprite>( 4);
    }
    public void Init(List<uint> cards)
    {
        // Slots item0 to item3 are looked up by name and must all exist under this transform.
        for (int i = 0; i < 4; i++)
        {
            m_item.Add(transform.FindChild("item" + i).gameObject);
            m_lbl_des.Add((m_item[i].transform.FindChild("lbl_des").GetComponent<UILabel>()));
            m_btn_delate.Add(m_item[i].transform.FindChild("btn_delate").gameObject);
            m_spr_icon.Add((m_item[i].transform.FindChild("spr_icon").GetComponent<UISprite>()));
            m_btn_delate[i].SetActive(false);
            m_spr_icon[i].gameObject.SetActive(false);
            m_lbl_des[i].gameObject.SetActive(false);
        }
        Inits(cards);
    }
    void Inits(List<uint> cards)
    {
        // Each card takes the slot with the same index, so more than four cards would index past
        // the four slots.
        for (int i = 0; i < cards.Count; i++)
        {
            Initcard(cards[i], i);
        }
    }
    void Initcard(uint id, int num)
    {
        UIEventListener.Get(m_item[num]).onClick = ButtonClick;
        // Renames the slot to "id_index", for example id 1005 in slot 2 becomes "1005_2".
        m_item[num].name = string.Format("{0}_{1}",id,  num);
        m_spr_icon[num].gameObject.SetActive(true);
        m_spr_icon[num].spriteName = ConfigMgr.Instance.getValue(id, "icon", "magic_item_exp");
        m_lbl_des[num].gameObject.SetActive(true);
        m_lbl_des[num].text = I18N.T(ConfigMgr.Instance.getValue(id, "key_name", "magic_item_exp"));
    }
    public void ButtonClick(GameObject go)
    {

    }
}
