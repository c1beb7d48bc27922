/*
 * Caches the "gold_privilege" config table to work out the gold needed for the next privilege
 * level and the top level. It also loads each distinct "gold_package" background prefab once into
 * a shared cache keyed by name. LoadPackages runs as a coroutine, and its callback runs at once
 * when the cache is already filled, or after every prefab has arrived from the asset loader.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

public class ChargeGiftListMsg
{
    private static Dictionary<string, Dictionary<string, string>> _privilegeData;
    internal static Dictionary<string, GameObject> _packages;
   
    /// <summary>
    /// Returns the next level's "gold" value, or the top level's own value once the player has
    /// reached the top. For example, privilege 3 with a top level of 10 reads row "4". Keys are
    /// strings, so the uint is joined with an empty string to form the key.
    /// </summary>
    internal static int GetTotalNeedPrivilegeExp()
    {
        if (_privilegeData == null)
        {
            _privilegeData = ConfigMgr.Instance.getTable("gold_privilege");
        }
        uint max = GetMaxPrivilegeLevel();
        if (DataMgr.Instance.UserData.Privilege == max)
        {
            return int.Parse(_privilegeData[max + string.Empty]["gold"]);
        }
        else
        {
            return int.Parse(_privilegeData[(DataMgr.Instance.UserData.Privilege + 1) + string.Empty]["gold"]);
        }
    }


    internal static uint GetMaxPrivilegeLevel()
    {
        if (_privilegeData == null)
        {
            _privilegeData = ConfigMgr.Instance.getTable("gold_privilege");
        }
        // Every key must parse as a uint, and an empty table makes Max throw.
        return _privilegeData.Keys.Max(level => uint.Parse(level));
    }




    public static IEnumerator LoadPackages(System.Action action)
    {
        // A non-empty cache means the prefabs were already loaded, so the callback runs at once
        // and nothing is requested.
        if (_packages != null && _packages.Count   > 0)
        {
            if (action != null)
            {
                action();
            }
            yield break;
        }
        List<string> packages = new List<string>();
        Dictionary<string, Dictionary<string, string>> cfgTable = ConfigMgr.Instance.getTable("gold_package");
        List<string> key = cfgTable.Keys.ToList();
        foreach (string strId in key)
        {
            Dictionary<string, string> record = cfgTable[strId];
            // Several packages can share one background, so each name is requested only once.
            if (packages.Contains(record["bg"]))
                continue;
            packages.Add(record["bg"]);
        }
        AssetsMgr.Instance.GetAsset(gos =>
            {
                // The cache is built and the callback invoked only when every requested prefab
                // came back; otherwise neither happens. Each prefab is parented under the UI root
                // and keyed by its object name, which the gift list matches against each activity
                // item's Bg.
                if (gos.Count == packages.Count)
                {
                    _packages = new Dictionary<string, GameObject>();
                    for (int i = 0, count = gos.Count; i < count; i++)
                    {
                        UIUsefulTool.SetGridChild(gos[i], UIMgr.Instance.Root, false);
                        _packages.Add(gos[i].name, gos[i]);
                    }
                    if (action != null)
                    {
                        action();
                    }
                }
            }, "ui.ab", packages.ToArray());
    }
}
