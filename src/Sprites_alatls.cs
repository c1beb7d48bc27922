/*
 * Maps its child objects by name once Init is called; nothing runs on Awake, so Instance is null
 * until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sprites_alatls : MonoBehaviour {

    static Sprites_alatls m_Instance;

    public static Sprites_alatls Instance
    {
        get
        {
            return m_Instance;
        }
    }

    public Dictionary<string, GameObject> Spritealatls = new Dictionary<string, GameObject>();

    public void Init () {
        m_Instance = this;
        Inits();
	}

    /// <summary>
    /// A second Init adds the same names again, and Dictionary.Add throws.
    /// </summary>
    void Inits()
    {
        foreach (Transform tran in transform)
        {
            GameObject go = tran.gameObject;
            if (go != null )
            {
                Spritealatls.Add(go.name, go);
            }
        }
    }
}
