using UnityEngine;

/// <summary>Town hall row of the current city: name, level and map position.</summary>
public class TownCityViewItem : MonoBehaviour
{
    public void SetInfo(UserCastleInfo info)
    {
        if (info == null) return;
        SetText("lbl_Name", info.Name);
        SetText("lbl_Level", info.Level.ToString());
        SetText("lbl_Pos", UIUsefulTool.FormatKXYPos(info.KingID, info.PosX, info.PosY));
    }

    void SetText(string path, string text)
    {
        Transform t = transform.Find(path);
        UILabel label = t != null ? t.GetComponent<UILabel>() : null;
        if (label != null) label.text = text;
    }
}
