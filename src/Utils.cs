/*
 * Static helpers for an NGUI-based Unity game. They pack and unpack grid positions as strings, map
 * quality values to sprite names and set render queues. They also build count and corner badges on
 * item icons, toggle scene cameras and objects, and send protobuf requests to the game server.
 * Every badge overload ends in the five-argument CreateItemCount, which defers its work to a
 * TimerMgr callback that clears the icon, clones it and a label template into badges, then calls
 * CreateCorner. Two static caches are filled on first use and then reused: the label template for
 * badges and the pay table for ReqBuyGold.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Linq;

using DG.Tweening;
using proto.new_message;

public static class Utils
{
    /// <summary>
    /// Label found under the main menu page the first time a badge is built, then reused as the
    /// template cloned for every count label.
    /// </summary>
    private static Transform _lbl;
    /// <summary>
    /// Pay table rows keyed by pay id, each row a column-to-value map; loaded on the first
    /// ReqBuyGold call and kept afterwards.
    /// </summary>
    private static Dictionary<string, Dictionary<string, string>> _payPointData;
    #region 类型、行、列 -> pos
    /// <summary>
    /// Type digits followed by row and col, each zero-padded to two digits: type 3, row 5, col 12
    /// gives "30512". Row and col must stay within 0–99 for GetRow, GetCol and GetTp to read them
    /// back from fixed positions.
    /// </summary>
    public static string GetPos(int type, int row, int col)
    {
        return type.ToString() + row.ToString().PadLeft(2, '0') + col.ToString().PadLeft(2, '0');
    }
    /// <summary>
    /// 从pos中获取row
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static int GetRow( string pos )
    {
        // Takes the two characters before the last two: "30512" gives "05", parsed as 5.
        return int.Parse( pos.Substring( pos.Length-4, 2 ));
    }
    /// <summary>
    /// 从pos中获取col
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static int GetCol( string pos )
    {
        // Takes the last two characters: "30512" gives 12.
        return int.Parse( pos.Substring( pos.Length-2 ));
    }
    /// <summary>
    /// 从pos中获取type
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static int GetTp( string pos )
    {
        // Everything before the last four characters, so type may have any number of digits:
        // "1230512" gives 123; a four-character pos leaves an empty string, which int.Parse
        // rejects.
        return int.Parse( pos.Substring( 0, pos.Length-4 ));
    }
    #endregion

    #region 品质值 => item
    /// <summary>
    /// Reading Renderer.material gives this renderer its own material instance, so the queue change
    /// does not reach other renderers sharing the material.
    /// </summary>
    public static void SetQ(Renderer render,int q)
    {
        if (render.material != null)
        {
            render.material.renderQueue = q;
        }
    }
    /// <summary>
    /// Only a MeshRenderer on the transform itself is affected; without one the call does nothing.
    /// </summary>
    public static void SetQ(Transform trans, int q) 
    {
        MeshRenderer render = trans.GetComponent<MeshRenderer>();
        if (render != null)
        {
            SetQ(render, q);
        }
    }
    /// <summary>
    /// Does nothing when no child with that name is found.
    /// </summary>
    public static void SetQ(Transform trans, string child, int q) 
    {
        Transform t = trans.FindChild(child);
        if (t)
            SetQ(t, q);
    }
    #endregion
    /// <summary>
    /// 根据品质返回图片名称
    /// </summary>
    public static string GetQ(string quality)
    {
        if (quality == "1")
        {
            return "ItemBack_White";
        }
        else if (quality == "2")
        {
            return "ItemBack_Green";
        }
        else if (quality == "3")
        {
            return "ItemBack_Blue";
        }
        else if (quality == "4")
        {
            return "ItemBack_Violet";
        }
        else if (quality == "5")
        {
            return "ItemBack_Orange";
        }
        else if ( quality == "6" )
        {
            return "ItemBack_Red";
        }
        else
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// 根据品质值获取装备图片名称
    /// </summary>
    public static string GetEquipQ(UInt32 quality)
    {
        switch (quality)
        {
            case (uint)QualityType.QType_White:
                return "equip_white";
            case (uint)QualityType.QType_Green:
                return "equip_green";
            case (uint)QualityType.QType_Blue:
                return "equip_blue";
            case (uint)QualityType.QType_Violet:
                return "equip_purple";
            case (uint)QualityType.QType_Orange:
                return "equip_orange";
            case (uint)QualityType.QType_Red:
                return "equip_red";
            default:
                return "equip_white";
        }
    }

     /// <summary>
     /// Adds 33 to the quality: quality 2 gives "forge_35".
     /// </summary>
     public static string GetEquipQKey(UInt32 quality)
    {
        return string.Format("forge_{0}", 33 + quality);
    }
    #region 带数量物品创建
    /// <summary>
    /// Nothing is built unless data has "left_corner". A missing "value" passes an empty count,
    /// which drops only the count label; the have-count badge and corner are still built.
    /// </summary>
    public static void CreateItemCount(Component p, Dictionary<string, string> data, string quality, UInt32 cnt)
    {
        if (data.ContainsKey("left_corner"))
        {
            if (data.ContainsKey("value"))
            {
                CreateItemCount(p, data["value"], quality, cnt, data["left_corner"]);
            }
            else
            {
                CreateItemCount(p, string.Empty, quality, cnt, data["left_corner"]);
            }
        }
    }

    /// <summary>
    /// Clones p with depth raised by 10 so it draws on top, then anchors it to p's left and bottom
    /// edges. Right is 40*scaleX past p's left and top is 40*scaleY above p's bottom, so a 90x90
    /// icon gets a 40x40 corner. Children copied by the clone are removed at the end. A null or
    /// empty left_corner adds nothing.
    /// </summary>
    static void CreateCorner(Component p, string left_corner, float scaleX, float scaleY)
    {
        if (string.IsNullOrEmpty(left_corner))
            return;
        GameObject goCorner = UnityEngine.Object.Instantiate(p.gameObject) as GameObject;
        if (!goCorner)
            return;
        UIWidget corner_widget = goCorner.GetComponent<UIWidget>();
        UISprite corner_sprite = goCorner.GetComponent<UISprite>();
        corner_sprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
        corner_widget.depth += 10;
        goCorner.name = "corner_bg";
        goCorner.transform.SetParent(p.transform,false);
        var cor = goCorner.GetComponent<UISprite>();
        cor.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
        cor.SetAnchor(cor.transform.parent.gameObject, 0, 0, 0, 0);
        cor.rightAnchor.Set(0f, 40 * scaleX);
        cor.topAnchor.Set(0f, 40 * scaleY);
        corner_sprite.spriteName = left_corner;
        goCorner.transform.RemoveAllChildImmediate();
    }
    /// <summary>
    /// When showHaveCnt is false the count is 0, so no have-count badge is built.
    /// </summary>
    public static void CreateItemCount(Component p, Dictionary<string, string> data, string quality, bool showHaveCnt = false, uint id = 0)
    {
        CreateItemCount(p, data, quality, showHaveCnt ? ItemMgr.Instance.GetHaveCountByItemID_Bag(id) : 0);
    }
    /// <summary>
    /// Quality comes from data["rare"]; a missing key throws KeyNotFoundException.
    /// </summary>
    public static void CreateItemCount(Component p, Dictionary<string, string> data, bool showHaveCnt = false, uint id = 0)
    {
        CreateItemCount(p, data, data["rare"], showHaveCnt, id);
    }
    public static void CreateItem_NeeSowCount(Component p, Dictionary<string, string> data, int _count)
    {
        CreateItemCount(p, data, data["rare"], (UInt32)_count);
    }
    /// <summary>
    /// Work runs later in a TimerMgr callback scheduled with 0.1, and stops if p has been destroyed
    /// by then. Sizes scale against a 90-unit base: a 180-wide icon gives scaleX 2, doubling
    /// offsets and font sizes.
    /// </summary>
    public static void CreateItemCount(Component p, string cnt, string quality, UInt32 cnt2, string left_corner)
    {
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!p)
                return false;
            float scaleX = (p.GetComponent<UIWidget>().width / 90f);
            float scaleY = (p.GetComponent<UIWidget>().height / 90f);
            // Removes every existing child, iterating backwards so indices stay valid; repeat
            // calls replace earlier badges instead of stacking them, and later clones of p start
            // without them.
            int temp = p.transform.childCount;
            for (int i = temp - 1; i >= 0; i--)
            {
                UnityEngine.Object.DestroyImmediate(p.transform.GetChild(i).gameObject);
            }
            // Reassigns the captured parameter, e.g. "3" becomes "ItemBack_Blue2".
            quality = GetQ(quality) + "2";
            if (_lbl == null)
            {
                _lbl = UIMgr.Instance.GetPage(EUIPage.UI_MainMenu).UIGo.transform.FindChild("Top/Resource/btn_Food/lbl_Count");
            }
            //生成数量label
            if (!string.IsNullOrEmpty(cnt)
                && quality.StartsWith("ItemBack_"))
            {
                // The background is a clone of p itself, inheriting its sprite and size; p has no
                // children at this point.
                GameObject goCnt = UnityEngine.Object.Instantiate(p.gameObject) as GameObject;
                if (!goCnt)
                    return false;
                UIWidget widget = goCnt.GetComponent<UIWidget>();
                UISprite cnt_sprite = goCnt.GetComponent<UISprite>();
                UnityEngine.Transform tf = null;
                // Passing a null transform clears anchoring so the manual position and size below
                // hold.
                cnt_sprite.SetAnchor(tf);
                cnt_sprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
                widget.depth += 10;
                goCnt.name = "cnt_bg";
                goCnt.transform.parent = p.transform;
                // Places the strip 17% of p's height above its centre: 15.3 units for a 90-high
                // icon.
                goCnt.transform.localPosition = new Vector3(0f, 0.17f * p.GetComponent<UIWidget>().height, 0f);
                goCnt.transform.localScale = Vector3.one;
                //设置蓝底属性
                cnt_sprite.height = Mathf.RoundToInt(22f * scaleY);
                cnt_sprite.width = cnt_sprite.width - 10;
                cnt_sprite.spriteName = quality;
                //设置cnt
                GameObject goCntCustom = UnityEngine.Object.Instantiate(_lbl.gameObject) as GameObject;
                // Destroys the half-built background before giving up.
                if (!goCntCustom)
                {
                    UnityEngine.Object.DestroyImmediate(goCnt);
                    return false;
                }
                UnityEngine.Transform trans = goCntCustom.transform;
                trans.name = "Cnt";
                UIWidget trans_widget = trans.GetComponent<UIWidget>();
                trans_widget.pivot = UIWidget.Pivot.Center;
                // Draws the text above its background.
                trans_widget.depth = widget.depth + 10;
                trans.transform.parent = goCnt.transform;
                trans.transform.localScale = Vector3.one;
                trans.transform.localPosition = Vector3.zero;
                UILabel label = trans.GetComponent<UILabel>();
                label.text = cnt;
                label.fontSize = Mathf.RoundToInt(20f * scaleY);
                label.color = Color.white;
                label.effectStyle = UILabel.Effect.Outline;
                label.effectColor = new Color(0.57254905f, 0.1764706f, 0.047058824f);
                label.effectDistance = Vector2.one;
                label.gradientTop = new Color(1f, 0.5568628f, 0f);
                label.gradientBottom = new Color(1f, 0.972549f, 0f);
                label.applyGradient = true;
            }
            // The have-count badge is built only for a positive count.
            if (cnt2 > 0)
            {
                GameObject goCntHave = UnityEngine.Object.Instantiate(p.gameObject) as GameObject;
                if (!goCntHave)
                    return false;
                // p now holds the cnt_bg child, so this clone carries a copy of it, removed here.
                temp = goCntHave.transform.childCount;
                for (int i = temp - 1; i >= 0; i--)
                {
                    UnityEngine.Object.DestroyImmediate(goCntHave.transform.GetChild(i).gameObject);
                }
                UIWidget widget = goCntHave.GetComponent<UIWidget>();
                widget.depth += 1;
                goCntHave.name = "cntHave_bg";
                goCntHave.transform.parent = p.transform;
                // For a 90-high icon this is y = -34.
                goCntHave.transform.localPosition = new Vector3(0f, (22 - widget.height) / 2f, 0f);	//调整位置如上显示
                goCntHave.transform.localScale = Vector3.one;
                //设置蓝底属性
                UISprite cnt_sprite = goCntHave.GetComponent<UISprite>();
                cnt_sprite.height = Mathf.RoundToInt(18f * scaleY);
                cnt_sprite.width = widget.width - 10;
                cnt_sprite.spriteName = "ItemBack_Have";
                cnt_sprite.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
                // Anchors the strip to p: left edge 40 in from p's left, right at p's right,
                // bottom at p's bottom, and top 20*scaleY above it. On 90x90 it spans x 40–90 and
                // is 20 tall. Switching to OnStart afterwards resolves the anchors once instead of
                // every frame.
                cnt_sprite.SetAnchor(cnt_sprite.transform.parent.gameObject, 0, 0, 0, 0);
                cnt_sprite.leftAnchor.Set(0f, 40);
                cnt_sprite.topAnchor.Set(0f, 20 * scaleY);
                cnt_sprite.updateAnchors = UIRect.AnchorUpdate.OnStart;
                //设置cnt
                GameObject goCntCustom = UnityEngine.Object.Instantiate(_lbl.gameObject) as GameObject;
                if (!goCntCustom)
                {
                    UnityEngine.Object.DestroyImmediate(goCntHave);
                    return false;
                }
                UnityEngine.Transform trans = goCntCustom.transform;
                trans.name = "HaveCnt";
                UIWidget trans_widget = trans.GetComponent<UIWidget>();
                // Right pivot with a right offset of -10 on the anchor below ends the text 10
                // units inside the strip's right edge.
                trans_widget.pivot = UIWidget.Pivot.Right;
                trans_widget.depth = widget.depth + 15;
                trans.transform.parent = goCntHave.transform;
                trans.transform.localScale = Vector3.one;
                trans.transform.localPosition = Vector3.zero;
                UILabel label = trans.GetComponent<UILabel>();
                label.text = cnt2.ToString();
                label.fontSize = Mathf.RoundToInt(16f * scaleY);
                label.color = new Color(0.764705896f, 0.764705896f, 0.764705896f);
                label.updateAnchors = UIRect.AnchorUpdate.OnStart;
                label.width = widget.width + 15;
                label.height = 20;
                label.SetAnchor(label.transform.parent.gameObject, 0, 0, -10, 0);
                // Applies the anchors at once instead of waiting for the next update.
                label.UpdateAnchors();
            }
            // Runs last; the corner clone copies the badges just added and then strips them.
            CreateCorner(p, left_corner, scaleX, scaleY);
            return false;
        },0.1f);
    }

    /// <summary>
    /// Same as the data-based overloads, but the count text and corner sprite are passed directly.
    /// </summary>
    public static void CreateItemCounts(Component p, string cnt, string quality, string left_corner, bool showHaveCnt = false, uint id = 0)
    {
        CreateItemCount(p, cnt, quality, showHaveCnt ? ItemMgr.Instance.GetHaveCountByItemID_Bag(id) : 0, left_corner);
    }

    #endregion

    /// <summary>
    /// 设置摄像机可见性
    /// </summary>
    /// <param name="visible"></param>
    public static void SetCameraVisible(bool visible)
    {
        UnityEngine.GameObject go = GameObject.Find("AllianceCamera");
        if (go)
        {
            go.GetComponent<Camera>().enabled = visible;
        }

        go = GameObject.Find("Main Camera");
        if (go)
        {
            go.GetComponent<Camera>().enabled = visible;
        }

        if (CitySceneMgr.Instance.mCity)
        {
            CitySceneMgr.Instance.mCity.gameObject.SetActive(visible);
        }

        if(UIMgr.Instance.KindomMapLabel_Root != null)
        {
            UIMgr.Instance.KindomMapLabel_Root.gameObject.SetActive(visible);
        }

        if (AllianceSceneMgr.Instance.m_AllianceBuild)
        {
            AllianceSceneMgr.Instance.m_AllianceBuild.SetActive(visible);
        }

        if (AllianceSceneMgr.Instance.m_AllianceCastle)
        {
            AllianceSceneMgr.Instance.m_AllianceCastle.SetActive(visible);
        }

        if (UIMgr.Instance.GetPage(EUIPage.UI_Kingdom) != null)
        {
            if (visible)
            {
                UIMgr.Instance.Show(EUIPage.UI_Kingdom);
            }
            else
            {
                UIMgr.Instance.Hide(EUIPage.UI_Kingdom);
            }
        }

    }

    /// <summary>
    /// 开魔盒
    /// </summary>
    /// <param name="type">盒子类型</param>
    /// <param name="id">魔盒id</param>
    /// <param name="call">回调</param>
    public static void ReqOpenBox(BoxType type, UInt32 id, NetCall call)
    {
        var req = new c2s_Open_Magic_Box_Request();
        req.type = (int)type;
        req.box_Id = id;
        var bytes = Serialize.GetProtocolBuffer<c2s_Open_Magic_Box_Request>(req);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Open_Magic_Box_Request, bytes, call);
    }

    /// <summary>
    /// 战斗指引
    /// </summary>
    public static void BattleGuide()
    {
    }

    /// <summary>
    /// 请求礼包列表信息
    /// </summary>
    public static void ReqGetGiftList(NetCall call)
    {
        var req = new c2s_get_gift_list_request();
        req.user_id = (uint)DataMgr.Instance.UserData.UserID;
        var bytes = Serialize.GetProtocolBuffer<c2s_get_gift_list_request>(req);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_gift_list_request, bytes, call);
    }

    /// <summary>
    /// 通用礼包购买
    /// </summary>
    public static void ReqBuyGold(UInt32 id, NetCall call)
    {
        if (_payPointData == null)
        {
            _payPointData = ConfigMgr.Instance.getTable(FenvebexSDKExtend.GetPayTable(FenvebexSDK.Instance));
        }
        var key1 = _payPointData.FirstOrDefault(item => item.Value.ContainsValue(id + string.Empty)).Key;
        var req = new c2s_buy_gift_request();
        req.payid = uint.Parse(key1);
        var bytes = Serialize.GetProtocolBuffer<c2s_buy_gift_request>(req);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_buy_gift_request, bytes, call);
    }

    /// <summary>
    /// Sends an empty state request with no callback, so no reply is handled here.
    /// </summary>
    public static void ReqWorldBoss()
    {
        var req = new c2s_WorldBoss_State_request();
        var bytes = Serialize.GetProtocolBuffer<c2s_WorldBoss_State_request>(req);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_WorldBoss_State_request, bytes, null);
    }
}
