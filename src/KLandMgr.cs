using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 王国地格. Component of one kingdom map tile (KindomSceneMgr.m_Kland_Dic): holds the objects shown
/// on it (label, monster, alliance or relic building, buff effects), the march drawn to it, its
/// alliance-territory state, and opens the touch panel for its point when clicked.
/// </summary>
public class KLandMgr : MonoBehaviour
{
    public GameObject m_UI_GO;
    public GameObject m_Monster;
    public GameObject m_AllianceBuild;
    public GameObject m_RelicBuild;
    public GameObject m_Protect_Effect;
    public GameObject m_GainBuff_Effect;
    public GameObject m_DeBuff_Effect;
    /// <summary>
    /// March whose label is on this tile.
    /// </summary>
    public uint m_marchid;
    /// <summary>
    /// Alliance territory state set by Set_State (0: none).
    /// </summary>
    public int land_State;
    /// <summary>
    /// Resource point that arrived while a monster still stood on the tile (NetUsefulTool.Add_ResourceInfo).
    /// </summary>
    public proto.new_message.ResourceInfo m_ResInfo;

    private List<GameObject> mFireEffects = new List<GameObject>();
    private Vector3 mMouseDownPos;

    void OnMouseDown()
    {
        mMouseDownPos = Input.mousePosition;
    }

    void OnMouseUp()
    {
        if (Vector3.Distance(Input.mousePosition, mMouseDownPos) > UIMgr.Instance.TouchOffset)
            return;
        if (UIMgr.Instance.isTouchPanelOpen)
        {
            UIMgr.Instance.CloseUITouchPanel();
        }
        else if (!UIMgr.Instance.UICamera_is_changing)
        {
            OnGetLandInfo();
        }
    }

    /// <summary>
    /// Grid position of this tile, from the scene's tile dictionary.
    /// </summary>
    public Vctor2 GetVec()
    {
        foreach (KeyValuePair<Vctor2, KLandMgr> kv in KindomSceneMgr.Instance.m_Kland_Dic)
        {
            if (kv.Value == this)
            {
                return kv.Key;
            }
        }
        return new Vctor2(0, 0);
    }

    /// <summary>
    /// Opens the touch panel for the point of this tile (an empty point when nothing stands on it).
    /// While a castle is being placed (KindomSceneMgr.Move_Castle_Model, UITouchPanel_Moved) no tile
    /// opens its panel: the panel would move the view, and the view's centre is where the castle goes.
    /// </summary>
    public void OnGetLandInfo()
    {
        if (KindomSceneMgr.Instance.Move_Castle_Model > 0)
        {
            return;
        }
        Vctor2 vec = GetVec();
        PointInfo info;
        if (!DataMgr.Instance.LandBuildingInfo.TryGetValue(vec, out info) || info == null)
        {
            info = new PointInfo();
            info.Ptype = PointType.type_none;
            info.kingid = DataMgr.CKingID;
            info.GridX = vec.x;
            info.GridY = vec.y;
        }
        info.obj = gameObject;
        DataMgr.Instance.CSPointInfo = info;
        UIMgr.Instance.Open(EUIPage.UI_TouchPanel, info);
    }

    /// <summary>
    /// Alliance territory around (center): the tile takes the state.
    /// </summary>
    public void Set_State(int x, int y, int state, Vctor2 center)
    {
        land_State = state;
    }

    /// <summary>
    /// A castle can be moved onto the tile when nothing stands on it.
    /// </summary>
    public bool Get_Land_Move_State(Vctor2 vec)
    {
        PointInfo info;
        bool free = !DataMgr.Instance.LandBuildingInfo.TryGetValue(vec, out info) || info == null || info.Ptype == PointType.type_none;
        return free && m_Monster == null && m_AllianceBuild == null && m_RelicBuild == null;
    }

    /// <summary>
    /// Back to the plain look after the castle-move check.
    /// </summary>
    public void Set_To_Mormal_State(Vctor2 vec)
    {
        land_State = 0;
    }

    /// <summary>
    /// Burning effect on the tile, removed after delay seconds (kept while 0).
    /// </summary>
    public void Add_Fire_Effect(GameObject effect, int delay)
    {
        if (effect == null)
        {
            return;
        }
        mFireEffects.Add(effect);
        if (delay > 0)
        {
            Destroy(effect, delay);
        }
    }

    /// <summary>
    /// Removes the burning effects at once.
    /// </summary>
    public void Delete_Fire_Now()
    {
        for (int i = 0; i < mFireEffects.Count; i++)
        {
            Destory_Target(mFireEffects[i]);
        }
        mFireEffects.Clear();
    }

    /// <summary>
    /// The monster is gone: a resource point parked in m_ResInfo is put on the map now.
    /// </summary>
    public void Reflesh_Res()
    {
        if (m_ResInfo == null)
        {
            return;
        }
        proto.new_message.ResourceInfo info = m_ResInfo;
        m_ResInfo = null;
        NetUsefulTool.Set_ResourceInfo(info);
        Vctor2 vec = new Vctor2(info.gridX, info.gridY);
        PointInfo point;
        if (DataMgr.Instance.LandBuildingInfo.TryGetValue(vec, out point))
        {
            KindomSceneMgr.Instance.Set_Kingdom_Res(info.gridX, info.gridY, point);
        }
    }

    public void Destory_Target(GameObject target)
    {
        if (target != null)
        {
            Destroy(target);
        }
    }

    public void Destory_All()
    {
        Destory_Target(m_UI_GO);
        Destory_Target(m_Monster);
        Destory_Target(m_AllianceBuild);
        Destory_Target(m_RelicBuild);
        Destory_Target(m_Protect_Effect);
        Destory_Target(m_GainBuff_Effect);
        Destory_Target(m_DeBuff_Effect);
        Delete_Fire_Now();
        m_ResInfo = null;
        m_UI_GO = m_Monster = m_AllianceBuild = m_RelicBuild = null;
        m_Protect_Effect = m_GainBuff_Effect = m_DeBuff_Effect = null;
        m_marchid = 0;
        land_State = 0;
    }
}
