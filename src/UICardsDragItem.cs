/*
 * Drives a draggable magic card in the hand. Init fills the card's labels, icon and idle effect
 * from config tables. Pressing the card takes a shared one-card drag lock, spawns a preview copy
 * under the clone parent and attaches a tilting selection effect. While the card is dragged,
 * crossing local y 163 swaps between the preview and the selection effect and rescales the card.
 * On drop, a card at or above 163 is cast or refused according to its play type; a card below it
 * is sent back, and ButtonClick undoes the press state on release.
 */
using UnityEngine;


public class UICardsDragItem : UIDragDropItem
{
    private const float scale_show = 0.9f;//显示的比例
    private const float scale_drag = 0.49f;//拖拽时的放大比例
    private UILabel m_Lbl_MagicCont;
    private UILabel m_Lbl_des;
    private UILabel targert;
    private UILabel m_Lbl_Name;
    private UISprite m_spr_type;
    private UISprite m_spr_icon;
    private MagicCard m_cardinfo;
    private UIButton m_button;
    /// <summary>
    /// _info keeps id 0 and is sent with EID_Show_Card_info wherever the info event should carry no
    /// real card instead of m_cardinfo.
    /// </summary>
    private MagicCard _info = new MagicCard();
    private Transform m_clone_parent;
    /// <summary>
    /// Set when the preview copy is spawned so that later presses do not spawn another. It is
    /// cleared by set_isAlreadyClone 0.2 s after a drop, or at once on release through ButtonClick.
    /// </summary>
    private bool isAlreadyClone = false;
    private GameObject m_cloneshow = null;//复制的card
    private GameObject m_Card_Selected = null;//选取高光
    public GameObject m_Show_Effect;
    private uint cardid = 0;
    private int Magic_consumption = 0;
    /// <summary>
    /// Edge flags for the y 163 line in OnDrag: each side's swap runs once per crossing, and
    /// entering one side clears the other side's flag.
    /// </summary>
    private bool isEnter163changed = false;
    private bool isOut163changed = false;
    private float scale_ready = 0.25f;         //准备的比例
    /// <summary>
    /// True while this card holds the shared NetMgr drag lock; OnDrag and OnDragDropRelease return
    /// early for cards without it.
    /// </summary>
    private bool card_Pressed = false;
    private Transform  highBox;
    /// <summary>
    /// Must run before any press or drag, because those handlers use the labels and sprites that
    /// Inits caches.
    /// </summary>
    public void Init(MagicCard info, Transform clone_parent)
    {
        Log.W("法术释放log1");
        m_cardinfo = info;
        _info.id = 0;
        m_clone_parent = clone_parent;
        cardid = info.id;
        Inits((int)info.id);
        Log.W("法术释放log2");
    }

