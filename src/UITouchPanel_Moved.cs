/*
 * Drives the on-map panel shown while a castle spot is being chosen, in one of three button
 * layouts picked by the integer passed as page data. fillContent resets the camera drag's
 * previous-move values, stores the mode on KindomSceneMgr and builds the layout. Scene events then
 * keep the panel over the selected tile and toggle its buttons. m_State, set by the Move and Mass
 * top buttons, decides which spell Magic_Move requests and travels with m_Type to the item page.
 * Every exit path runs Close_Page, which closes the page and resets the scene's selection state.
 */
using System.Collections.Generic;
using UnityEngine;


public class UITouchPanel_Moved : UIBase
{
  /// <summary>
  /// Layout mode from the page data: 1 and 4 use the alliance layout, 2, 3, 6 and 7 the player move
  /// layout, and any other value the player build layout.
  /// </summary>
  int m_Type;
  /// <summary>
  /// 0 by default or after Move, 1 after Mass; read by Magic_Move, Set_Button_State and
  /// Open_PropPanel.
  /// </summary>
  int m_State;
  GameObject m_TweenPos;
  Transform m_move_UI;
  /// <summary>
  /// Assigned in every layout, so Set_Button_State can always toggle it. It is the item button, the
  /// race-select button in the build layout, or the create button for alliance mode 4.
  /// </summary>
  UIButton m_Btn_Prop;
  /// <summary>
  /// Only the player move layout assigns this, so it stays null elsewhere and Set_Button_State
  /// skips it.
  /// </summary>
  UIButton m_Btn_Magic;


  private readonly string UIAssetName = "TouchPanel_MovedUI";


  #region Override Methods
  public override void Open(UIData uidata, object data = null)
  {
    base.Open(uidata, data);
    AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", UIAssetName);
  }

  protected override void onLoadRes(List<GameObject> gos)
  {
    base.onLoadRes(gos);
  }

