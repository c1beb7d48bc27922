/*
 * Turns a click on this object into a touch-item event that carries the item id and count held in
 * its public fields.
 */
using UnityEngine;

public class AlliItem : MonoBehaviour
{
    public uint Item_ID = 0;
    public int self_count = 0;
    public UISprite m_Icon;
    public UISprite m_Icon_Box;
    public UILabel m_name;
    public UILabel m_NumLable;
    public UISprite Disable;
    public UILabel price;
    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = onClickFunc;
    }
    void onClickFunc(GameObject ob)
    {
        EventSysteam.Raises_TouchItem(Item_ID, self_count);
    }
}
