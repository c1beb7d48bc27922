/*
 * Holds plain reference bundles for monster, resource and relic widgets, plus a list row whose top
 * panel slides sideways under a drag to uncover the buttons beneath it. init stores a server id
 * and map coordinates, then m_init caches the child widgets and wires the row click, edit and
 * delete buttons. While dragging, the top panel and the box collider move together and snap to -85
 * or 85 at the limits. On release the panel settles left, right or centre by a 45 threshold.
 * Starting a drag recentres any other slid row in the same parent grid.
 */
using UnityEngine;



public class Monster_UI_Go
{
    public GameObject go;
    public UILabel _Lv;
    public UILabel _Name;
}



public class Resource_UI_Go
{
    public GameObject go;
    public UILabel _Lv;
    public UISprite _Icon;
    public UISprite _Icon_Tag;
}



public class Relic_UI_Go
{
    public GameObject go;
    public UISprite _Icon;
    public UISprite _Bg;
}

public class MDragDestoryItem : UIDragDropItem
{
    /// <summary>
    /// MovePanel is cleared while dragging and set again by MoveToCenter; MoveRight and MoveLeft
    /// block further travel in a direction once that side's limit is reached.
    /// </summary>
    private bool MovePanel = true;
    private bool MoveRight = true;
    private bool MoveLeft = true;

    private GameObject UpPanel;
    private GameObject DownPanel;
    private CollectType m_CollectType;
    private BoxCollider bc;

    private UILabel CID;
    private UILabel CName;
    private UISprite CPic;
    private UILabel CPos;

    /// <summary>
    /// True while the top panel rests at a side position; ReSetGrid reads it on sibling rows to
    /// pick which ones to recentre.
    /// </summary>
    private bool ItemIsMoved = false;

    private UIButton m_btn_ItemClick;
    private UIButton m_btn_btn_Edit;
    private UIButton m_btn_btn_Delt;

    private UIGrid Grid;

    /// <summary>
    /// The map target given to init, used by the row click and packed as text into the edit event.
    /// </summary>
    uint serverid;
    int xPosition;
    int yPosition;


    void m_init()
    {
        UpPanel = transform.FindChild("UpPanel").gameObject;
        DownPanel = transform.FindChild("DownPanel").gameObject;

        CID = UpPanel.transform.FindChild("lbl_ID").GetComponent<UILabel>();
        CName = UpPanel.transform.FindChild("lbl_Name").GetComponent<UILabel>();
        CPos = UpPanel.transform.FindChild("lbl_Pos").GetComponent<UILabel>();
        CPic = UpPanel.transform.FindChild("Spr_Pic").GetComponent<UISprite>();

        m_btn_btn_Edit = DownPanel.transform.FindChild("btn_Edit").GetComponent<UIButton>();
        m_btn_btn_Delt = DownPanel.transform.FindChild("btn_Delt").GetComponent<UIButton>();

        bc = GetComponent<BoxCollider>();
        m_btn_ItemClick = GetComponent<UIButton>();

        // Limits the drag-drop base to horizontal drags.
        restriction = Restriction.Horizontal;

        setButtonClickEvent(m_btn_ItemClick, this, "GotoTargetPosition");
        setButtonClickEvent(m_btn_btn_Edit, this, "EditTargetPosition");
        setButtonClickEvent(m_btn_btn_Delt, this, "DeltTargetPosition");

    }
    /// <summary>
    /// Must run before SetItemInfo or any drag, because m_init caches the labels, panels and
    /// collider those methods use.
    /// </summary>
    public void init(uint kingid, int xid, int yid)
    {
        serverid = kingid;
        xPosition = xid;
        yPosition = yid;
        m_init();
    }

    void GotoTargetPosition(GameObject go)
    {
        KindomSceneMgr.Instance.GotoTargetPosition(serverid, xPosition, yPosition, false);
    }


    public void SetItemInfo(string id, string cName, string cPos, CollectType type)
    {
        CID.text = id;
        CName.text = cName;
        CPos.text = cPos;

        m_CollectType = type;

        if (type == CollectType.Favourite)
        {
            CPic.spriteName = "spr_jinBi";
        }
        else if (type == CollectType.Friend)
        {
            CPic.spriteName = "spr_jinBi";
        }
        else if (type == CollectType.Enemy)
        {
            CPic.spriteName = "spr_jinBi";
        }
    }

    /// <summary>
    /// Overridden to do nothing, so the base press handling does not run; the same holds for OnDrag
    /// below, and movement comes only through OnDragDropMove.
    /// </summary>
    protected override void OnPress(bool isPressed)
    {
        return;
    }

