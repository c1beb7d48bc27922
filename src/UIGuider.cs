/*
 * Runs a UI-control step of a guided tutorial. StartGuide reads the current guide row from the
 * "player_guide" table and starts the UIwidgetTryGet coroutine, which polls for the target control
 * for up to six seconds. If the control is found, it is highlighted, given a click handler and,
 * for most guides, moved under GuideRoot above a dimming mask. If it is not found, the configured
 * skip guide is opened instead. CompleteGuide undoes these changes. All shared state lives on
 * GuideMgr.Instance (CurrentUIwidget, Temp_CurrentUIwidget, CurrentUIwidgetParent, HighBoxCopy),
 * so the start and complete calls must stay paired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class UIGuider : BaseGuider
{
    /// <summary>
    /// Padding added to both the width and the height of the highlight box. For example, a 100x50
    /// highlight_size becomes a 140x90 box.
    /// </summary>
    private const int fillupValue = 40;
    protected string m_click_region;
    protected int HighBoxWidth;
    protected int HighBoxHeight;
    /// <summary>
    /// Horizontal offset of the highlight box. StartGuide sets it, the position_offsets_obj lookup
    /// can add to it, and SetHighBox resets it to 0.
    /// </summary>
    private int m_offsets;
    private float lastTime;
    private int _guiderId;

    /// <summary>
    /// Looked up by name under GuideRoot on every access, so it follows whatever child currently
    /// has that name.
    /// </summary>
    GameObject Sprite_mask
    {
        get
        {
            return GuideMgr.Instance.GuideRoot.FindChild("Sprite_mask").gameObject;
        }
    }

    /// <summary>
    /// Locks the given transform directly, with no search or timeout. It takes the same steps as
    /// the non-skip branch of UIwidgetTryGet, but uses no offset, and it builds the highlight from
    /// the last stored width and height.
    /// </summary>
    internal void LockBtn(Transform trans)
    {
        GuideMgr.Instance.CurrentUIwidget = trans;
        GuideMgr.Instance.CurrentUIwidget.transform.collider.enabled = true;
        GuideMgr.Instance.CurrentUIwidgetParent = GuideMgr.Instance.CurrentUIwidget.transform.parent;
        GuideMgr.Instance.CurrentUIwidget.transform.parent = GuideMgr.Instance.GuideRoot;
        GuideMgr.Instance.CurrentUIwidget.gameObject.SetLayer(9);
        UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
        AddCurrentUIEvent(GuideMgr.Instance.CurrentUIwidget.gameObject);
        UpdateCurrentUIwidgetShow();
        IsShowSprite_mask(true);
        SetHighBox(true, HighBoxWidth, HighBoxHeight);
    }

    #region 实例化，构造，析构

    /// <summary>
    /// Captures the guide id at construction. The Instance getter refreshes it on later accesses.
    /// </summary>
    protected UIGuider()
    {
        _guiderId = GuideMgr.Instance.CurrentGuideID;
    }

    static UIGuider _ins;
    /// <summary>
    /// Clears the singleton, so the next Instance access builds a new object.
    /// </summary>
    public static void Dispose()
    {
        _ins = null;
    }

    public static UIGuider Instance
    {
        // Each access overwrites _guiderId with GuideMgr's current id. Code that reads _guiderId
        // therefore sees the guide that was current when Instance was last read.
        get
        {
            if (_ins != null)
            {
                _ins._guiderId = GuideMgr.Instance.CurrentGuideID;
                return _ins;
            }
            _ins = new UIGuider();
            return UIGuider._ins;
        }
    }

    #endregion

    #region //2014.9.24  重写Get

    /// <summary>
    /// Splits on '|' by default. For example, "100|50" gives ["100", "50"].
    /// </summary>
    protected string[] SplitStr(string Str, char m_char = '|')
    {
        string[] _array = Str.Split(m_char);
        return _array;
    }

    private void StartUIwidgetGuide(string click_region, int m_HighBoxWidth, int m_HighBoxHeight, int offsets)
    {
        // 存下变量，防止下一步引导后改变
        m_click_region = click_region;
        HighBoxWidth = m_HighBoxWidth;
        HighBoxHeight = m_HighBoxHeight;
        m_offsets = offsets;
        // The coroutine is hosted by GuideMgr.Instance, so its lifetime follows that object.
        GuideMgr.Instance.StartCoroutine(UIwidgetTryGet());
    }

    IEnumerator UIwidgetTryGet()
    {
        // If a widget is still held from an earlier step, nothing happens. CompleteGuide clears
        // Temp_CurrentUIwidget so that the next step can search again.
        if (GuideMgr.Instance.Temp_CurrentUIwidget != null) yield break;
        lastTime = Time.time;
        Log.G("UIwidgetTryGet 开始获取控件:{0}", m_click_region);
        // Waits one frame before each lookup, so the target UI has frames to appear. The loop
        // stops once the widget is found or six seconds have passed since lastTime.
        while (GuideMgr.Instance.Temp_CurrentUIwidget == null && Time.time - lastTime < 6)
        {
            yield return 0;
            GuideMgr.Instance.Temp_CurrentUIwidget = GetWidget(m_click_region, false);
        }

        if (GuideMgr.Instance.Temp_CurrentUIwidget == null)
        {
            Log.W(_guiderId + "：未找到控件：" + m_click_region);
            Log.G(_guiderId + "：未找到控件：" + m_click_region);
        }

        // These checks run after the wait, so a guide that was turned off or ended during polling
        // does not act on the result.
        if (!GuideMgr.ISOpenGuide) yield break;
        if (!GuideMgr.Instance.IsGuideing) yield break;

        if (GuideMgr.Instance.Temp_CurrentUIwidget == null)
        {
            // Fallback when the control never appeared. A positive skip_id saves that step and
            // opens it as a new guide. A zero or negative value leaves the guide waiting with
            // nothing locked.
            int skip_id = int.Parse(ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["skip_id"]);
            if (skip_id > 0)
            {
                GuideMgr.Instance.Send_SaveGuideStep_Request(skip_id);
                Log.W("UIwidgetTryGet()    Temp_CurrentUIwidget == null  CurrentGuideID=============================" + _guiderId);
                Log.G("UIwidgetTryGet 开启新的引导,{0}", skip_id);
                GuideMgr.Instance.OpenRechange(skip_id, GuideMgr.condition_type.GuideComplete);
            }
        }
        else
        {
            Log.W("!!!!!!!!!!!!!!!!!AAAAAAAAAAAAAAAAAAAAAAAAAA:" + _guiderId);
            Log.W("!!!!UIwidgetTryGet()    Temp_CurrentUIwidget != null === " + GuideMgr.Instance.Temp_CurrentUIwidget + "\tCurrentGuideID=============================" + _guiderId);
            Log.G("UIwidgetTryGet()    Temp_CurrentUIwidget != null === " + GuideMgr.Instance.Temp_CurrentUIwidget.name + "\tCurrentGuideID=============================" + _guiderId);
            // An optional second widget whose local x is added to the offset. For example, an
            // offset of -30 plus x = 120 places the box at x = 90.
            string position_offsets_obj = ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["position_offsets_obj"];
            if (position_offsets_obj.Length > 0)
            {
                Transform temp_widget = GetWidget(position_offsets_obj);
                if (temp_widget != null)
                {
                    Vector3 pos = temp_widget.localPosition;
                    m_offsets += (int)pos.x;
                }
            }
            // Guides in Skips leave the widget in its own hierarchy. GuideRoot is hidden, the city
            // mask is shown and input goes through MainUICamera. The other guides reparent the
            // widget under GuideRoot and use MostFrontUICamera with Sprite_mask.
            if (GuideConstants.Skips.Contains(_guiderId))
            {
                GuideMgr.Instance.CurrentUIwidget = GuideMgr.Instance.Temp_CurrentUIwidget;
                // The highlight is parented to the widget here, so it moves with the widget in
                // both branches.
                SetHighBox(true, HighBoxWidth, HighBoxHeight, m_offsets);
                GuideMgr.Instance.CurrentUIwidget.collider.enabled = true;
                var clickType = int.Parse(ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["click_type"]);
                if (clickType != 7)//任务按钮 不执行按钮扩大
                {
                    GuideMgr.Instance.LargerCollider(GuideMgr.Instance.CurrentUIwidget);
                }
                // The original parent is recorded in both branches. CompleteGuide uses it to put
                // the widget back, or destroys the widget if it is null.
                GuideMgr.Instance.CurrentUIwidgetParent = GuideMgr.Instance.CurrentUIwidget.transform.parent;
                Log.G("UIwidgetTryGet GuideConstants.Skips.Contains(CurrentGuideID) 设置摄像机为:MainUICamera");
                UIMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
                Log.W("UIwidgetTryGet() EventCamera.MainUICamera true");
                IsShowSprite_mask(false);
                GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
                GuideMgr.Instance.GuideCityMask.SetActive(true);
            }
            else
            {
                GuideMgr.Instance.CurrentUIwidget = GuideMgr.Instance.Temp_CurrentUIwidget;
                SetHighBox(true, HighBoxWidth, HighBoxHeight, m_offsets);
                if (GuideMgr.Instance.CurrentUIwidget.transform.collider)
                {
                    GuideMgr.Instance.CurrentUIwidget.transform.collider.enabled = true;
                }
                GuideMgr.Instance.CurrentUIwidgetParent = GuideMgr.Instance.CurrentUIwidget.transform.parent;
                GuideMgr.Instance.CurrentUIwidget.transform.parent = GuideMgr.Instance.GuideRoot;
                GuideMgr.Instance.CurrentUIwidget.gameObject.SetLayer(9);
                Log.G("UIwidgetTryGet 设置摄像机为:MostFrontUICamera");
                UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                IsShowSprite_mask(true);
            }
            if (GuideMgr.Instance.CurrentGuideID == 620)
            {
                AddCurrentUIEvent(GuideMgr.Instance.CurrentUIwidget.FindChild("main_bg").gameObject);
            }
            else
            {
                AddCurrentUIEvent(GuideMgr.Instance.CurrentUIwidget.gameObject);
            }

            // Cleared again so that a leftover offset cannot reach a later SetHighBox call.
            m_offsets = 0;

            UpdateCurrentUIwidgetShow();
        }
    }

    /// <summary>
    /// Enlarges any BoxCollider by 100 in x and y and sets z to 0. For example, (2,1) becomes
    /// (200,100). DisposeCurrentUIEvent reverses this by dividing, so each call must be matched by
    /// one dispose call.
    /// </summary>
    protected virtual void AddCurrentUIEvent(GameObject CurrentClic)
    {
        var boxCollider = CurrentClic.GetComponent<BoxCollider>();
        if (boxCollider)
        {
            var temp = new Vector3(boxCollider.size.x * 100, boxCollider.size.y * 100, 0);
            boxCollider.size = temp;
        }

        Log.W("#########注册引导按钮事件");
        // Removing the handler before adding it keeps at most one subscription, even if the same
        // object is registered twice.
        UIEventListener.Get(CurrentClic).onClick -= GuideMgr.Instance.CurrentEventUIFunc;
        UIEventListener.Get(CurrentClic).onClick += GuideMgr.Instance.CurrentEventUIFunc;
    }
    protected virtual Transform GetWidget(string path, bool useBase = true)
    {
        // Special lookup for this guide id. It checks item0 to item2 inside each child of Grid_All
        // and returns the first match for path, or null.
        if (_guiderId == 2122)
        {
            var root = GuideMgr.Instance.Root.FindChild("UIMagicCards/CardGrid/CardPanel/Grid_All");
            if (root)
            {
                int childcount = root.childCount;
                for (int i = 0; i < childcount; i++)
                {
                    Transform item = root.GetChild(i);
                    for (int k = 0; k < 3; k++)
                    {
                        var result = item.FindChild(string.Format("item{0}/{1}", k, path));
                        if (result)
                        {
                            return result;
                        }
                    }
                }
            }
            return null;
        }
        var cur = GuideMgr.Instance.Root;
        // Any number of leading "../" prefixes are removed. Each one sets cur to Root's parent, so
        // "../../X" also starts from Root's parent.
        while (path.StartsWith("../"))
        {
            cur = GuideMgr.Instance.Root.parent;
            path = path.Substring(3);
        }
        // "name{N}" segments select child N of the named child. Only one digit is read, and the
        // three characters "{N}" are skipped. For example, "Grid{2}Item" runs FindChild("Grid"),
        // then GetChild(2), then FindChild("Item").
        int slash = path.IndexOf('{');
        int number = 0;
        while (slash > -1)
        {
            var name = path.Substring(0, slash);
            number = int.Parse(path[slash + 1].ToString());
            path = path.Substring(slash + 3);
            cur = cur.FindChild(name);
            if (!cur) return null;
            cur = cur.GetChild(number);
            if (!cur) return null;
            slash = path.IndexOf('{');
        }
        if (string.IsNullOrEmpty(path))
        {
            // An empty path that never moved off Root gives null, so a blank click_region never
            // locks Root itself.
            if (cur == GuideMgr.Instance.Root)
            {
                return null;
            }
            else
            {
                return cur;
            }
        }
        else
        {
            return cur.FindChild(path);
        }
    }

    #endregion //2014.9.24

    /// <summary>
    /// Reads arrow_direction. Direction 0 mirrors the arrow horizontally by negating its x scale
    /// and the x of its TweenPosition from and to, so the bob animation mirrors as well.
    /// </summary>
    protected virtual void SetArrowDirect()
    {
        var direct = int.Parse(ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["arrow_direction"]);
        var arrow = GuideMgr.Instance.HighBoxCopy.transform.FindChild("Sprite");
        var sprite = arrow.GetComponent<UISprite>();
        if (sprite)
        {
            sprite.MakePixelPerfect();
        }
        arrow.gameObject.SetActive(true);
        arrow.parent.GetComponent<UISprite>().enabled = true;
        // The arrow is drawn one depth above the highlight box so that the box does not cover it.
        arrow.GetComponent<UIWidget>().depth = GuideMgr.Instance.HighBoxCopy.GetComponent<UIWidget>().depth + 1;
        if (direct == 0)
        {
            var scale = arrow.transform.localScale;
            scale.x *= -1;
            arrow.transform.localScale = scale;
            var from = arrow.GetComponent<TweenPosition>().from;
            from.x *= -1;
            arrow.GetComponent<TweenPosition>().from = from;
            var to = arrow.GetComponent<TweenPosition>().to;
            to.x *= -1;
            arrow.GetComponent<TweenPosition>().to = to;
        }
    }
    /// <summary>
    /// Builds HighBoxCopy once and reuses it afterwards. On show, it is parented to the current
    /// widget with the given x offset and scaled by the integer "scale" column. For example, "2"
    /// gives a uniform scale of 2.
    /// </summary>
    protected void SetHighBox(bool Show, int width = 40, int height = 40, int offsets = 0)
    {
        if (Show)
        {
            if (GuideMgr.Instance.HighBoxCopy == null)
            {
                GuideMgr.Instance.HighBoxCopy = UnityEngine.Object.Instantiate(GuideMgr.Instance.HighBox) as GameObject;
            }
            Log.G("SetHighBox CurrentUIWidget==null?{0}", GuideMgr.Instance.CurrentUIwidget == null);
            Log.G("SetHighBox HighBoxCopy==null?{0}", GuideMgr.Instance.HighBoxCopy == null);
            Log.G("SetHighBox HighBoxCopy.GetComponent<UIWidget>()==null?{0}", GuideMgr.Instance.HighBoxCopy.GetComponent<UIWidget>() == null);
            GuideMgr.Instance.HighBoxCopy.name = "HighBox";
            GuideMgr.Instance.HighBoxCopy.transform.parent = GuideMgr.Instance.CurrentUIwidget.transform;
            GuideMgr.Instance.HighBoxCopy.transform.localPosition = new Vector3(offsets, 0, 0);
            GuideMgr.Instance.HighBoxCopy.transform.localScale = Vector3.one * int.Parse(ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["scale"]);
            GuideMgr.Instance.HighBoxCopy.transform.localRotation = Quaternion.identity;
            GuideMgr.Instance.HighBoxCopy.SetActive(Show);
            GuideMgr.Instance.HighBoxCopy.GetComponent<UIWidget>().width = width + fillupValue;
            GuideMgr.Instance.HighBoxCopy.GetComponent<UIWidget>().height = height + fillupValue;
            Transform arrowSprite = GuideMgr.Instance.HighBoxCopy.transform.FindChild("Sprite");
            Transform arrowSprite2 = GuideMgr.Instance.HighBoxCopy.transform.FindChild("Sprite2");
            if (arrowSprite)
            {
                // Both arrows are hidden first. SetArrowDirect then reactivates only "Sprite", so
                // "Sprite2" stays hidden.
                arrowSprite.gameObject.SetActive(false);
            }
            if (arrowSprite2)
            {
                arrowSprite2.gameObject.SetActive(false);
            }
            SetArrowDirect();
        }
        else
        {
            // On hide, the box goes back under GuideRoot at the origin before it is deactivated,
            // so it is not destroyed along with the widget.
            if (GuideMgr.Instance.HighBoxCopy != null)
            {
                GuideMgr.Instance.HighBoxCopy.transform.parent = GuideMgr.Instance.GuideRoot.transform;
                GuideMgr.Instance.HighBoxCopy.transform.localPosition = Vector3.zero;
                GuideMgr.Instance.HighBoxCopy.transform.localScale = Vector3.one * int.Parse(ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["scale"]);
                GuideMgr.Instance.HighBoxCopy.SetActive(Show);
            }
            Transform arrowSprite = GuideMgr.Instance.HighBoxCopy.transform.FindChild("Sprite");
            Transform arrowSprite2 = GuideMgr.Instance.HighBoxCopy.transform.FindChild("Sprite2");
            if (arrowSprite)
            {
                arrowSprite.gameObject.SetActive(false);
            }
            if (arrowSprite2)
            {
                arrowSprite2.gameObject.SetActive(false);
            }
            SetArrowDirect();
        }

        m_offsets = 0;
    }

    /// <summary>
    /// Turns the object off and on and then restores its original activeSelf. Its components
    /// receive disable and enable callbacks, and the final state is unchanged.
    /// </summary>
    protected void UpdateCurrentUIwidgetShow()
    {
        bool active = GuideMgr.Instance.CurrentUIwidget.gameObject.activeSelf;
        GuideMgr.Instance.CurrentUIwidget.gameObject.SetActive(false);
        GuideMgr.Instance.CurrentUIwidget.gameObject.SetActive(true);
        GuideMgr.Instance.CurrentUIwidget.gameObject.SetActive(active);
    }

    protected void IsShowSprite_mask(bool bo)
    {
        Sprite_mask.SetActive(bo);
        if (bo)
        {
            // An empty alpha column means fully opaque. Otherwise the value is read as 0 to 255,
            // so "128" gives about 0.50.
            var alpha = ConfigMgr.Instance.getValue(_guiderId, "alpha", "player_guide");
            var renderer = Sprite_mask.GetComponent<UISprite>();
            if (string.IsNullOrEmpty(alpha))
            {
                renderer.color = renderer.color.SetAlpha(1);
            }
            else
            {
                renderer.color = renderer.color.SetAlpha(int.Parse(alpha) / 255f);
            }
            if (_guiderId == 2123)
            {
                Sprite_mask.transform.localPosition = new Vector3(0, 100, 0);
            }
            else
            {
                Sprite_mask.transform.localPosition = Vector3.zero;
            }
        }
    }
    /// <summary>
    /// Must mirror AddCurrentUIEvent on the same object, including the main_bg choice for guide
    /// 620. Otherwise the collider stays enlarged by 100.
    /// </summary>
    protected virtual void DisposeCurrentUIEvent(GameObject CurrentClic)
    {
        var boxCollider = CurrentClic.GetComponent<BoxCollider>();

        if (boxCollider)
        {
            var temp = new Vector3(boxCollider.size.x / 100, boxCollider.size.y / 100, 0);
            boxCollider.size = temp;
        }

        UIEventListener.Get(CurrentClic).onClick -= GuideMgr.Instance.CurrentEventUIFunc;
    }

    #region //2014.9.24 继承重写

    public override void StartGuide()
    {
        // Unsubscribing first keeps at most one subscription across repeated StartGuide calls.
        // CompleteGuide removes it.
        EventSysteam.OnUpdateBtnPositionY -= UpdateBtnPositionY;
        EventSysteam.OnUpdateBtnPositionY += UpdateBtnPositionY;

        Log.G("OpenGuide 引导类型为：UI控件：{0}", _guiderId);

        string click_region = ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["click_region"];
        string highlight_size = ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["highlight_size"];
        string[] region_size = SplitStr(highlight_size, '|');
        // highlight_size must hold at least two '|'-separated integers. Fewer values throw here.
        int m_HighBoxWidth = int.Parse(region_size[0]);
        int m_HighBoxHeight = int.Parse(region_size[1]);
        string position_offsets = ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["position_offsets"];
        int m_offsets = 0;
        if (position_offsets.Length > 0)
        {
            string[] position_size = SplitStr(position_offsets, '|');
            m_offsets = int.Parse(position_size[0]);
            int _side = int.Parse(position_size[1]);
            // A side of 0 means the negative direction, and any other value multiplies the offset.
            // For example, "30|0" gives -30, "30|1" gives 30 and "30|2" gives 60.
            if (_side == 0) _side = -1;
            m_offsets *= _side;
        }
        StartUIwidgetGuide(click_region, m_HighBoxWidth, m_HighBoxHeight, m_offsets);
    }

    public override void CompleteGuide()
    {
        EventSysteam.OnUpdateBtnPositionY -= UpdateBtnPositionY;

        if (GuideConstants.Skips.Contains(_guiderId))
        {
            GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
            GuideMgr.Instance.GuideCityMask.SetActive(false);
            // Undoes the collider enlargement from UIwidgetTryGet under the same click_type rule.
            var clickType = int.Parse(ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["click_type"]);
            if (clickType != 7)//任务按钮 不执行按钮扩大
            {
                GuideMgr.Instance.SmallerCollider(GuideMgr.Instance.CurrentUIwidget);
            }
        }
        Log.G("CompleteRechange 点击类型为:UI控件");
        // A widget without a recorded parent has nowhere to return to, so it is destroyed and
        // cleared. The restore branch below is then skipped.
        if (GuideMgr.Instance.CurrentUIwidgetParent == null && GuideMgr.Instance.CurrentUIwidget)
        {
            Log.G("CompleteRechange 父节点为空，直接销毁当前控件");
            if (GuideMgr.Instance.CurrentUIwidget)
            {
                UnityEngine.Object.Destroy(GuideMgr.Instance.CurrentUIwidget.gameObject);
            }
            GuideMgr.Instance.CurrentUIwidget = null;
        }
        if (GuideMgr.Instance.CurrentUIwidget)
        {
            Log.G("将当前控件还原到之前的父节点上");
            // The world position is stored before the parent changes and written back afterwards,
            // so the widget keeps its on-screen place.
            var cur = GuideMgr.Instance.CurrentUIwidget.position;
            GuideMgr.Instance.CurrentUIwidget.parent = GuideMgr.Instance.CurrentUIwidgetParent;
            GuideMgr.Instance.CurrentUIwidget.position = cur;
            GuideMgr.Instance.CurrentUIwidget.gameObject.SetLayer(5);
            UpdateCurrentUIwidgetShow();
            IsShowSprite_mask(false);
            // Hides the highlight and parks it under GuideRoot. The width and height passed here
            // do not matter because the hide branch ignores them.
            SetHighBox(false, fillupValue, fillupValue);
            if (_guiderId == 480)
            {
                UIMgr.Instance.Close(EUIPage.UI_Use_Item_Response);
            }
            if (_guiderId == 540)
            {
                UIMgr.Instance.Close(EUIPage.UI_Empty);
            }
            if (GuideMgr.Instance.CurrentGuideID == 620)
            {
                DisposeCurrentUIEvent(GuideMgr.Instance.CurrentUIwidget.FindChild("main_bg").gameObject);
            }
            else
            {
                DisposeCurrentUIEvent(GuideMgr.Instance.CurrentUIwidget.gameObject);
            }
            // Both references are cleared. This lets UIwidgetTryGet search again on the next step,
            // and a later UpdateBtnPositionY does nothing.
            GuideMgr.Instance.Temp_CurrentUIwidget = null;
            GuideMgr.Instance.CurrentUIwidget = null;
        }
        else
        {
            Log.W("_guiderId:{0}", _guiderId);
            Log.G("CompleteRechange 当前控件竟然为空？");
        }
    }

    /// <summary>
    /// Event handler that keeps the locked widget's world y equal to its original parent's y while
    /// the parent moves. It does nothing unless both references are set.
    /// </summary>
    private void UpdateBtnPositionY()
    {
        if (GuideMgr.Instance.CurrentUIwidget && GuideMgr.Instance.CurrentUIwidgetParent)
        {
            Vector3 temp = GuideMgr.Instance.CurrentUIwidget.transform.position;
            GuideMgr.Instance.CurrentUIwidget.transform.position = new Vector3(temp.x, GuideMgr.Instance.CurrentUIwidgetParent.position.y, temp.z);
        }
    }

    #endregion //2014.9.24
}
