/*
 * Builds a table of alliance attributes from the "union_information" config each time the panel is
 * enabled, then asks the server for their values for m_Choiced_Leagueid. Event 412 returns a
 * dictionary of attr_info keyed by config ID, and SetPartInfo writes each value into its row. Each
 * row's GameObject name carries "configID_valueType", and that name is the only link between a
 * response entry and its row. m_Choiced_Leagueid must be set before the object is enabled, since
 * OnEnable builds and sends at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using proto.new_message;

public class UIAllianceAttributeStat : MonoBehaviour
{
    private GameObject TabItem;
    private GameObject InfoItem;
    private List<Transform> unionList;
    private UITable grid;

    /// <summary>
    /// Compared with the player's own league ID for target "2" rows and with the player's user ID
    /// for target "3" rows.
    /// </summary>
    public uint m_Choiced_Leagueid = 0;

    private void Awake()
    {
        TabItem = transform.Find("Title").gameObject;
        InfoItem = transform.Find("Info").gameObject;
        grid = transform.Find("view/grid").GetComponent<UITable>();

        // Registered in Awake and removed in OnDestroy, so responses still reach the rows while
        // the object is disabled.
        EventMgr.Instance.AddEventListener<Dictionary<int, attr_info>>(412, SetPartInfo);
    }

    void OnEnable()
    {
        SetBottomInfo();
    }

    private void OnDestroy()
    {
        EventMgr.Instance.RemoveEventListener<Dictionary<int, attr_info>>(412, SetPartInfo);
    }

    private void SetBottomInfo()
    {
        Dictionary<string, Dictionary<string, string>> typeTable = ConfigMgr.Instance.getTable("union_information");
        // Rows follow the dictionary's key order, and a new header is made whenever "type" differs
        // from the previous shown row, so same-type rows must be adjacent in that order or the
        // header repeats.
        List<string> szIDs = new List<string>(typeTable.Keys);

        Dictionary<string, string> tempDict = null;
        string typeFlag = string.Empty;
        GameObject typeObj = null;
        // Old rows and unionList are cleared so re-enabling rebuilds the table instead of
        // appending to it.
        grid.transform.RemoveAllChild();
        unionList = new List<Transform>();

        List<int> needlist = new List<int>();

        for (int i = 0; i < szIDs.Count; i++)
        {
            tempDict = typeTable[szIDs[i]];

            //首先判断是否需要显示
            if (tempDict["target"] != "1")
            {
                // Target "1" rows always show, target "2" only when viewing the own league, and
                // target "3" only when the chosen ID equals the user ID; other target values are
                // shown.
                if (tempDict["target"] == "2" && m_Choiced_Leagueid != DataMgr.Instance.LeagueData.SelfLeagueID)
                {
                    continue;
                }
                else if (tempDict["target"] == "3" && m_Choiced_Leagueid != DataMgr.Instance.UserData.UserID)
                {
                    continue;
                }
            }

            if (typeFlag == string.Empty || typeFlag != tempDict["type"])
            {
                typeFlag = tempDict["type"];
                typeObj = GameObject.Instantiate(TabItem) as GameObject;
                typeObj.transform.Find("Label").GetComponent<UILabel>().text = I18N.T(tempDict["key_type_name"]);
                typeObj.transform.SetParent(grid.transform, false);
            }

            if (typeObj != null)
            {
                GameObject TempObj = GameObject.Instantiate(InfoItem) as GameObject;
                // For example, config ID "1005" with value_type "1#2" gives the name "1005_1#2".
                TempObj.name = string.Format("{0}_{1}", szIDs[i], tempDict["value_type"]);
                TempObj.transform.Find("Label").GetComponent<UILabel>().text = string.Format("{0}：", I18N.T(tempDict["key_name"]));
                TempObj.transform.SetParent(grid.transform, false);

                unionList.Add(TempObj.transform);
                // int.Parse throws if a config key is not an integer.
                needlist.Add(int.Parse(szIDs[i]));
            }
        }

        // No request is sent when every row was filtered out.
        if (needlist.Count > 0)
        {
            NetMgr.Instance.NetMsgAllianceCastle.Send_League_Attribute_Request(m_Choiced_Leagueid,needlist);
        }
    }

    private void SetPartInfo(CoreEvent<Dictionary<int, attr_info>> e)
    {
        if (e.Data == null)
        {
            return;
        }
        Dictionary<int, attr_info> infos = e.Data;
        if (infos != null)
        {
            Transform tempTF = null;
            string tempKey = string.Empty;
            int tempNum = 0;
            for (int i = 0; i < unionList.Count; i++)
            {
                tempTF = unionList[i];
                tempKey = tempTF.name;
                // The ID is the text before the first '_', which SetBottomInfo always writes into
                // the name.
                int tempID = int.Parse(tempKey.Substring(0, tempKey.IndexOf('_')));
                if (infos.ContainsKey(tempID))
                {
                    tempKey = tempKey.Substring(tempKey.IndexOf('_') + 1);
                    // An optional "#n" suffix picks the display format; without it tempNum is 0
                    // and the value is shown as a plain integer.
                    tempNum = 0;
                    if (tempKey.Contains("#"))
                    {
                        tempNum = int.Parse(tempKey.Substring(tempKey.IndexOf('#') + 1));
                        tempKey = tempKey.Substring(0, tempKey.IndexOf('#'));
                    }

                    // Value type 1 reads int32value, 2 reads int64value, 3 reads floatvalue and 4
                    // reads stringvalue.
                    switch (tempKey)
                    {
                        case "1":
                            tempKey = infos[tempID].int32value.ToString();
                            break;
                        case "2":
                            tempKey = infos[tempID].int64value.ToString();
                            break;
                        case "3":
                            tempKey = infos[tempID].floatvalue.ToString();
                            break;
                        case "4":
                            tempKey = infos[tempID].stringvalue;
                            break;
                    }


                    // A value that does not parse as an int, such as a fractional float or a
                    // non-numeric string, is shown as it is.
                    int temp;
                    // An int64 value outside the int range also fails here and is shown without
                    // formatting.
                    if (!int.TryParse(tempKey, out temp))
                    {
                        tempTF.Find("lbl_Num").GetComponent<UILabel>().text = tempKey;
                        continue;
                    }
                    // Worked example for value 1234: tempNum 0 gives "1234", tempNum 1 gives
                    // "1234%", tempNum 2 gives 12.34 times 1, shown as "12.34%", and tempNum 3
                    // gives "24.68%".
                    if (tempNum < 1)
                    {
                        tempKey = temp.ToString();
                    }
                    else if (tempNum == 1)
                    {
                        tempKey = string.Format("{0}%",temp);
                    }
                    else if (tempNum > 1)
                    {
                        tempKey = string.Format("{0}%",temp/100.0f*(tempNum-1));
                    }

                    // Only the plain case parses back as an int, so only it gets group separators,
                    // for example 1234567 becomes "1,234,567" under the current culture;
                    // percentage strings are left as they are.
                    if (int.TryParse(tempKey,out temp))
                    {
                        tempKey = string.Format("{0:N0}",temp);
                    }

                    tempTF.Find("lbl_Num").GetComponent<UILabel>().text = tempKey;
                }
            }
        }
        // Runs after the values are written so the table layout fits the new label widths.
        grid.Reposition();
    }
}
