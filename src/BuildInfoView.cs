using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Town hall "outer city" tab: one row per building of the current city (label "lbl_Name" the
/// building kind, "lbl_Level" its level), cloned from the hidden "Item" row under "Grid".
/// </summary>
public class BuildInfoView : MonoBehaviour
{
    public void InstContent()
    {
        Transform grid = transform.Find("Grid");
        Transform template = grid != null ? grid.Find("Item") : null;
        if (grid == null || template == null) return;
        template.gameObject.SetActive(false);
        foreach (BuildingType type in System.Enum.GetValues(typeof(BuildingType)))
        {
            List<CityBuildInfo> builds = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, type);
            if (builds == null) continue;
            foreach (CityBuildInfo build in builds)
            {
                GameObject row = Instantiate(template.gameObject) as GameObject;
                row.SetGridChild(grid, true);
                SetText(row.transform, "lbl_Name", type.ToString());
                SetText(row.transform, "lbl_Level", build.BuildLv.ToString());
            }
        }
        UIGrid uiGrid = grid.GetComponent<UIGrid>();
        if (uiGrid != null) uiGrid.repositionNow = true;
    }

    static void SetText(Transform root, string path, string text)
    {
        Transform t = root.Find(path);
        UILabel label = t != null ? t.GetComponent<UILabel>() : null;
        if (label != null) label.text = text;
    }
}
