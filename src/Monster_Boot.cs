/*
 * Singleton that indexes its child objects by name on Awake, so monster objects can be looked up
 * by string.
 */
using UnityEngine;
using System.Collections.Generic;

public class Monster_Boot : MonoBehaviour {

    static Monster_Boot m_Instance;

    public static Monster_Boot Instance
    {
        get
        {
            return m_Instance;
        }
    }

    public Dictionary<string, GameObject> Monsteralatls = new Dictionary<string, GameObject>();

    void Awake()
    {
        m_Instance = this;
        Init();
    }

    void Init()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject go = transform.GetChild(i).gameObject;
            if (go != null)
            {
                // Dictionary.Add throws on a repeated name, so sibling names must be unique.
                Monsteralatls.Add(go.name, go);
            }
        }
    }

}
