/*
 * Shows a material icon by activating the child named after the item's sprite name and, except for
 * spr_magic, setting its sprite and rarity frame from the item's config line. Init_Icon_Color runs
 * the same setup and then tints both the icon and the frame.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIMaterialIcon : MonoBehaviour {
    UISprite spr_con, spr_con_box;
    public void Init_Icon(Materialitem _info)
    {

        // Both the named child and its Box child must exist; the lookups are read without null
        // checks.
        spr_con =  (transform.FindChild(_info.sprite_name) as Transform).GetComponent<UISprite>();
        spr_con_box = (transform.FindChild(string.Format("{0}/{1}", _info.sprite_name, "Box")) as Transform).GetComponent<UISprite>();
        spr_con.gameObject.SetActive(true);
        //如果是漩涡币  不干预具体显示
        if (_info.sprite_name == "spr_magic") { 
               return;
        }
        Dictionary<string, string> _dict = ConfigMgr.Instance.getLine(_info.Matial_id, _info.table_name);

        // A missing icon or rare key throws inside the try and is logged with the id; the frame is
        // then left as it was.
        try
        {
            spr_con.GetComponent<UISprite>().spriteName= _dict["icon"];
            if (_dict.ContainsKey("rare"))
            {
                spr_con_box.GetComponent<UISprite>().spriteName = Utils.GetQ(_dict["rare"]);
                Utils.CreateItemCount(spr_con_box, _dict, false, 0);
            }
        }
        catch
        {
            Log.E("异常错误的id 为{0}", _info.Matial_id);
        }
    }
    public void Init_Icon_Color(Materialitem _info,Color _color) {
        Init_Icon(_info);
        // The tint is applied only when Init_Icon found the sprite.
        if (spr_con != null)
        {   
            spr_con_box.color = _color;
            spr_con.color = _color;
        }
    }
}
