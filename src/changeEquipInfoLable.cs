/*
 * Renders one equipment attribute row. The localized template for the attribute key is filled and
 * split at its colon into a type label and a description, and the description is followed by the
 * colored value in parentheses.
 */
using UnityEngine;
using System.Collections.Generic;

public class changeEquipInfoLable : MonoBehaviour
{
    public UILabel type;
    public UILabel Info;

    public void Init(KeyValuePair<string, KeyValuePair<int, string>> attr)
    {
        string s = I18N.T(attr.Key);
        // The formatted template must contain an ASCII or full-width colon; without one the split
        // yields a single element and tempStringArray[1] throws IndexOutOfRangeException.
        var tempStringArray = string.Format(s,attr.Value.Value).Split(new char[]{':','：'});
        this.type.text = UIUsefulTool.AddTextColor(string.Format("{0}：",tempStringArray[0]), TextColor.black);
        this.Info.text = string.Format("{0}{1}{2}{3}", 
            UIUsefulTool.AddTextColor(tempStringArray[1], TextColor.black),
            UIUsefulTool.AddTextColor("(", TextColor.black),
            this.ProcAttrValue(attr.Key, attr.Value.Key),
            UIUsefulTool.AddTextColor(")", TextColor.black));
    }

    private string ProcAttrValue(string attr, int value)
    {
        string str = string.Empty;
        int type = 0;
        if (ConfigMgr.Instance.getTable("attribute").ContainsKey(attr))
            type = int.Parse(ConfigMgr.Instance.getTable("attribute")[attr]["type"]);
        else
            Debug.LogError("NO find  in attribute lable,attr=" + attr);

        // Type 1 shows the raw value and type 2 a hundredth of it. Any other type, including a key
        // missing from the attribute table (which leaves type 0), shows an empty number. E.g. type
        // 2, value 250 and a template containing % give a green +2.5%; zero and negative values
        // are red, without a plus.
        if (type == 1)
            str = value.ToString();
        else if (type == 2)
            str = (value * 0.01).ToString();
        string pingzhi = I18N.T(attr);
        int percentIndex = pingzhi.IndexOf('%');
        if (percentIndex >= 0)
        {
            str += "%";
        }
        if (value > 0)
        {
            string tStr = ("+" + str);
            str = UIUsefulTool.AddTextColor(tStr, TextColor.green);
        }
        else
        {
            str = UIUsefulTool.AddTextColor(str, TextColor.red);
        }
        return str;
    }
  

}
