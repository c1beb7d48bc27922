/*
 * Animates one monster on the map. Init_star stores its id, resting yaw and Animator.
 * Update_Monster_State either faces the monster toward a target to attack and returns it to rest
 * after 8 s, or plays its death and destroys it 2 s later, refreshing the land tile at the stored
 * coordinates. Attack and wait effect children are looked up from a boss table the first time they
 * are toggled.
 */
using UnityEngine;
using System.Collections.Generic;

public class Monster_Control : MonoBehaviour 
{
    Animator m_animator;
    private int x;
    private int y;
    private float m_angle = 0;
    private float m_pre_angle = 0;
    uint m_id;
    List<GameObject> m_Attack_E = new List<GameObject>();
    List<GameObject> m_Wait_E = new List<GameObject>();

    public void Init_star(uint _id,float _angle)
    {
        m_id = _id;
        m_pre_angle = _angle;
        m_animator = gameObject.GetComponent<Animator>();
    }

    public void Update_Monster_State(string _state,int _x,int _y,int _x2 ,int _y2 )
    {
        x = _x;
        y = _y;

        // Yaw in degrees from (x,y) toward (x2,y2), measured from +y: acos gives 0..180, so a
        // target at (1,1) from (0,0) gives 45, and a target to the left is negated to -45.
        m_angle = Mathf.Acos((float)(_y2 - _y) / Mathf.Sqrt((_y2 - _y) * (_y2 - _y) + (_x2 - _x) * (_x2 - _x))) * 180.0f / 3.1415926f;

        if (_x2 < _x)
        {
            m_angle = -m_angle;
        }
        else if (_x2 == _x)
        {
            if (_y2 < _y)
            {
                m_angle = -180;
            }

        }


        if (m_animator !=null)
        {
            switch(_state)
            {
                case "Wait":
                    m_animator.SetInteger("m_state", 0);
                    break;
                case "Attack":
                    m_animator.SetInteger("m_state", 1);
                    transform.localRotation = Quaternion.Euler(0, m_angle, 0);
                    CancelInvoke("set_Wait");
                    // Uses a named Invoke; a repeat attack cancels the pending reset, so the 8 s
                    // count starts over.
                    Invoke("set_Wait", 8);
                    break;
                case "Dead":
                    CancelInvoke("set_Wait");
                    m_animator.SetInteger("m_state", 2);
                    Invoke("Destory_Go", 2);
                    break;
            }
        }
    }

    void Destory_Go()
    {
        Vctor2 pos = new Vctor2(x,y);
        if (KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(pos))
        {
            KindomSceneMgr.Instance.m_Kland_Dic[pos].Reflesh_Res();
        }
        Destroy(gameObject);
    }

    void set_Wait()
    {
        
        transform.localRotation = Quaternion.Euler(0, m_pre_angle, 0);
        m_animator.SetInteger("m_state", 0);
    }

    void Play_Attack_Effect()
    {
        Set_List_state("attack", m_Attack_E ,true);
    }
    void Stop_Attack_Effect()
    {
        Set_List_state("attack", m_Attack_E, false);
    }
    void Play_Die_Effect()
    {
        Set_List_state("wait", m_Wait_E, false);
    }

    void Set_List_state(string _key ,List<GameObject> _list, bool _state)
    {
        // The table is looked up only while the list is empty, so it is read once unless it yields
        // nothing.
        if (_list.Count == 0)
        {
            Get_Effect_ByState(_key,_list);
        }

        for (int i = 0; i < _list.Count; i++)
        {
            _list[i].SetActive(_state);
        }
            
    }

    void Get_Effect_ByState(string _key,List<GameObject> _list)
    {
       string _content = FGetTableValue.Get_Boss_Content(m_id, _key);
        string[] _castleinfo = new string[4];
        if (_content == "NA")
            return;

        // Entries are '|'-separated child names; without a separator only slot 0 is set, and the
        // loop returns at the empty slot 1.
        if (_content.Contains("|"))
        {
            _castleinfo = _content.Split('|');
        }
        else
        {
            _castleinfo[0] = _content;
        }

        for (int i = 0; i < _castleinfo.Length; i++)
        {
            if (_castleinfo[i] == null || _castleinfo[i] == string.Empty)
                return;
            _list.Add(transform.FindChild(_castleinfo[i]).gameObject);
        }
    }
}