  protected override void addEventListener()
  {
    EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Release_10029_Success, Release_10029_Success);
    EventMgr.Instance.AddEventListener<Vctor2>(ECoreEventType.EID_Set_Player_Build_Pos_Event, Set_Player_Build_Pos_Event);
    EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Moved_Set_Button_State, this.Set_Button_State_Event);
  }

  protected override void fillContent()
  {
    KindomSceneMgr.Instance.m_CameraDrag.pre_movex = -1;
    KindomSceneMgr.Instance.m_CameraDrag.pre_movey = -1;
    // m_Data must be a boxed int; any other object or null makes this cast throw before anything
    // is built.
    m_Type = (int)m_Data;
    KindomSceneMgr.Instance.Move_Castle_Model = m_Type;
    InitFields();
  }

  protected override void handleLanguage()
  {

  }

  protected override void removeEventListener()
  {
    EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Release_10029_Success, Release_10029_Success);
    EventMgr.Instance.RemoveEventListener<Vctor2>(ECoreEventType.EID_Set_Player_Build_Pos_Event, Set_Player_Build_Pos_Event);
    EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Moved_Set_Button_State, this.Set_Button_State_Event);
  }

  protected override void afterFillContent()
  {
  }

  public override void Dispose()
  {
    base.Dispose();
  }
  #endregion


  /// <summary>
  /// 初始化界面元素
  /// </summary>
  private void InitFields()
  {
    m_TweenPos = getChild("PlayerBuild/Btn_Panel/Tweenpos").gameObject;
    #region 玩家
    {
      if ((m_Type == 1) || (m_Type == 4))
      {
        Init_League();
        KindomSceneMgr.Instance.Creat_Alliance_Move_Model();
      }
      else if ((m_Type == 2) || (m_Type == 3) || (m_Type == 6) || (m_Type == 7))
      {
        Inti_Player_Move();
      }
      else
      {
        Init_Player_Build();
      }
    }
    #endregion


  }

  private void Inti_Player_Move()
  {
    m_move_UI = getChild("PlayerBuild");
    {
      UIButton m_Btn_Cancel = getElement<UIButton>(m_TweenPos.transform, "Top/Btn_Cancel");
      getElement<UILabel>(m_Btn_Cancel.transform, "lbl_Name").text = I18N.T("research_btn_2");
      setButtonClickEvent(m_Btn_Cancel, this, "Close_Page");

      UIButton m_Btn_Move = getElement<UIButton>(m_TweenPos.transform, "Top/Btn_Move");
      getElement<UILabel>(m_Btn_Move.transform, "lbl_Name").text = I18N.T("btn_world_1");
      setButtonClickEvent(m_Btn_Move, this, "Click_Top_Button", 0);

      UIButton m_Btn_Mass = getElement<UIButton>(m_TweenPos.transform, "Top/Btn_Mass");
      getElement<UILabel>(m_Btn_Mass.transform, "lbl_Name").text = I18N.T("btn_world_26");
      setButtonClickEvent(m_Btn_Mass, this, "Click_Top_Button", 1);

      // Mass stays disabled unless the user is in a league whose castle state is 1.
      if ((DataMgr.Instance.UserData.LeagueID == 0) || (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State != 1))
      {
        m_Btn_Mass.isEnabled = false;
      }


      UIButton Btn_Back = getElement<UIButton>(m_TweenPos.transform, "bottom/Btn_Back");
      getElement<UILabel>(Btn_Back.transform, "lbl_Name").text = I18N.T("magic_name_17");
      // Back passes -1 to Move_Btn, sliding the panel by the same offset the top buttons apply
      // with 1, but in the opposite direction.
      setButtonClickEvent(Btn_Back, this, "Move_Btn", -1);

      m_Btn_Magic = getElement<UIButton>(m_TweenPos.transform, "bottom/Btn_Spell");
      getElement<UILabel>(m_Btn_Magic.transform, "lbl_Name").text = I18N.T("btn_city_10");
      setButtonClickEvent(m_Btn_Magic, this, "Magic_Move");


      m_Btn_Prop = getElement<UIButton>(m_TweenPos.transform, "bottom/Btn_Prop");
      getElement<UILabel>(m_Btn_Prop.transform, "lbl_Name").text = I18N.T("item_info_1");
      setButtonClickEvent(m_Btn_Prop, this, "Open_PropPanel");

      Set_Sprite_Scale(m_move_UI.FindChild("sprite"));
      Set_Button_State(KindomSceneMgr.Instance.can_move_castle);
      Set_Player_Build_Pos(new Vctor2(KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly));
      m_move_UI.gameObject.SetActive(true);
    }
  }

  private void Init_Player_Build()
  {
    m_move_UI = getChild("PlayerBuild");
    {//基地按钮样式等设置
      UIButton m_Btn_Cancel = getElement<UIButton>(m_TweenPos.transform, "Top/Btn_Cancel");
      getElement<UILabel>(m_Btn_Cancel.transform, "lbl_Name").text = I18N.T("research_btn_2");
      setButtonClickEvent(m_Btn_Cancel, this, "Close_Page");
      // With Mass hidden, Cancel and the race-select button are placed at -50 and 50, one on each
      // side of the centre.
      m_Btn_Cancel.transform.localPosition = new Vector3(-50, 0);

      m_Btn_Prop = getElement<UIButton>(m_TweenPos.transform, "Top/Btn_Move");
      getElement<UILabel>(m_Btn_Prop.transform, "lbl_Name").text = I18N.T("btn_world_21");
      m_Btn_Prop.transform.GetComponent<UISprite>().spriteName = "btn_world_21";
      setButtonClickEvent(m_Btn_Prop, this, "Open_UI_RaceSelect");
      m_Btn_Prop.transform.localPosition = new Vector3(50, 0);

      m_TweenPos.transform.FindChild("Top/Btn_Mass").gameObject.SetActive(false);

      Set_Sprite_Scale(m_move_UI.FindChild("sprite"));
      Set_Button_State(KindomSceneMgr.Instance.can_move_castle);
      Set_Player_Build_Pos(new Vctor2(KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly));
      m_move_UI.gameObject.SetActive(true);
    }
  }

  //元素初始化
  void Init_League()
  {
    m_move_UI = getChild("AllianceBuild");
    {
      m_Btn_Prop = getElement<UIButton>(m_move_UI, "Btn_Prop");
      UIButton m_Btn_Cancel = getElement<UIButton>(m_move_UI, "Btn_Cancel");
      getElement<UILabel>(m_Btn_Cancel.transform, "lbl_Name").text = I18N.T("research_btn_2");
      // Mode 1 opens the item page; mode 4 turns the same button into a create-alliance-castle
      // request at the dragged grid cell.
      if (m_Type == 1)
      {
        getElement<UILabel>(m_Btn_Prop.transform, "lbl_Name").text = I18N.T("item_info_1");
        setButtonClickEvent(m_Btn_Prop, this, "Open_PropPanel");
      }
      else
      {
        getElement<UILabel>(m_Btn_Prop.transform, "lbl_Name").text = I18N.T("btn_world_23");
        m_Btn_Prop.transform.GetComponent<UISprite>().spriteName = "btn_world_3";
        setButtonClickEvent(m_Btn_Prop, this, "BtnCreat_AllianceCastle");
      }
      setButtonClickEvent(m_Btn_Cancel, this, "Close_Page");

      Set_Button_State(KindomSceneMgr.Instance.can_move_castle);
      Set_Player_Build_Pos(new Vctor2(KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly));
      m_move_UI.gameObject.SetActive(true);
    }
  }

  #region 运动物体
  void Set_Sprite_Scale(Transform _Transform)
  {

  }
  #endregion

  /// <summary>
  /// A tile missing from m_Kland_Dic leaves the panel where it was; a found tile's world position
  /// is converted to a screen position for the panel. Alliance modes refresh the alliance castle
  /// model in both cases.
  /// </summary>
  private void Set_Player_Build_Pos(Vctor2 _vec)
  {
    if (KindomSceneMgr.Instance.m_Kland_Dic.ContainsKey(_vec))
    {
      Vector3 _pos = KindomSceneMgr.Instance.m_Kland_Dic[_vec].transform.position;
      m_move_UI.transform.localPosition = UIUsefulTool.GetScreenPos(KindomSceneMgr.Instance.m_CameraDrag.camera, _pos);
    }
    if ((m_Type == 1) || (m_Type == 4))
    {
      KindomSceneMgr.Instance.Update_Allian_Castel_Model_Pos();
    }
  }

  #region 各button点击事件处理
  private void Set_Player_Build_Pos_Event(CoreEvent<Vctor2> e)
  {
    Set_Player_Build_Pos(e.Data);
  }

  private void Magic_Move(GameObject go)
  {
    if (m_State == 0)
    {
      NetMgr.Instance.UINetMagicMsg.Skill_release_Request((uint)EMagicID.Magic_Moving_Castle, DataMgr.CCastleGuid);
    }
    else
    {
      NetMgr.Instance.UINetMagicMsg.Skill_release_Request((uint)EMagicID.Magic_Move_Mass, DataMgr.CCastleGuid);
    }
  }

  private void Open_PropPanel(GameObject go)
  {
    // Packs the mode into x and the move state into y for the move-castle page, e.g. mode 7 after
    // Mass gives (7, 1).
    Vctor2 _temp = new Vctor2();
    _temp.x = this.m_Type;
    _temp.y = m_State;
    UIMgr.Instance.Open(EUIPage.UI_MoveCastel, _temp);
    Close_Page(gameObject);
  }

  private void Open_UI_RaceSelect(GameObject go)
  {
    UIMgr.Instance.Open(EUIPage.UI_RaceSelect, true);
    Close_Page(gameObject);
  }

  private void Close_Page(GameObject go)
  {
    // Close alone would leave the scene's selected lands and move model in place, so both are
    // cleared after it.
    Close();
    KindomSceneMgr.Instance.Clear_Land_From_Dic();
    KindomSceneMgr.Instance.Reset_Move_Model();
  }

  void Release_10029_Success(CoreEvent<bool> e)
  {
    // The effect is hidden, moved to the panel's world position and shown again, so it appears at
    // the spot just used; then the page closes.
    KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].SetActive(false);
    KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].transform.position = m_move_UI.transform.position;
    KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].SetActive(true);

    Close_Page(gameObject);
  }


  private void Set_Button_State_Event(CoreEvent<bool> e)
  {
    Set_Button_State(e.Data);
  }

  /// <summary>
  /// The magic button follows _state in only two cases: m_State 0 with mode 2 or 7, and m_State 1
  /// with mode 6 or 7; otherwise it is disabled. For example, mode 7 can cast after both Move and
  /// Mass, while mode 3 never can. The prop button always follows _state.
  /// </summary>
  void Set_Button_State(bool _state)
  {
    if (m_Btn_Magic != null)
    {
      if (m_State == 1)
      {
        if ((m_Type == 6) || (m_Type == 7))
        {
          if (_state)
          {
            m_Btn_Magic.isEnabled = true;
          }
          else
          {
            m_Btn_Magic.isEnabled = false;
          }
        }
        else
        {
          m_Btn_Magic.isEnabled = false;
        }
      }
      else
      {
        if ((m_Type == 2) || (m_Type == 7))
        {
          if (_state)
          {
            m_Btn_Magic.isEnabled = true;
          }
          else
          {
            m_Btn_Magic.isEnabled = false;
          }
        }
        else
        {
          m_Btn_Magic.isEnabled = false;
        }
      }
    }
    m_Btn_Prop.isEnabled = _state;
  }

  void BtnCreat_AllianceCastle()
  {
    // Requests creation at the camera drag's current grid cell, then closes without waiting for a
    // reply.
    NetMgr.Instance.NetMsgAllianceCastle.Creat_League_Castle_Request(KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly);
    Close_Page(gameObject);
  }

  void Click_Top_Button(int _state)
  {
    m_State = _state;
    // The scene manager keeps its own copy of the move state, and Update_After_Get_Data is called
    // only after it is set, so it sees the new value.
    KindomSceneMgr.Instance.m_State_Move_Mass = _state;//集结行军
    KindomSceneMgr.Instance.Update_After_Get_Data();
    Move_Btn(1);
  }
  #endregion

  void Move_Btn(int _type)
  {
    // The offset scales with _type, so 1 and -1 move the panel equal distances up and down; iTween
    // animates the move over 0.3 seconds.
    Vector3 _pos = m_TweenPos.transform.position + new Vector3(0, 77.4f, 0) * 0.001757469f * _type;
    iTween.MoveTo(m_TweenPos, _pos, 0.3f);
  }
}
