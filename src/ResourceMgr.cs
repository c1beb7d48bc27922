/*
 * A scene-wide singleton that loads union flag textures and caches them by name. LoadFlagAssets
 * reads a count from flag row 101, builds four asset names per row and requests them from
 * TextureA.ab. onLoadFlagRes then stores each returned texture in Dic_TexTure under its name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ResourceMgr : MonoBehaviour
{
    private static ResourceMgr m_Instance;
    public Dictionary<string, Texture2D> Dic_TexTure = new Dictionary<string, Texture2D>();


    public static ResourceMgr Instance
    {
        get
        {
            return m_Instance;
        }
    }


    void Awake()
    {
        m_Instance = this;
    }


    public void LoadFlagAssets()
    {
        int n1 = int.Parse(FGetTableValue.Get_Union_Flag_string(101, "num"));


        // For example, with n1 = 2 and res values "a" and "b", slots 0 to 7 hold a_1 to a_4, then
        // b_1 to b_4.
        string[] res = new string[n1*4];
        int i = 0;
        for (int n=0;n!=n1;++n)
        {
            string s_res = FGetTableValue.Get_Union_Flag_string(101 + n, "res");

            for (int j= 1; j< 5; j++)
            {
                res[i] = string.Format("{0}_{1}", s_res, j);
                i += 1;
            }
        }

        AssetsMgr.Instance.GetAsset(onLoadFlagRes, "TextureA.ab", res);

    }

    private void onLoadFlagRes(List<Texture2D> gos)
    {
        if (gos.Count < 1)
        {
            return;
        }

        for (int i = 0; i < gos.Count; i++)
        {
            // Dictionary.Add throws if a texture name is already present.
            Dic_TexTure.Add(gos[i].name, gos[i]);
        }

    }

    void Start()
    {


    }
}
