/*
 * Runs the kingdom thumbnail map. It places tags for the king's center, the camera center, the
 * player's castle and league positions by converting tile coordinates into positions around its
 * own transform. A click on empty map space becomes a debounced jump to that tile, which then
 * closes the thumbnail view and restores the kingdom UI.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThumbnailMgr : MonoBehaviour
{
    static ThumbnailMgr m_Instance;
    public static ThumbnailMgr Instance
    {
        get
        {
            return m_Instance;
        }
    }
    public GameObject m_Res_pic;
    public List<GameObject> m_Member_list;
    public GameObject m_League_tag = null;

    const int Cell = 1024;

    private int pos_x;
    private int pos_y;

    int testnum = 0;
	/// <summary>
	/// Registers the singleton, then hides its own object.
	/// </summary>
	void Start () {
        m_Instance = this;
        m_Res_pic = transform.FindChild("SuoLueTu_ZiYuanDai").gameObject;

        gameObject.SetActive(false);
	}

    public void InitTag()
    {
        // Tags are cleared before new ones are added, so repeated calls don't stack; the king tag
        // is fixed at tile 512_512 on the map center.
        Instance.m_Member_list.Clear();
        m_League_tag = null;
        UIMgr.Instance.ClearThumbTag();
        UIMgr.Instance.SetThumbnailTag(EThumbnailTag.King, "512_512", transform.position,182);
        string str = KindomSceneMgr.Instance.m_CameraDrag.CenterPositionX.ToString() + "_" + KindomSceneMgr.Instance.m_CameraDrag.CenterPositionY.ToString();
        UIMgr.Instance.SetThumbnailTag(EThumbnailTag.Mouse, str, Get_Thumbnail_Pos(KindomSceneMgr.Instance.m_CameraDrag.CenterPositionX, KindomSceneMgr.Instance.m_CameraDrag.CenterPositionY),64);
        int _tempx = DataMgr.Instance.GetCurCastleInfo().PosX;
        str = _tempx.ToString() + "_" + DataMgr.Instance.GetCurCastleInfo().PosY.ToString();
        UIMgr.Instance.SetThumbnailTag(EThumbnailTag.Castle, str, Get_Thumbnail_Pos(DataMgr.Instance.GetCurCastleInfo().PosX, DataMgr.Instance.GetCurCastleInfo().PosY),54);
    }

    public void InitLeagueTag(List<league_coord_data> info)
    {
        for (int i = 0; i < info.Count; i++)
        {
            string str = info[i].posx.ToString() + "_" + info[i].posy.ToString();
            // The tag kind is league_type offset by 4 in EThumbnailTag, e.g. league_type 1 gives
            // value 5.
            UIMgr.Instance.SetThumbnailTag((EThumbnailTag)info[i].league_type+4, str, Get_Thumbnail_Pos(info[i].posx, info[i].posy),64);
        }
    }

    public Vector3 Get_Thumbnail_Pos(int _x, int _y)
    {
        Vector3 new_pos;
        Vector3 center_pos = transform.position;

            // Each tile is 0.001953125 units, centered on tile 512: tile (512,512) maps onto this
            // transform, and (1023,0) to about +0.998 x and -1 z.
            new_pos = new Vector3(center_pos.x + 0.001953125f * (_x - 512), transform.position.y, transform.position.z + 0.001953125f * (_y - 512));
        return new_pos;
    }

    public void GotoKingMap(int _x, int _y)
    {
        // Only a click while the hovered object is the UI camera itself, inside the 1024-tile map,
        // counts; a new click within 0.2 s replaces the pending jump.
        if (UICamera.hoveredObject == UICamera.mainCamera.gameObject && _x >= 0 && _x < Cell && _y >= 0 && _y < Cell)
        {
            pos_x = _x;
            pos_y = _y;
            CancelInvoke("go_to_kingdom");
            Invoke("go_to_kingdom", 0.2f);
        }
    }

    void go_to_kingdom()
    {
        KindomSceneMgr.Instance.GotoTargetPosition(DataMgr.Instance.UserData.KingID, pos_x, pos_y, false);
        Close_ThumbUI();
    }

    public void Close_ThumbUI()
    {
        KindomSceneMgr.Instance.mThumbnailCamera.SetActive(false);
        Instance.gameObject.SetActive(false);
        UIMgr.Instance.Close(EUIPage.UI_Thumbnail);
        KindomSceneMgr.Instance.Open_KingDom_Scene();
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        UIMgr.Instance.Show(EUIPage.UI_Kingdom);
        Instance.m_Member_list.Clear();
        m_League_tag = null;
        UIMgr.Instance.ClearThumbTag();
    }
}
