/*
 * Drives the world-map thumbnail overlay: it labels the header and buttons, toggles the resource
 * picture, member tags and level labels, and returns through ThumbnailMgr. On the first ever open
 * it records a PlayerPrefs flag and centres the map on the player's castle. On later opens it
 * hides the resource picture instead. Level labels come in pairs built by relvInfo: a UI label in
 * lvtags and a scene tag in lvInfotags. LateUpdate keeps each label over its tag through
 * WorldToUI, and a coroutine reveals them one by one after the resource picture is turned on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIThumbnail : UIBase
{
    private readonly string UIAssetName = "ThumbnailUI";
    private UIButton btn_Res;

    private GameObject lvInfo;
    private Camera thumbnailCamera;
    /// <summary>
    /// Starts true, so the first member-button press hides the tags.
    /// </summary>
    private bool is_Mem_active = true;
    private bool is_League_active = true;
    /// <summary>
    /// PlayerPrefs key marking that the thumbnail has been opened before.
    /// </summary>
    private string m_Have_Opend_This = "Have_Opend_Thum5";

    public UIThumbnail()
        : base()
    {
    }
    #region 接口

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        InitPage();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    #endregion

    public void InitPage()
    {

        #region  UI处理
        Transform topleft = getChild("Top_left");
        UILabel[] lvLabel = new UILabel[topleft.childCount];
        string[] KeyName = new string[] { "union_battle_29", "world_info_16", "world_info_17", "world_info_18", "world_info_19" };

        // Bounded by both the child count and the key count, so extra children keep their text and
        // extra keys are ignored.
        for (int i = 0, iMax = lvLabel.Length; i < iMax && i < KeyName.Length; i++)
        {
            lvLabel[i] = getElement<UILabel>(topleft.GetChild(i), "Label");
            lvLabel[i].text = I18N.T(KeyName[i]);
        }


        // 王国名
        getElement<UILabel>("Top/lbl_KingDom_name").text = I18N.T(string.Format("King_name_{0}", DataMgr.CKingID));
        // 国王
        getElement<UILabel>("Top/lbl_King_name").text = string.Format(I18N.T("map_1"), I18N.T("map_3"));

        // 保护期
        getElement<UILabel>("Top/lbl_protected_time").text = string.Format(I18N.T("map_2"), I18N.T("map_3"));

        UIButton btn_Return = getElement<UIButton>("Btn_Return");
        setButtonClickEvent(btn_Return, this, "OnReturn");


        btn_Res = getElement<UIButton>("Btn_Resource");
        setButtonClickEvent(btn_Res, this, "Set_Res_Pic_State");

        UIButton btn_Goto_mail = getElement<UIButton>("Btn_world_mail");
        setButtonClickEvent(btn_Goto_mail, this, "Goto_World_mail");

        UIButton btn_Set_Member = getElement<UIButton>("Btn_Member");
        setButtonClickEvent(btn_Set_Member, this, "Set_Member_State");

        UIButton btn_Set_League = getElement<UIButton>("Btn_league");
        setButtonClickEvent(btn_Set_League, this, "Set_League_State");


        lvInfo = getChild("lvtags").gameObject;
        lvInfo.SetActive(false);
        // Found by scene name each time the page fills; WorldToUI needs it for every label every
        // frame.
        thumbnailCamera = GameObject.Find("ThumbnailCamera").GetComponent<Camera>();
        relvInfo();
        #endregion

        Set_PlayerPrefs();
    }

    void Set_PlayerPrefs()
    {
        // A missing key reads as 0, so the first open falls to the else branch and sets the flag.
        int Have_opend_This = PlayerPrefs.GetInt(m_Have_Opend_This);
        if (Have_opend_This == 1)
        {
            ThumbnailMgr.Instance.m_Res_pic.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt(m_Have_Opend_This, 1);   
			// 0.001953125 is 1/512, so each offset is (512 - pos) / 512; for example PosX 256
			// gives 0.5 and PosX 512 gives 0.
			Drag_Zoommap.Instance.Set_Smooth_Pos((512 - DataMgr.Instance.GetCurCastleInfo().PosX) * 0.001953125f, (512 - DataMgr.Instance.GetCurCastleInfo().PosY) * 0.001953125f);
        }
    }

    void Set_Res_Pic_State()
    {
        // The resource picture's own active state decides the direction, so the toggle stays right
        // even if something else changed it.
        if (ThumbnailMgr.Instance.m_Res_pic.activeSelf)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("map_5"));  //关闭资源小地图           
            btn_Res.normalSprite =  "Btn_ZiYuanDai";            
            ThumbnailMgr.Instance.m_Res_pic.SetActive(false);
            lvInfo.SetActive(false);
            
        }
        else
        {
            btn_Res.normalSprite = "Btn_ZiYuanDaihui";            
            UIMgr.Instance.AddMainUINotify(I18N.T("map_7"));  
            ThumbnailMgr.Instance.m_Res_pic.SetActive(true);
            EventMgr.Instance.DispatchEvent(new CoreEvent<string>(ECoreEventType.EID_EventID_ShowResComponent, "Don"));
            //等级标签
            Transform _lvInfoContainer = UIMgr.Instance.SceneTagRoot.Find("lvInfotags").transform;
            // When the map is in its top mode, the tag container is turned by -180 degrees on y
            // and its y scale is negated; otherwise it is turned back and the y scale made
            // positive.
            int flip = !Drag_Zoommap.isTop ? 1 : -1;
            _lvInfoContainer.transform.localRotation = Quaternion.Euler(_lvInfoContainer.localEulerAngles.x, !Drag_Zoommap.isTop ? 0 : -180, _lvInfoContainer.localEulerAngles.z);
            _lvInfoContainer.transform.localScale = new Vector3(_lvInfoContainer.localScale.x, flip * Mathf.Abs(_lvInfoContainer.localScale.y), _lvInfoContainer.localScale.z);

            // All labels are hidden first so the coroutine can reveal them in sequence.
            for (int i = 0; i < lvList.Count; i++)
            {
                Transform label = lvList[i].transform;
                label.gameObject.SetActive(false);
            }
            lvInfo.SetActive(true);
            // A reveal still running is stopped before the next one starts.
            if (m_ShowLvCo != null)
            {
                StopCoroutine(m_ShowLvCo);
            }
            m_ShowLvCo = StartCoroutine(delayShowLvLable());
        }
    }

    private Coroutine m_ShowLvCo;

    private IEnumerator delayShowLvLable()
    {

        // Waits frame by frame until the map stops moving, so labels appear at settled positions.
        while (Drag_Zoommap.isMovingTarget)
            yield return null;
        if (Drag_Zoommap.isTop)
        {
            // Labels appear 0.05 s apart, in list order in top mode and in reverse otherwise; six
            // labels take about 0.3 s.
            for (int i = 0; i < lvList.Count; i++)
            {
                yield return new WaitForSeconds(0.05f);
                Transform label = lvList[i].transform;
                label.gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = lvList.Count - 1; i >= 0; i--)
            {
                yield return new WaitForSeconds(0.05f);
                Transform label = lvList[i].transform;
                label.gameObject.SetActive(true);
            }
        }

    }

    private void relvInfo()
    {
        // The scene-side container is hidden here and only oriented later in Set_Res_Pic_State.
        Transform _lvInfoContainer = UIMgr.Instance.SceneTagRoot.Find("lvInfotags").transform;
        _lvInfoContainer.gameObject.SetActive(false);
        for (int i = 1; i < 7; i++)
        {
            Transform tag = lvInfo.transform.Find(string.Format("{0}lv", i));
            Transform _lvTag = _lvInfoContainer.transform.Find(string.Format("{0}lv", i));
            UILabel label = tag.transform.Find("Lbl").GetComponent<UILabel>();
            // A pair is added only when both the UI label and the scene tag exist, so lvList and
            // tagList stay index-aligned for LateUpdate.
            if (label == null || _lvTag == null)
                continue;
            label.text = string.Format(I18N.T("world_info_20"), i);
            lvList.Add(tag.transform);
            tagList.Add(_lvTag);

        }
    }

    List<Transform> lvList = new List<Transform>();
    List<Transform> tagList = new List<Transform>();

    void LateUpdate()
    {
        for (int i = 0; i < lvList.Count; i++)
        {
            Transform lvTag = lvList[i];
            // Runs every frame, so labels follow their tags while the map pans or zooms.
            Vector3 label_pos = WorldToUI(tagList[i].transform.position);
            lvTag.transform.position = label_pos;
        }
    }

    public Vector3 WorldToUI(Vector3 point)
    {
        // World to screen through the thumbnail camera, then screen to world through the active
        // NGUI camera; z is zeroed to keep labels on the UI plane.
        Vector3 _screenpos = thumbnailCamera.WorldToScreenPoint(point);
        Vector3 _uiPoint = UICamera.currentCamera.ScreenToWorldPoint(_screenpos);
        _uiPoint.z = 0;
        return _uiPoint;
    }

    void Goto_World_mail()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("map_8"));     //跳转世界邮件  
    }

    void Set_Member_State()
    {
        // Does nothing, and keeps the flag, when there are no member tags.
        if ( ThumbnailMgr.Instance.m_Member_list== null || ThumbnailMgr.Instance.m_Member_list.Count == 0)
        {
            return;
        }
        if (is_Mem_active)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("map_4")); //关闭成员标签
            if (ThumbnailMgr.Instance.m_League_tag != null)
            {
                ThumbnailMgr.Instance.m_League_tag.SetActive(false);
            }
            for (int i = 0; i < ThumbnailMgr.Instance.m_Member_list.Count; i++)
            {
                ThumbnailMgr.Instance.m_Member_list[i].SetActive(false);
            }
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("map_6"));  
            if (ThumbnailMgr.Instance.m_League_tag != null)
            {
                ThumbnailMgr.Instance.m_League_tag.SetActive(true);
            }
            for (int i = 0; i < ThumbnailMgr.Instance.m_Member_list.Count; i++)
            {
                ThumbnailMgr.Instance.m_Member_list[i].SetActive(true);
            }
        }
        // The flag flips only after a real toggle, so the next press does the opposite.
        is_Mem_active = !is_Mem_active;

    }

    void Set_League_State()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("map_9"));
    }

    #region 按钮事件
    void OnReturn(GameObject go)
    {
        // Closing goes through ThumbnailMgr rather than this window's own Close.
        ThumbnailMgr.Instance.Close_ThumbUI();
    }
    #endregion

}
