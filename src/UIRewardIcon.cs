/*
 * Shows a reward icon the way UIMaterialIcon does, except that material ids up to 6 take their
 * sprite from the icon_show column instead of icon. UICommonReWard adds this to each reward icon
 * it creates.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIRewardIcon : MonoBehaviour {
    UISprite spr_con, spr_con_box;
    public void Init_Icon(Materialitem _info)
    {
        spr_con =  (transform.FindChild(_info.sprite_name) as Transform).GetComponent<UISprite>();
        spr_con_box = (transform.FindChild(string.Format("{0}/{1}", _info.sprite_name, "Box")) as Transform).GetComponent<UISprite>();
        spr_con.gameObject.SetActive(true);
        //如果是漩涡币  不干预具体显示
        if (_info.sprite_name == "spr_magic") { 
               return;
        }
        Dictionary<string, string> _dict = ConfigMgr.Instance.getLine(_info.Matial_id, _info.table_name);

        try
        {
            // Example: id 3 reads icon_show, id 7 reads icon.
            if (_info.Matial_id <= 6)
            {
                spr_con.GetComponent<UISprite>().spriteName = _dict["icon_show"];
            }
            else {
                spr_con.GetComponent<UISprite>().spriteName = _dict["icon"];
            }
     
            // The rarity frame and the count are set only when the config line has a rare column.
            if (_dict.ContainsKey("rare"))
            {
                spr_con_box.GetComponent<UISprite>().spriteName = Utils.GetQ(_dict["rare"]);
                Utils.CreateItemCount(spr_con_box, _dict, false, 0);
            }
        }
        catch
        {
            // Reached when a needed column is missing; the id is logged and the rest is skipped.
            Log.E("异常错误的id 为{0}", _info.Matial_id);
        }
    }
    public void Init_Icon_Color(Materialitem _info,Color _color) {
        Init_Icon(_info);
        if (spr_con != null)
        {   
            spr_con_box.color = _color;
            spr_con.color = _color;
        }
    }
}
