/*
 * Base class for NGUI pages opened through UIMgr. Open records the page's UIData and payload, and
 * a subclass then requests its asset. onLoadRes either reports the failure to UIMgr or runs Init,
 * which parents the first loaded object under UIMgr's Root or FrontRoot. Init then calls the hooks
 * addEventListener, fillContent and handleLanguage in that order, and afterFillContent follows
 * after a short delay. Show, Hide and Offset act on that loaded object, and Dispose or OnDestroy
 * unregister listeners. The remaining protected helpers wire NGUI click and toggle handlers and
 * look up children under the page.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class UIBase : MonoBehaviour
{
    /// <summary>
    /// Only the PageId property uses this; Close takes its page id from m_uiData instead.
    /// </summary>
    protected int m_iPageId;
    public int PageId
    {
        get
        {
            return m_iPageId;
        }
        set
        {
            m_iPageId = value;
        }
    }

    /// <summary>
    /// Root object of the loaded page. It is null until Init runs and again after Dispose. Show,
    /// Hide and Offset check for null, but the child lookups without a parent assume it is set.
    /// </summary>
    protected GameObject m_PageUI;
    /// <summary>
    /// Write-only. Setting it before loading makes Init skip its parenting and setup, because Init
    /// only adopts gos[0] while this is null.
    /// </summary>
    public GameObject PageUI
    {
        set
        {
            m_PageUI = value;
        }
    }

    /// <summary>
    /// Set by Open and read by Init, the load callbacks and Close, so Open must run before any of
    /// them.
    /// </summary>
    protected UIData m_uiData;
    protected object _m_Data;
    /// <summary>
    /// Page payload. Open sets it, and null is allowed. Show replaces it only when given a non-null
    /// value, and subclasses read it in fillContent.
    /// </summary>
    public object m_Data
    {
        get
        {
            return _m_Data;
        }
        set
        {
            _m_Data = value;
        }
    }

    /// <summary>
    /// Runs once per successful load from onLoadRes. It needs at least one object in gos, which
    /// onLoadRes checks before calling.
    /// </summary>
    void Init(List<GameObject> gos) {
        // PageUI 只AssetsMgr一次
        if (m_PageUI == null)
        {
            // Only the first loaded object becomes the page; any further objects in gos are
            // ignored.
            m_PageUI = gos[0];
            // Container UI_Root goes under Root and every other container value under FrontRoot.
            // Setting transform.parent keeps the world pose, so local scale and position are reset
            // afterwards to sit at the parent's origin.
            m_PageUI.transform.parent = m_uiData.Container == EUIContainer.UI_Root ? UIMgr.Instance.Root : UIMgr.Instance.FrontRoot;
            m_PageUI.transform.localScale = Vector3.one;
            m_PageUI.transform.localPosition = Vector3.zero;

            m_PageUI.name = m_uiData.UIName;

            // Storing the object and IsInit in the shared UIData lets any code holding the same
            // UIData see that the page is loaded.
            m_uiData.UIGo = m_PageUI;
            m_uiData.IsInit = true;
        }

        // Can be reached when m_PageUI was assigned earlier through PageUI, which skips the block
        // above; the hooks still run afterwards.
        if (m_uiData.UIGo == null)
        {
            Log.E("UIBase Init  m_uiData.UIGo == null, uiData.PageID:" + m_uiData.PageID);
        }

        // The hook order is fixed: listeners, then content, then language. A subclass can rely on
        // its listeners being registered when fillContent runs.
        addEventListener();
        fillContent();
        handleLanguage();
    }

    // 添加全局遮挡
    void AddBlock(GameObject uiObj)
    {
        if (uiObj.name == "SceneTagItem" || uiObj.name == "UIMainMenu" || uiObj.name == "UIKingdom" || uiObj.name == "UITouchPanel" ||
            uiObj.name == "UIRaceSelect" || uiObj.name == "UIPopUp" || uiObj.name == "UICardsUpGrade" || uiObj.name == "UIMagicCards"
            || uiObj.name == "UIThumbnail" || uiObj.name == "UIMoreMenu" || uiObj.name == "UITaskEnter" || uiObj.name == "UINotify" || uiObj.name == "UIEmpty")
            return;


        if (UIMgr.Instance.ScreenBlock != null)
        {
            GameObject _Blockitem;
            _Blockitem = Instantiate(UIMgr.Instance.ScreenBlock.transform.GetChild(0).gameObject) as GameObject;
            _Blockitem.GetComponent<UIWidget>().depth = -1;
            _Blockitem.layer = (int)ELayer.UI;
            UIUsefulTool.SetGridChild(_Blockitem, uiObj.transform);
        }
    }

    #region UI virtual/abstract functions
    /// <summary>
    /// Only records the UIData and payload. Subclasses call this first and then request their asset
    /// with onLoadRes as the callback, so nothing appears until that load returns.
    /// </summary>
    public virtual void Open(UIData uidata, object data = null)
    {
        m_uiData = uidata;

        m_Data = data;
    }

    protected virtual void onLoadRes(List<GameObject> gos)
    {
        // A null or empty result counts as a failed load. UIMgr is told, and Init and all the
        // hooks are skipped.
        if (gos == null || gos.Count == 0)
        {
            UIMgr.Instance.OnUILoadFail(m_uiData);
            return;
        }

        Init(gos);

        // Success is reported after Init, so UIData.UIGo and the filled content already exist when
        // UIMgr is notified.
        UIMgr.Instance.OnLoadSuccess(m_uiData);
        // Invoke finds AfterFill by name 0.1 seconds later, so afterFillContent runs on a later
        // frame than fillContent. Renaming AfterFill requires changing this string.
        Invoke("AfterFill", 0.1f);    
    }

    void AfterFill()
    {
        afterFillContent();
    }

    protected void OnDestroy()
    {
        // Dispose removes the listeners itself and then sets the flag, so the OnDestroy caused by
        // its own destroy call does not remove them twice. A page destroyed any other way still
        // unregisters here.
        if(!hasDispose)
        {
            removeEventListener();
        }
    }

    private bool hasDispose;
    /// <summary>
    /// Tears down in order: listeners, the page object, then this component. m_PageUI is nulled so
    /// later Show, Hide or Offset calls do nothing.
    /// </summary>
    public virtual void Dispose()
    {
        removeEventListener();
        NGUITools.Destroy(m_PageUI);
        m_PageUI = null;
        NGUITools.Destroy(this);
        hasDispose = true;
    }

    public void Close()
    {
        UIMgr.Instance.Close(m_uiData.PageID);
    }

    public void OnHelp() {
        UIMgr.Instance.Open(EUIPage.UI_Office_Guide_Explain);
    }

    /// <summary>
    /// Init calls the first three hooks in declaration order. removeEventListener runs from Dispose
    /// or OnDestroy, and afterFillContent runs about 0.1 seconds after a successful load.
    /// </summary>
    protected abstract void addEventListener();
    protected abstract void fillContent();
    protected abstract void handleLanguage();
    protected abstract void removeEventListener();
    protected abstract void afterFillContent();


    public void Show(object data = null)
    {
        // A non-null argument replaces the payload and refills the page if it is loaded. A null
        // argument keeps the old payload and skips the refill.
        if (data != null)
        {
            m_Data = data;
            if (m_PageUI != null)
            {
                fillContent();
            }
        }

        if (m_PageUI != null)
        {
            m_PageUI.SetActive(true);
        }

        // Example: a page moved out by Offset() has offseted true. Offset() then finds a non-zero
        // position, moves the page back to zero and clears the flag.
        if(offseted)
        {
            Offset();
        }
    }

    public void Hide()
    {
        if (m_PageUI != null)
        {
            m_PageUI.SetActive(false);
        }
    }

    /// <summary>
    /// True while the page sits at the moved-out position set by an Offset call.
    /// </summary>
    bool offseted = false;
    /// <summary>
    /// Toggles the page position. At local zero, the page moves down by the root's maximum height
    /// plus 1000 and is flagged; at any other position it returns to zero and is unflagged.
    /// Example: with maximumHeight 1536 the page goes to y -2536, and a second call brings it back.
    /// </summary>
    public void Offset()
    {
        if (null == m_PageUI)
        {
            return;
        }

        int height = UIMgr.Instance.UIROOT.maximumHeight + 1000;
        if (m_PageUI != null)
        {
            Vector3 pos = Vector3.zero;
            if (m_PageUI.transform.localPosition == Vector3.zero)
            {
                pos.y = -height;
                offseted = true;
            }
            else
            {
                offseted = false;
            }
            m_PageUI.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// True always moves the page to the moved-out position and false always returns it to zero,
    /// whatever its current position.
    /// </summary>
    public void Offset(bool _out)
    {
        if (null == m_PageUI)
        {
            return;
        }
        if (_out)
        {
            int height = UIMgr.Instance.UIROOT.maximumHeight + 1000;
            Vector3 pos = Vector3.zero;
            pos.y = -height;
            m_PageUI.transform.localPosition = pos;
            offseted = true;
        }
        else
        {
            m_PageUI.transform.localPosition = Vector3.zero;
            offseted = false;
        }
    }

    protected void setButtonClickEvent(Transform tr, UIEventListener.VoidDelegate onClickFunction)
    {
        setButtonClickEvent(tr.gameObject, onClickFunction);
    }

    /// <summary>
    /// Adds a UIEventListener and a widget collider only when they are missing, so repeated calls
    /// do not stack components. Assigning onClick replaces any earlier click handler on this
    /// object.
    /// </summary>
    protected void setButtonClickEvent(GameObject go, UIEventListener.VoidDelegate onClickFunction)
    {
        if (null == go.GetComponent<UIEventListener>())
        {
            go.AddComponent<UIEventListener>();
        }
        if (null == go.GetComponent<BoxCollider>())
        {
            NGUITools.AddWidgetCollider(go);
        }
        UIEventListener.Get(go).onClick = onClickFunction;

        setButtonAudio(go);
    }

    /// <summary>
    /// Same setup as the click version, but it sets onPress, which receives the pressed state; any
    /// onClick handler is left untouched.
    /// </summary>
    protected void setButtonPressEvent(GameObject go, UIEventListener.BoolDelegate onClickFunction)
    {
        if (null == go.GetComponent<UIEventListener>())
        {
            go.AddComponent<UIEventListener>();
        }
        if (null == go.GetComponent<BoxCollider>())
        {
            NGUITools.AddWidgetCollider(go);
        }
        UIEventListener.Get(go).onPress = onClickFunction;

        setButtonAudio(go);
    }

    /// <summary>
    /// The UIButton overloads bind a method by name through an EventDelegate and append it to
    /// onClick. Calling one twice for the same button makes a click run the method twice.
    /// </summary>
    protected void setButtonClickEvent(UIButton go, MonoBehaviour target, string method)
    {
        EventDelegate del = new EventDelegate(target, method);
        go.onClick.Add(del);
    }

    protected void setButtonClickEvent_Enable(UIButton go, MonoBehaviour target, string method)
    {
        EventDelegate del = new EventDelegate(target, method);
        go.onClick.Add(del);
        go.gameObject.SetActive(true);
    }

    protected void setButtonClickEvent(UIButton go, MonoBehaviour target, string method, string strParam)
    {
        EventDelegate del = new EventDelegate(target, method);
        del.parameters[0] = new EventDelegate.Parameter(strParam);
        go.onClick.Add(del);
    }

    protected void setButtonClickEvent(UIButton go, MonoBehaviour target, string method, GameObject param)
    {
        EventDelegate del = new EventDelegate (target, method);
        // Binds the gameObject member of param, not param itself, as the first argument.
        del.parameters [0] = new EventDelegate.Parameter(param, "gameObject");
        go.onClick.Add (del);
    }

    protected void setButtonClickEvent(UIButton go, MonoBehaviour target, string method, params object[] param)
    {
        EventDelegate del = new EventDelegate(target, method);
        // Parameters are assigned by position, so the target method needs at least as many
        // parameters as values passed. A null array binds none.
        if (param != null)
        {
            int p_len = param.Length;
            for (int i = 0; i < p_len; i++)
            {
                del.parameters[i] = new EventDelegate.Parameter(param[i]);
            }
        }
        go.onClick.Add(del);
    }
    protected void setButton_OneClickEvent(UIButton go, MonoBehaviour target, string method, params object[] param)
    {
        EventDelegate del = new EventDelegate(target, method);
        if (param != null)
        {
            int p_len = param.Length;
            for (int i = 0; i < p_len; i++)
            {
                del.parameters[i] = new EventDelegate.Parameter(param[i]);
            }
        }
        // Clearing first leaves only this one delegate on the button, however often it is called.
        go.onClick.Clear();
        go.onClick.Add(del);
    }

    /// <summary>
    /// Appends to onChange. A null param leaves the method's first parameter unbound.
    /// </summary>
    protected void setToggleValueChangeEvent(UIToggle go, MonoBehaviour target, string method, GameObject param)
    {
        EventDelegate del = new EventDelegate(target, method);
        if (param != null)
        {
            del.parameters[0] = new EventDelegate.Parameter(param);
        }
        go.onChange.Add(del);
    }

    protected void setToggleValueChangeEvent(UIToggle go, MonoBehaviour target, string method, UIToggle param)
    {
        EventDelegate del = new EventDelegate(target, method);
        if (param != null)
        {
            del.parameters[0] = new EventDelegate.Parameter(param);
        }
        go.onChange.Add(del);
    }

    /// <summary>
    /// Turns off the UIButton component and sets its default colour to black. The Label child's
    /// text changes only when both the child and btnText exist; setButtonEnable reverses the
    /// component state and colour.
    /// </summary>
    protected void setButtonDisable(UIButton btn, string btnText = null)
    {
        btn.enabled = false;
        btn.defaultColor = Color.black;
        Transform _go = btn.transform.FindChild("Label");
        if (null != _go && null != btnText)
        {
            _go.GetComponent<UILabel>().text = btnText;
        }
    }

    protected void setButtonEnable(UIButton btn, string btnText = null)
    {
        btn.enabled = true;
		btn.defaultColor = Color.white;
        Transform _go = btn.transform.FindChild("Label");
        if (null != _go && null != btnText)
        {
            _go.GetComponent<UILabel>().text = btnText;
        }
    }

    void setButtonAudio(GameObject go)
    { 
        if(go == null)
        {
            return;
        }
    }

    protected void removeButtonClickEvent(Transform tr)
    {
        removeButtonClickEvent(tr.gameObject);
    }

    /// <summary>
    /// Reverses the plain-object setup by destroying the listener and collider, which also drops
    /// any press handler set through them.
    /// </summary>
    protected void removeButtonClickEvent(GameObject go)
    {
        NGUITools.Destroy(go.GetComponent<UIEventListener>());
        NGUITools.Destroy(go.GetComponent<BoxCollider>());
    }

    /// <summary>
    /// Searches under the page root, so it is usable only after Init has set m_PageUI.
    /// </summary>
    protected Transform getChild(string childName)
    {
        return getChild(m_PageUI.transform, childName);
    }

    /// <summary>
    /// Names may be slash-separated paths such as Top/lbl_Title. A null parent logs an error and a
    /// missing child logs at debug level; both cases return null.
    /// </summary>
    protected Transform getChild(Transform parent, string childName)
    {
        if (null == parent)
        {
            Log.E("[ getChild ]No gameObject UILogic:{0}.", parent);
            return null;
        }

        Transform _child = parent.FindChild(childName);
        if (null != _child)
        {
            return _child;
        }
        Log.D("[ getChild ]No child {1} in UILogic:{0}.", name, childName);
        return null;
    }

    /// <summary>
    /// Returns null with an error log when the child is missing. When the child exists but lacks T,
    /// the null from GetComponent is returned without a log.
    /// </summary>
    protected T getElement<T>(Transform parent, string childName) where T : Component
    {
        Transform child = getChild(parent, childName);
        if (child)
        {
            T t = child.GetComponent<T>();
            return t;
        }
        Log.E("[ GetElement ]No child {1} in UILogic:{0}.", name, childName);
        return null;
    }

    protected T getElement<T>(string childName) where T : Component
    {
        return getElement<T>(m_PageUI.transform, childName);
    }

    protected GameObject getGameObject(GameObject go, string name)
    {
        return getGameObject(go.transform, name);
    }

    /// <summary>
    /// Unlike getChild there is no missing-child check here, so name must exist under tr.
    /// </summary>
    protected GameObject getGameObject(Transform tr, string name)
    {
         return tr.Find(name).gameObject;
    }

    #endregion

}
