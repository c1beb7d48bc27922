/*
 * Holds the bookkeeping for one UI entry: a name, container and layer fixed at construction, plus
 * a page identifier, numeric ID, bound UIBase and GameObject, and three status flags. Each
 * settable property reads or writes its field directly with no checks, so callers decide what
 * state changes mean and in what order.
 */
using UnityEngine;

public class UIData
{
    private EUIPage m_page;
    private UIBase m_ui;
    private int m_id;
    private bool m_init;
    private bool m_delayClose;
    private bool m_close;
    private GameObject m_UIGo;
    private string m_uiname;
    private EUILayer m_layer;
    private EUIContainer m_contaier;
    private Component m_component;

    /// <summary>
    /// Container defaults to UI_Root and layer to UI_Bottom. The GameObject starts null and all
    /// three flags start false, while page, UI and ID keep their type defaults until set.
    /// </summary>
    public UIData(string name, EUIContainer container = EUIContainer.UI_Root, EUILayer layer = EUILayer.UI_Bottom)
    {
        m_UIGo = null;
        m_uiname = name;
        m_contaier = container;
        m_layer = layer;
        m_init = false;
        m_close = false;
        m_delayClose = false;
    }

    public EUIPage PageID
    {
        get
        {
            return m_page;
        }
        set
        {
            m_page = value;
        }
    }

    public UIBase UI
    {
        get
        {
            return m_ui;
        }
        set
        {
            m_ui = value;
        }
    }

    public int ID
    {
        get
        {
            return m_id;
        }
        set
        {
            m_id = value;
        }
    }

    public bool IsInit
    {
        get
        {
            return m_init;
        }
        set
        {
            m_init = value;
        }
    }

    public bool IsDelayClose
    {
        get
        {
            return m_delayClose;
        }
        set
        {
            m_delayClose = value;
        }
    }

    public bool IsClose
    {
        get
        {
            return m_close;
        }
        set
        {
            m_close = value;
        }
    }

    public GameObject UIGo
    {
        get
        {
            return m_UIGo;
        }
        set
        {
            m_UIGo = value;
        }
    }

    /// <summary>
    /// Name, layer and container have no setter, so they cannot change after construction.
    /// </summary>
    public string UIName
    {
        get
        {
            return m_uiname;
        }
    }

    public EUILayer Layer
    {
        get
        {
            return m_layer;
        }
    }

    public EUIContainer Container
    {
        get
        {
            return m_contaier;
        }
    }

    public Component mComponent
    {
        get
        {
            return m_component;
        }
    }
}