    private void Inits(int id)
    {
        Log.W("法术释放log3");
        // The rest scale depends on the screen scale; this multiplication runs on every Inits
        // call.
        scale_ready = scale_ready * Constants.Screen_Scale;
		m_Lbl_MagicCont = transform.FindChild("Lbl_MagicCont").GetComponent<UILabel> ();
		m_Lbl_des = transform.FindChild("Lbl_des").GetComponent<UILabel>();
        m_Lbl_Name = transform.FindChild ("Lbl_Name").GetComponent<UILabel> ();

		m_spr_type = transform.FindChild ("spr_bg").GetComponent<UISprite> ();
        targert = transform.FindChild("Lbl_Targert").GetComponent<UILabel>();
		// The icon child is chosen by the skill's atlas number; for example, atlas 2 selects the
		// child spr_icon2.
		m_spr_icon = transform.FindChild (string.Format("spr_icon{0}", FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "atlas"))).GetComponent<UISprite>();
        if (m_spr_icon != null)
        {
            m_spr_icon.spriteName = FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "icon");
            m_spr_icon.gameObject.SetActive(true);
        }
        else
        {
            Log.E("卡牌icon图集{0}为错误图集编号", FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "atlas"));
        }
        transform.FindChild("spr_Lock").gameObject.SetActive(false);
        transform.FindChild("spr_Lock_bg").gameObject.SetActive(false);
        // Presses also reach ButtonClick through this listener, in addition to the OnPress
        // override.
        UIEventListener.Get(gameObject).onPress = this.ButtonClick;
		
		// Config rows are keyed by id * 1000 + level; for example, card 5 at level 3 reads row
		// 5003.
		int lv = (int)m_cardinfo.id * 1000 + m_cardinfo.level;
		Magic_consumption = int.Parse(ConfigMgr.Instance.getValue(lv, "consumption", "magic_exp"));
		m_Lbl_MagicCont.text = Magic_consumption.ToString();
		// The shrink test reads m_cardinfo.consumption, not the config cost shown in the label.
		if(m_cardinfo.consumption >= 10)
		{
			m_Lbl_MagicCont.transform.localScale = new Vector3(0.8f,0.8f,1f);
		}
        
        string _tmp_des = string.Empty;
        m_cardinfo.Arrtibute = float.Parse(ConfigMgr.Instance.getValue(lv, "change", "magic_exp"));
        string _tmp;
        // A change of 0 makes the description slot show value_1 formatted as a time; any other
        // value shows the change itself.
        if (m_cardinfo.Arrtibute == 0)
        {
            _tmp = UnityEngineExtends.Convert_time(int.Parse(ConfigMgr.Instance.getValue((int)m_cardinfo.id * 1000 + m_cardinfo.level, "value_1", "magic_exp")));
            _tmp_des = string.Format(I18N.T(FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "key_description")), _tmp);
        }
        else
        {
         
         _tmp_des = string.Format(I18N.T( FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "key_description")),
         m_cardinfo.Arrtibute.ToString());
        }
        m_Lbl_des.text = string.Format("[000000]{0}[-]", _tmp_des); 
		
		m_Lbl_Name.text = I18N.T( FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "key_name"));
		
        m_spr_type.spriteName = FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "frame");

        // Target codes map to text keys by adding 7, so target 1 gives magic_name_guide_8, the
        // same mapping that UICardsItem spells out case by case.
        targert.text = I18N.T("magic_name_guide_" + (int.Parse(ConfigMgr.Instance.getTable("buff_effect")[m_cardinfo.id.ToString()]["target"]) + 7));

		// Colour entries are 0–255 channel values scaled to Unity's 0–1 range, and each list needs
		// at least three entries.
		System.Collections.Generic.List<int> m_colour_top  = new System.Collections.Generic.List<int>(FGetTableValue.Get_magic_skill_Color(m_cardinfo.id, "colour_top"));
		System.Collections.Generic.List<int> m_colour_bottom = new System.Collections.Generic.List<int>(FGetTableValue.Get_magic_skill_Color(m_cardinfo.id, "colour_bottom"));
        m_Lbl_Name.gradientTop = new Color(m_colour_top[0] / 255f, m_colour_top[1] / 255f, m_colour_top[2] / 255f);
        m_Lbl_Name.gradientBottom = new Color(m_colour_bottom[0] / 255f, m_colour_bottom[1] / 255f, m_colour_bottom[2] / 255f);
        // Only normal and magic_Weak cards get an animated idle effect. For the other types
        // m_Show_Effect stays null, which the later null checks allow.
        switch (m_cardinfo.magicplay_Type)
        {
            case Magic_play_type.normal:
                m_Show_Effect = Instantiate(KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName12], transform.position, transform.rotation) as GameObject;
                m_Show_Effect.GetComponent<UISpriteAnimation>().PixSnap = false;
                UIUsefulTool.SetGridChild(m_Show_Effect, transform, 1.6f, new Vector3(9.6f, 0, 0),true);
                break;
            case Magic_play_type.error_Targert:
                break;
            case Magic_play_type.noEnough_Magic:
                break;
            case Magic_play_type.magic_Weak:
                m_Show_Effect = Instantiate(KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName13], transform.position, transform.rotation) as GameObject;
                m_Show_Effect.GetComponent<UISpriteAnimation>().PixSnap = false;
                UIUsefulTool.SetGridChild(m_Show_Effect, transform, 1.6f, new Vector3(9.6f, 0, 0), true);
                break;
            case Magic_play_type.no_Effect:
                break;
            case Magic_play_type.outside_targert:
                break;
        }
        Log.W("法术释放log4");
	}

    /// <summary>
    /// A press while another card holds the shared drag lock returns before base.OnPress, so the
    /// second card neither drags nor spawns a preview.
    /// </summary>
    protected override void OnPress(bool isPressed)
	{
        Log.W("法术释放log5");
        if (isPressed)
        {
            if (NetMgr.Instance.UINetMagicMsg.have_Card_Draged && !card_Pressed)//新按下的
            {
                return;
            }
            NetMgr.Instance.UINetMagicMsg.have_Card_Draged = true;
            card_Pressed = true;            //按下的
        }
        else
        {
            // Only the card that took the lock clears it on release.
            if (card_Pressed) //选中的只一个
            {
                NetMgr.Instance.UINetMagicMsg.have_Card_Draged = false;               
            }
            highBox = this.transform.FindChild("HighBox");
            if (highBox)
            {
                highBox.gameObject.SetActive(true); 
            }
        }
		base.OnPress (isPressed);
        Log.W("法术释放log6");
        // Runs on the first press or release after isAlreadyClone was cleared. Its +6 depth change
        // pairs with the -6 on drop or in ButtonClick.
        if (!isAlreadyClone)
        {
            Log.W("法术释放log7");
            //隐藏UI
            EventMgr.Instance.DispatchEvent(new CoreEvent<MagicCard>(ECoreEventType.EID_Show_Card_info, m_cardinfo));
            transform.localRotation = Quaternion.Euler(20, 0, 0);     
            // Without its collider, the preview copy takes no touches.
            GameObject go = Instantiate(KindomSceneMgr.Instance.mCardsItem) as GameObject;
           Destroy( go.GetComponent<BoxCollider>());
           go.AddComponent<UICardsItem>().Init(m_cardinfo);
            UIUsefulTool.SetGridChild(go, m_clone_parent,0.7f);
            m_cloneshow = go;
            m_cloneshow.transform.localScale = new Vector3(scale_show, scale_show, scale_show);
            m_cloneshow.transform.GetComponent<UIButton>().defaultColor = new Color(255, 255, 255, 255);
            isAlreadyClone = true;
            Show_Effect();
            // Raises every widget of this card by 6 so that the dragged card draws above its
            // neighbours until the matching -6.
            chang_transfor_depth(6);
            Log.W("法术释放log8");
        }
        Log.W("法术释放log9");
	}
     
    //显示使能卡发光效果
    private void Show_Effect()
    {
        Log.W("法术释放log10");
        // Uses the shared scene effect object itself, not a copy, so every card moves and resets
        // the same object.
        m_Card_Selected = KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName10];
        m_Card_Selected.transform.FindChild("star").gameObject.SetActive(false);
        m_Card_Selected.GetComponent<Tween_Circle>().reset_GO();
        // A fresh Tween_Circle makes this card tilt with finger drags; set_isAlreadyClone removes
        // it later.
        this.gameObject.AddComponent<Tween_Circle>().reset_GO();
    }
	protected override void OnDragDropRelease(GameObject surface)
	{
        Log.W("法术释放lo11");
        // Cards that did not take the drag lock ignore the drop.
        if (!card_Pressed)
        {
            return ;
        }
        NetMgr.Instance.UINetMagicMsg.have_Card_Draged = false;
        card_Pressed = false;
        Log.W("法术释放log12");
		base.OnDragDropRelease(surface);
        Destroy(m_cloneshow);
        EventMgr.Instance.DispatchEvent(new CoreEvent<MagicCard>(ECoreEventType.EID_Show_Card_info, _info));
        m_Card_Selected.SetActive(false);
        m_Card_Selected.GetComponent<Tween_Circle>().Reset_Des();
        this.transform.localRotation = Quaternion.Euler(0, 0, 0);
        // Local y 163 is the cast line, the same threshold that drives the swaps in OnDrag.
        if (transform.localPosition.y >= 163)
        {
            #region 释放现在写在此处
            switch (m_cardinfo.magicplay_Type)
            {
                case Magic_play_type.normal:Release_Skill();
                    break;
                case Magic_play_type.error_Targert:
                    UIMgr.Instance.AddMainUINotify(I18N.T("magic_prompt_1"));
                    Cannot_Release_Skill();
                    break;
                case Magic_play_type.noEnough_Magic:
                    UIMgr.Instance.AddMainUINotify(I18N.T("magic_prompt_2"));
                    Cannot_Release_Skill();
                    break;
                case Magic_play_type.magic_Weak:
                    Release_Skill();
                    break;
                case Magic_play_type.no_Effect:
                    UIMgr.Instance.AddMainUINotify(I18N.T("magic_prompt_3"));
                    Cannot_Release_Skill();
                    break;
                case Magic_play_type.outside_targert:
                    UIMgr.Instance.AddMainUINotify(I18N.T("magic_name_48"));
                    Cannot_Release_Skill();
                    break;
            }
             #endregion
        }
        else
        {
            Cannot_Release_Skill();
        }
        // The delay keeps a new preview from being spawned for 0.2 s after the drop.
        Invoke("set_isAlreadyClone", 0.2f);
        m_Card_Selected = null;
        // Because m_Card_Selected is nulled above, ButtonClick skips its own -6 when the same
        // release reaches it.
        chang_transfor_depth(-6);
        Log.W("法术释放log13");
	}
   /// <summary>
   /// Only the card holding the drag lock reacts. Each call hides the idle effect and HighBox,
   /// then, while a selection effect exists, keeps that effect on the card and swaps the display at
   /// the y 163 line.
   /// </summary>
   protected virtual void OnDrag(Vector2 delta)
   {
       Log.W("法术释放log14");
       if (!card_Pressed)
       {
           return ;
       }

       Log.W("法术释放log15");
       base.OnDrag(delta);
       if (m_Show_Effect != null)
       {
           m_Show_Effect.SetActive(false);
       }

       highBox = this.transform.FindChild("HighBox");
       if (highBox)
       {
           highBox.gameObject.SetActive(false);
       }

       Log.W("法术释放log16");
       // m_Card_Selected is null until a press spawns the preview, and it is null again after a
       // drop.
       if (m_Card_Selected == null)
       {
           return ;
       }
       else
       {
           m_Card_Selected.transform.position = transform.position;
           if (transform.localPosition.y >= 163)
           {
               // Above the line the card shrinks to scale_drag, the selection effect is shown, the
               // preview is hidden and the id-0 card info is sent.
               if (!isEnter163changed)
               {
                   Log.W("法术释放log17");
                   iTween.ScaleTo(gameObject, new Vector3(scale_drag,scale_drag,scale_drag),0.5f);
                   Log.W("法术释放log17-2");
                   m_Card_Selected.SetActive(true);
                   Log.W("法术释放log17-3");
                   m_cloneshow.SetActive(false);
                   EventMgr.Instance.DispatchEvent(new CoreEvent<MagicCard>(ECoreEventType.EID_Show_Card_info, _info));
                   isEnter163changed = true;
                   isOut163changed = false;
                   Log.W("法术释放log18");
               }
           }
           else
           {
               // Below the line the card goes back to scale_ready, and the preview is shown again
               // with this card's info.
               if (!isOut163changed)
               {
                   Log.W("法术释放log19");
                   iTween.ScaleTo(gameObject, new Vector3(scale_ready, scale_ready, scale_ready),0.5f);
                   Log.W("法术释放log19-2");
                   m_Card_Selected.SetActive(false);
                   m_cloneshow.SetActive(true);
                   EventMgr.Instance.DispatchEvent(new CoreEvent<MagicCard>(ECoreEventType.EID_Show_Card_info, m_cardinfo));
                   isEnter163changed = false;
                   isOut163changed = true;
                   Log.W("法术释放log20");

               }
           }
       }


   }
   //释放技能
   private void Release_Skill()
   {

       // Inside a normal guide, but not a guide drama, the current guide step's UI callback is
       // called with null.
       if ((!GuideDramaMgr.IsGuideDramaing) && (GuideMgr.Instance.IsGuideing))
       {
           GuideMgr.Instance.CurrentEventUIFunc(null);
       }
       // Turning the effect off, moving it and turning it back on shows the cast effect at the
       // card's spot.
       KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].SetActive(false);
       KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].transform.position = transform.position;
       KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9].SetActive(true);
       if (!GuideDramaMgr.IsGuideDramaing)  
       {
           // A target castle id of 0 sends no request; it only logs an error with CSPointInfo's
           // grid coordinates.
           if (NetMgr.Instance.UINetMagicMsg.magic_targert_castleID != 0)
           {
               NetMgr.Instance.UINetMagicMsg.Skill_release_Request(cardid, NetMgr.Instance.UINetMagicMsg.magic_targert_castleID);
           }
           else
           {
               Log.E("目标联盟城堡不存在 X{0}  y{1}",DataMgr.Instance.CSPointInfo.GridX,DataMgr.Instance.CSPointInfo.GridY);
           }
       }
      

       iTween.ScaleTo(gameObject, new Vector3(scale_ready, scale_ready, scale_ready), 0.5f);
       // The card is deactivated rather than destroyed.
       gameObject.SetActive(false);
       Destroy(m_cloneshow);
       // In a guide drama no network request is made, and the cast is reported through
       // EventSysteam instead.
       if (GuideDramaMgr.IsGuideDramaing)
       {
           EventSysteam.Raise_RaiseCard(cardid);
           EventSysteam.Raise_GuideDramaStep(GuideDramaMgr.GuideDramaStep);
       }
   }
   //显示魔法卡不能释放
   private void Cannot_Release_Skill()
   {
       // Sends the card back: the EventMgr and EventSysteam events both carry the card id, and the
       // idle effect returns after 0.5 s, the same as the tween's duration.
       iTween.ScaleTo(gameObject, new Vector3(scale_ready, scale_ready, scale_ready), 0.5f);
       EventMgr.Instance.DispatchEvent(new CoreEvent<uint>(ECoreEventType.EID_ResetCardPosition, cardid));
       EventSysteam.Raise_RePosCard(cardid);
       Invoke("Set_Show_Effect_Static", 0.5f);
   }
   
   public void Set_Show_Effect_Static()
   {
       if (m_Show_Effect != null)
       {
           m_Show_Effect.SetActive(true);
       }
   }
    /// <summary>
    /// 是否克隆的控制器
    /// </summary>
    private void set_isAlreadyClone()
    {
        // Also removes the Tween_Circle added in Show_Effect and levels the card.
        isAlreadyClone = false;
        Tween_Circle t = this.transform.GetComponent<Tween_Circle>();
        if (null != t)
        {
            Destroy(t);
        }
        this.transform.localRotation = Quaternion.identity;
    }
    /// <summary>
    /// 转换深度
    /// </summary>
    /// <param name="cont"></param>
    private void chang_transfor_depth(int cont)
    {
        // Calls must stay paired: every +6 from OnPress needs exactly one -6, or the widget depths
        // drift upward with each press.
        m_Lbl_MagicCont.depth += cont;
        m_Lbl_des.depth += cont;
        m_Lbl_Name.depth += cont;
        m_spr_type.depth += cont;
        m_spr_icon.depth += cont;
        targert.depth += cont;
    }

    /// <summary>
    /// The release path from the UIEventListener tears down the preview and the selection effect
    /// even when no drop happened. It then always forwards the press state to EventSysteam.
    /// </summary>
    public void ButtonClick(GameObject go,bool _ispress)
    {
        if (!_ispress)
        {
            Destroy(m_cloneshow);
            // Undoes the depth only if OnDragDropRelease has not done so already, since that
            // method nulls m_Card_Selected.
            if (m_Card_Selected != null)
            {
                m_Card_Selected.SetActive(false);
                chang_transfor_depth(-6);
            }
            m_Card_Selected = null;
            set_isAlreadyClone();
            this.transform.localRotation = Quaternion.Euler(0, 0, 0);

            EventMgr.Instance.DispatchEvent(new CoreEvent<MagicCard>(ECoreEventType.EID_Show_Card_info, _info));
        }
        EventSysteam.Press_CardHandle(_ispress);
    }
}