    protected override void OnDragDropStart()
    {
        // Siblings are recentred before the base starts the drag.
        ReSetGrid();
        base.OnDragDropStart();
    }

    protected override void OnDrag(Vector2 delta)
    {
        return;
    }

    protected override void OnDragDropMove(Vector2 delta)
    {
        MovePanel = false;
        // The vertical part is dropped so the panel moves only along x.
        delta.y = 0;

        // Example: panel at 70 with delta.x 20 moves to 90, which is at least 85, so it snaps to
        // 85 and stops moving right until a leftward drag brings it back under 85.
        if (delta.x > 0 && MoveRight)
        {
            UpPanel.transform.localPosition += new Vector3(delta.x, 0, 0);
            bc.center += new Vector3(delta.x, 0, 0);
            if (UpPanel.transform.localPosition.x >= 85)
            {
                MoveToRight();
                MoveRight = false;
                MoveLeft = true;
            }
            else {
                // Still short of the right limit, so leftward travel is allowed again.
                if (UpPanel.transform.localPosition.x > -85)
                {
                    MoveLeft = true;
                }
            }

        }

        if (delta.x < 0 && MoveLeft)
        {
            UpPanel.transform.localPosition += new Vector3(delta.x, 0, 0);
            bc.center += new Vector3(delta.x, 0, 0);
            if (UpPanel.transform.localPosition.x <= -85)
            {               
                MoveToLeft();
                MoveLeft = false;
                MoveRight = true;
            }
            else {
                if (UpPanel.transform.localPosition.x < 85)
                { 
                    MoveRight = true;
                }
            }
        }
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        
        // Beyond 45 on either side the panel snaps to that side; from -45 to 45 inclusive it
        // returns to centre. Example: released at -50 gives -85, released at 30 gives 0.
        if (UpPanel.transform.localPosition.x < -45)
            MoveToLeft();
        if (UpPanel.transform.localPosition.x > 45)
            MoveToRight();

        if(UpPanel.transform.localPosition.x >= -45)
            if (UpPanel.transform.localPosition.x <= 45)
                MoveToCenter();

        base.OnDragDropRelease(surface);

    }

    void ReSetGrid() {
        // The grid is taken from the parent on the first drag. Every sibling must carry
        // MDragDestoryItem, since its component is read without a null check.
        if (Grid == null)
        {
            Grid = transform.parent.GetComponent<UIGrid>();
        }

        for (int i = 0; i < Grid.transform.childCount; i++)
        {
            if (Grid.transform.GetChild(i).GetComponent<MDragDestoryItem>() == this)
            {
                continue;
            }
            else {
                if (Grid.transform.GetChild(i).GetComponent<MDragDestoryItem>().ItemIsMoved) {
                   Grid.transform.GetChild(i).GetComponent<MDragDestoryItem>().MoveToCenter();
                }
            }
        }
    }

    void MoveToLeft()
    {
        // The collider centre follows the panel so the touch area stays under the visible part.
        UpPanel.transform.localPosition = new Vector3(-85, 0, 0);
        bc.center = new Vector3(-85, 0, 0);
        ItemIsMoved = true;
    }

    void MoveToRight() {
        UpPanel.transform.localPosition = new Vector3(85, 0, 0);
        bc.center = new Vector3(85, 0, 0);
        ItemIsMoved = true;
    }

    /// <summary>
    /// Public so ReSetGrid can call it on other rows; it also resets every movement flag for the
    /// next drag.
    /// </summary>
    public void MoveToCenter()
    {
        UpPanel.transform.localPosition = Vector3.zero;
        bc.center = Vector3.zero;
        ItemIsMoved = false;
        MovePanel = true;
        MoveLeft = true;
        MoveRight = true;
    }

    /// <summary>
    /// Binds the click to a method looked up by name on the target, so renaming that method breaks
    /// the binding.
    /// </summary>
    protected void setButtonClickEvent(UIButton go, MonoBehaviour target, string method)
    {
        EventDelegate td = new EventDelegate(target,method);
        go.onClick.Add(td);
    }


    void EditTargetPosition()
    {
        // Payload order is name, server id, x, y; listeners of the editor event read by these
        // positions.
        string[] str = new string[4];

        str[0] = CName.text;
        str[1] = serverid.ToString();
        str[2] = xPosition.ToString();
        str[3] = yPosition.ToString();

        EventMgr.Instance.DispatchEvent(new CoreEvent<string[]>(ECoreEventType.EID_CET_MAP_Miss_ShowEditor, str));
    }

    void DeltTargetPosition()
    {
        string[] str = new string[4];

        str[0] = CName.text;
        str[1] = serverid.ToString();
        str[2] = xPosition.ToString();
        str[3] = yPosition.ToString();
    }

}
