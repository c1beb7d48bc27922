/*
 * Static helpers for an NGUI and DOTween Unity client. They format numbers with K/M/B suffixes,
 * durations and map coordinates, and set label colors and NGUI color tags. They also reparent and
 * reset transforms, play short window-open tweens, and mask listed words in user text. Two methods
 * work on the march records in DataMgr: GetmarchPosition turns a march's elapsed time into a 0–1
 * fraction of its path length across its speed segments, and Convert_march_Speed_info rebuilds
 * that march's waypoint list and can merge its last two segments. The only shared state is
 * dicList, a word index built by the first FilterSensitiveWord call that has a non-empty word
 * string and then reused.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;

/// <summary>
/// Values count up from red = 0. ChangeTextColor handles only gray, gold, yellow, red and white.
/// AddTextColor has no case for blue or orange, so for those it returns an empty string and the
/// text is lost.
/// </summary>
public enum TextColor
{
    red = 0,
    yellow,
    gold,
    gray,
    white,
    black,
    green,
    blue,
	orange,
};

public static class UIUsefulTool
{
    /// <summary>
    /// Used only in Convert_march_Speed_info, which takes this distance off the last speed segment
    /// of a march that is not a return march.
    /// </summary>
    private const float m_off_set_dis = 0.85f;                  // 未判断是否为回城，由于发送协议的间隔时间，而导致坐标的偏移在0.85f左右。
    /// <summary>
    /// Seconds per minute, hour and day, shared by FormatTimeStr and ConvertTimeStr.
    /// </summary>
    private const int mi = 60;
    private const int hh = 3600;
    private const int dd = 86400;

    /// <summary>
    /// Maps a word's first character to every word that starts with it, so each input position
    /// needs one lookup. It stays null until the first FilterSensitiveWord call with a non-empty
    /// word string. Duplicate words are stored as often as they appear.
    /// </summary>
    private static Dictionary<char, List<string>> dicList;


    /// <summary>
    /// Zero and negatives give "0", and values under 1000 give plain digits. Larger values are
    /// divided by 1e3, 1e6 or 1e9, cut (not rounded) to two decimals and passed to FormatAddKMB.
    /// Example: 1,234,567 / 1e6 = 1.234567 → 1.23 → "1.23M". Values of 1e12 or more return "Null".
    /// </summary>
    public static string NumberFormat(long num)
    {
        if (num <= 0)
        {
            return "0";
        }

        if (num < 1000)
        {
            return num.ToString();
        }

        double numResult = 0f;
        string strResult = string.Empty;

        if (num >= 1000 && num < 1000000)
        {
            numResult = num / 1000.0;
            // Casting to int truncates toward zero, so 999,999 becomes 999.99 and not 1000.00, and
            // the K bucket never spills into "1000K".
            numResult = (int)(numResult * 100) / 100.0;
            strResult = FormatAddKMB(numResult.ToString("0.00"), "K");
        }
        else if (num >= 1000000 && num < 1000000000)
        {
            numResult = num / 1000000.0;
            numResult = (int)(numResult * 100) / 100.0;
            strResult = FormatAddKMB(numResult.ToString("0.00"), "M");
        }
        else if (num >= 1000000000 && num < 1000000000000)
        {
            numResult = num / 1000000000.0;
            numResult = (int)(numResult * 100) / 100.0;
            strResult = FormatAddKMB(numResult.ToString("0.00"), "B");
        }
        else
        {
            strResult = "Null";
        }
       
        return strResult;
    }


    /// <summary>
    /// Same buckets as NumberFormat(long), but they are chosen by absolute value, so negatives keep
    /// their sign and still get a suffix. Example: -2500 → -2.5 → "-2.50" → FormatAddKMB → "-2.5K".
    /// Values under 1000 in magnitude, zero included, are returned as plain digits.
    /// </summary>
    public static string NumFormat(long num)
    {
        if (Mathf.Abs((float)num) < 1000f)
        {
            return num.ToString();
        }

        double numResult = 0f;
        string strResult = string.Empty;

        if (Mathf.Abs((float)num) >= 1000f && Mathf.Abs((float)num) < 1000000f)
        {
            numResult = num / 1000.0;
            numResult = (int)(numResult * 100) / 100.0;
            strResult = FormatAddKMB(numResult.ToString("0.00"), "K");
        }
        else if (Mathf.Abs((float)num) >= 1000000f && Mathf.Abs((float)num) < 1000000000f)
        {
            numResult = num / 1000000.0;
            numResult = (int)(numResult * 100) / 100.0;
            strResult = FormatAddKMB(numResult.ToString("0.00"), "M");
        }
        else if (Mathf.Abs((float)num) >= 1000000000f && Mathf.Abs((float)num) < 1000000000000f)
        {
            numResult = num / 1000000000.0;
            numResult = (int)(numResult * 100) / 100.0;
            strResult = FormatAddKMB(numResult.ToString("0.00"), "B");
        }
        else
        {
            strResult = "Null";
        }

        return strResult;
    }


    /// <summary>
    /// Same steps as the long overload. Because int tops out near 2.1e9, every value of 1e9 or more
    /// falls into the B branch, so there is no "Null" case. Example: int.MaxValue → 2.14 → "2.14B".
    /// </summary>
    public static string NumberFormat(int num)
    {
        if (num <= 0)
        {
            return "0";
        }

        if (num < 1000)
        {
            return num.ToString();
        }

        double numResult = 0f;
        string strResult = string.Empty;

        if (num >= 1000 && num < 1000000)
        {
            numResult = num / 1000.0;
            numResult = (int)(numResult * 100) / 100.0;
            strResult = FormatAddKMB(numResult.ToString("0.00"), "K");
        }
        else if (num >= 1000000 && num < 1000000000)
        {
            numResult = num / 1000000.0;
            numResult = (int)(numResult * 100) / 100.0;
            strResult = FormatAddKMB(numResult.ToString("0.00"), "M");
        }
        else
        {
            numResult = num / 1000000000.0;
            numResult = (int)(numResult * 100) / 100.0;
            strResult = FormatAddKMB(numResult.ToString("0.00"), "B");
        }

        return strResult;
    }

    /// <summary>
    /// Expects a string with a dot and two decimals, as ToString("0.00") makes. It drops trailing
    /// zeros ("5.00" → "5", "5.50" → "5.5") and caps the length at four characters. If fewer than
    /// two characters follow the dot, it returns "000" with no suffix.
    /// </summary>
    public static string FormatAddKMB(string str, string add)
    {
        var dotindex = str.IndexOf('.');
        if (str.Substring(dotindex + 1).Length < 2)
            return "000";

        // Checks the second decimal first: only when it is '0' can the first decimal be dropped
        // too, or only the second.
        if (str[dotindex + 2] == '0')
        {
            if (str[dotindex + 1] == '0')
                str = str.Substring(0, dotindex);
            else
                str = str.Substring(0, dotindex + 2);
        }
        // Example: "12.34" has a two-digit integer part and is cut to "12.3". "999.99" has three
        // integer digits and is cut to "999", so the dot is never left dangling.
        if (str.Length > 4)
        {
            var intstr = str.Substring(0, str.IndexOf('.'));
            if (intstr.Length <= 2)
                str = str.Substring(0, 4);
            else
                str = str.Substring(0, 3);
        }
        return str + add;
    }

    /// <summary>
    /// Projects a world point to screen pixels, then rescales to the Constants.Screen_Weight ×
    /// Screen_Height design size with the origin at the screen centre. A pixel x of 0 maps to
    /// -Screen_Weight/2 and Screen.width maps to +Screen_Weight/2, whatever the device resolution.
    /// Depth is dropped.
    /// </summary>
    public static Vector3 GetScreenPos(Camera cam, Vector3 rpos)
    {
        Vector3 outpos = cam.WorldToScreenPoint(rpos);
        outpos.z = 0;
        outpos.x = Constants.Screen_Weight * outpos.x / Screen.width - Constants.Screen_Weight / 2f;
        outpos.y = Constants.Screen_Height * outpos.y / Screen.height - Constants.Screen_Height / 2f;
        return outpos;
    }
    /// <summary>
    /// Each color is built from hex bytes divided by 0xFF. Enum values with no branch leave the
    /// label's current color untouched. lbl must not be null.
    /// </summary>
    public static void ChangeTextColor(UILabel lbl, TextColor color)
    {
        if (color == TextColor.gray)
        {
            lbl.color = new Color(((float)0x82) / 0xFF, ((float)0x82) / 0xFF, ((float)0x82) / 0xFF);
        }
        else if (color == TextColor.gold)
        {
			lbl.color = new Color (((float)0xFD) / 0xFF, ((float)0x92) / 0xFF, ((float)0x34) / 0xFF);
        }
        else if (color == TextColor.yellow)
        {
			lbl.color = new Color (((float)0xFF) / 0xFF, ((float)0xCA) / 0xFF, ((float)0x78) / 0xFF);
        }
        else if (color == TextColor.red)
        {
			lbl.color = new Color (1f, 0f,0f);
		}
		else if (color == TextColor.white)
		{
			lbl.color = new Color (1, 1, 1);
        }
    }


	/// <summary>
	/// Wraps the text in an NGUI color tag, "[rrggbb]text[-]", with a fixed hex code per case. The
	/// result is meant for labels that parse such tags.
	/// </summary>
	public static string AddTextColor(string lblValue, TextColor color)
    {
        string outStr = string.Empty;

        switch (color)
        {
            case TextColor.red:
                outStr = string.Format("{0}{1}{2}", "[ff0000]", lblValue, "[-]");
                break;
            case TextColor.yellow:
                outStr = string.Format("{0}{1}{2}", "[000000]", lblValue, "[-]");
                break;
            case TextColor.gold:
                outStr = string.Format("{0}{1}{2}", "[000000]", lblValue, "[-]");
                break;
            case TextColor.gray:
                outStr = string.Format("{0}{1}{2}", "[000000]", lblValue, "[-]");
                break;
            case TextColor.white:
                outStr = string.Format("{0}{1}{2}", "[000000]", lblValue, "[-]");
                break;
            case TextColor.black:
                outStr = string.Format("{0}{1}{2}", "[381600]", lblValue, "[-]");
                break;
            case TextColor.green:
                outStr = string.Format("{0}{1}{2}", "[00ff00]", lblValue, "[-]");
                break;
        }
        return outStr;
    }

    /// <summary>
    /// Colors only the UILabel on the button's first child. A button with no children is left
    /// alone.
    /// </summary>
    public static void SetButtonTextColor(UIButton btn, TextColor color)
    {
        if (btn.transform.childCount <= 0)
        {
            return;
        }

        UILabel value = btn.transform.GetChild(0).GetComponent<UILabel>();
        ChangeTextColor(value, color);
    }

    /// <summary>
    /// Left-pads with zeros to exactly 32 digits, so 5 gives 29 zeros followed by "101".
    /// </summary>
    public static string ConvertToBinary(uint n)
    {
        string retstr = string.Empty;
        retstr = System.Convert.ToString(n, 2);
        if (32 != retstr.Length)
        {
            string addstr = string.Empty;
            int num = 32 - retstr.Length;
            for (int i = 0; i < num; i++)
            {
                addstr += "0";
            }
            retstr = addstr + retstr;
        }
        return retstr;
    }

    /// <summary>
    /// Returns the length of the base-2 string, which is the position of the highest set bit plus
    /// one: 1 → 1, 8 ("1000") → 4. Zero gives 1 ("0") and any negative value gives 32 because of
    /// its two's-complement form.
    /// </summary>
    public static int ConvertToType(int n)
    {
        string retstr = string.Empty;
        retstr = System.Convert.ToString(n, 2);
        return retstr.Length;
    }

    /// <summary>
    /// Setting transform.parent keeps the world pose, so scale and local position are overwritten
    /// afterwards to snap the child onto root. Visibility is applied last. A null child is ignored.
    /// </summary>
    public static void SetGridChild(GameObject child, Transform root, bool visible = true)
    {
        if (child != null)
        {
            child.transform.parent = root;
            child.transform.localScale = Vector3.one;
            child.transform.localPosition = Vector3.zero;
            child.transform.rotation = new Quaternion(0, 0, 0, 0);
            
            child.SetActive(visible);
        }
    }

    /// <summary>
    /// Same as the overload above, but with a uniform scale on all three axes.
    /// </summary>
    public static void SetGridChild(GameObject child, Transform root, float scale, bool visible = true)
    {
        if (child != null)
        {
            child.transform.parent = root;
            child.transform.localScale = new Vector3(scale, scale, scale);
            child.transform.localPosition = Vector3.zero;
            child.transform.rotation = new Quaternion(0, 0, 0, 0);

            child.SetActive(visible);
        }
    }

    /// <summary>
    /// Local position is not reset. Because the parent setter keeps world position, the child stays
    /// where it was in the world, now expressed relative to root.
    /// </summary>
    public static void SetGridChild_noPosition(GameObject child, Transform root, float scale, bool visible)
    {
        if (child != null)
        {
            child.transform.parent = root;
            child.transform.localScale = new Vector3(scale, scale, scale);
            child.transform.rotation = new Quaternion(0, 0, 0, 0);

            child.SetActive(visible);
        }
    }

    /// <summary>
    /// Scale is applied to x and y only, and z stays 1, which suits flat UI widgets.
    /// </summary>
    public static void SetGridChild(GameObject child, Transform root, float scale, Vector3 localPos, bool visible = true)
    {
        if (child != null)
        {
            child.transform.parent = root;
            child.transform.localScale = new Vector3(scale, scale, 1f);
            child.transform.localPosition = localPos;
            child.transform.rotation = new Quaternion(0, 0, 0, 0);

            child.SetActive(visible);
        }
    }

    /// <summary>
    /// The given rotation is written to transform.rotation, after position and scale.
    /// </summary>
    public static void SetGridChild(GameObject child, Transform root, float scale, Vector3 localPos, Quaternion localRot, bool visible)
    {
        if (child != null)
        {
            child.transform.parent = root;
            child.transform.localScale = new Vector3(scale, scale, scale);
            child.transform.localPosition = localPos;
            child.transform.rotation = localRot;

            child.SetActive(visible);
        }
    }

    /// <summary>
    /// Clip offset and local position are reset together so the panel's visible window returns to
    /// its start. view must carry a UIPanel.
    /// </summary>
    public static  void RePosScrollView(Transform view)
    {
        view.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f);
        view.localPosition = new Vector3(0f, 0f, 0f);
    }


    /// <summary>
    /// Maps the five resource names, matched exactly, to the config rows res_1 to res_5 read
    /// through ConfigMgr. Any other name returns string.Empty.
    /// </summary>
    public static string SetResPic(string resName)
    {
        string resPic = string.Empty;

        if (resName == "food")
        {
            resPic = ConfigMgr.Instance.getValue("res_1", "name", "appkeyicon");
        }
        else if (resName == "wood")
        {
            resPic = ConfigMgr.Instance.getValue("res_2", "name", "appkeyicon");
        }
        else if (resName == "stone")
        {
            resPic = ConfigMgr.Instance.getValue("res_3", "name", "appkeyicon");
        }
        else if (resName == "iron")
        {
            resPic = ConfigMgr.Instance.getValue("res_4", "name", "appkeyicon");
        }
        else if (resName == "sliver")
        {
            resPic = ConfigMgr.Instance.getValue("res_5", "name", "appkeyicon");
        }

        return resPic;
    }

    /// <summary>
    /// Uses Atan of the slope, not Atan2, so the result lies in [-90, 90] degrees and opposite
    /// directions give the same angle. Equal x values divide by zero: float division gives
    /// ±Infinity and a result of ±90, and identical points give NaN.
    /// </summary>
    public static float CalauteAngle(Vector3 sPos,Vector3 tPos)
    {
        return 180.0f/ Mathf.PI * Mathf.Atan((tPos.y - sPos.y)/(tPos.x - sPos.x));
    }

    /// <summary>
    /// Tests only the projected x and y against the pixel bounds, using strict inequalities, so a
    /// point exactly on an edge counts as outside.
    /// </summary>
    public static bool IsInScreenRange(Camera cam, Vector3 pos)
    {
        bool ret = false;
        Vector3 worldPos = cam.WorldToScreenPoint(pos);
        if (worldPos.x > 0 && worldPos.x < Screen.width && worldPos.y > 0 && worldPos.y < Screen.height)
        {
            ret = true;
        }
        return ret;
    }

    public static string FormatKXYPos(uint K, int X, int Y)
    {
        return string.Format("K:{0} X:{1} Y:{2}", K.ToString(), X.ToString(), Y.ToString());
    }

    /// <summary>
    /// Splits the seconds into days, hours, minutes and seconds by subtracting the larger units in
    /// turn. Example: 90061 → "1D 01:01:01", and 3725 → "01:02:05". The day part appears only when
    /// it is at least one.
    /// </summary>
    public static string FormatTimeStr(long Seconds)
    {
        long Day = Seconds / dd;
        long Hour = (Seconds - Day * dd) / hh;
        long Minute = (Seconds - Day * dd - Hour * hh) / mi;
        long second = Seconds - Day * dd - Hour * hh - Minute * mi;
        string _result = string.Empty;

        if (Convert.ToInt32(Day) > 0)
        {
            _result = string.Format("{0}D {1:D2}:{2:D2}:{3:D2}", Day, Hour, Minute, second);
        }
        else
        {
            _result = string.Format("{0:D2}:{1:D2}:{2:D2}", Hour, Minute, second);
        }

        return _result;
    }

    /// <summary>
    /// Reads fixed positions of an "HH:MM:SS" string, so "01:02:05" → 3725. The separators are
    /// never checked, and a string shorter than eight characters makes Substring throw. This is the
    /// inverse of FormatTimeStr's output without days.
    /// </summary>
    public static int ConvertTimeStr(string time)
    {
        int result = 0;
        result += int.Parse(time.Substring(0, 2)) * hh;
        result += int.Parse(time.Substring(3, 2)) * mi;
        result += int.Parse(time.Substring(6, 2));
        return result;
    }

    /// <summary>
    /// Splits tile coordinates into 32×32 areas: X = 70, Y = 5 gives "area2_0/land6_5", meaning
    /// area index by integer division and tile within the area by remainder.
    /// </summary>
    public static string FormatLandObjPath(int X, int Y)
    {
        return string.Format("area{0}_{1}/land{2}_{3}", X / 32, Y / 32, X % 32, Y % 32);
    }

    /// <summary>
    /// 弹窗跳动效果
    /// </summary>
    /// <param name="win"></param>
    public static void WindowJump(GameObject win)
    {
        // Scale is zeroed before activation so the window never shows a full-size frame before the
        // 0.15 s linear grow to 1.
        win.transform.localScale = new Vector3(0, 0, 1);
        win.SetActive(true);
        win.transform.DOScale(new Vector3(1, 1, 1), 0.15f).SetEase(Ease.Linear);
        Debug.Log("Jump!");
    } 

    /// <summary>
    /// Despite the name, this fades the UIPanel alpha from 0 to 1 over 0.15 s through a DOTween
    /// getter/setter pair. The object must carry a UIPanel, which is looked up on every tween step.
    /// </summary>
    public static void WindowShrink(GameObject win)  
    {
        win.GetComponent<UIPanel>().alpha = 0;
        win.SetActive(true);

        DOTween.To(() =>
        {
            return win.GetComponent<UIPanel>().alpha;
        }, x =>
        {
            win.GetComponent<UIPanel>().alpha = x;
        }, 1, 0.15f);
    }

    /// <summary>
    /// Same pop-in as the overload above, with the callback run when the scale tween completes.
    /// </summary>
    public static void WindowJump(GameObject win, TweenCallback callback)
    {
        win.transform.localScale = new Vector3(0, 0, 1);
        win.SetActive(true);
        win.transform.DOScale(new Vector3(1, 1, 1), 0.15f).SetEase(Ease.Linear).OnComplete(callback);
    }

    /// <summary>
    /// Splits on '|' and keeps empty pieces, so "a||b" → ["a", "", "b"] and "" → [""]. Pipes are
    /// counted first to size the array, then each piece before the next pipe is cut off in turn.
    /// </summary>
    public static string[] ConvertStrToArrary(string orgStr)
    {
        int count = 0;
        for (int i = 0; i < orgStr.Length; i++)
        {
            if (orgStr[i] == '|')
            {
                count++;
            }
        }
        string[] strarr = new string[count + 1];
        int temp = 0;
        for (int i = 0; i < count; i++)
        {
            temp = orgStr.IndexOf('|');
            strarr[i] = orgStr.Substring(0, temp);
            orgStr = orgStr.Substring(temp + 1);
        }
        strarr[count] = orgStr;

        return strarr;
    }

    /// <summary>
    /// 返回行军进度
    /// </summary>
    /// <param name="marchid"></param>
    /// <returns></returns>
    public static float GetmarchPosition(uint marchid)
    {

        // Elapsed time is total_time minus left_time. The loop tracks segment start (Old_time),
        // segment end (total_time) and the distance covered before the current segment
        // (All_Distance). Example: segments of (speed 2, 10 s) and (speed 1, 20 s) with 15 s
        // elapsed reach the second segment: 20 + 1 × (15 − 10) = 25 of 40, giving 0.625.
        int Nowltime = DataMgr.Instance.marchingInfoDictionary[marchid].total_time - DataMgr.Instance.marchingInfoDictionary[marchid].left_time;
        int total_time = 0;
        int Old_time = 0;
        float All_Distance = 0;
        float NewDistance = 0;
                                                        
        for (int i = 0; i < DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist.Count; i++)
        {
            total_time += DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].marh_time;
            // NewDistance being zero is what marks that no segment has matched yet. If the elapsed
            // time is past every segment it stays 0, and the method returns 0.
            if ((total_time > Nowltime) && (NewDistance == 0))
            {
                NewDistance = All_Distance + DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].march_speed * (Nowltime - Old_time);
            }
            Old_time += DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].marh_time;
            All_Distance += DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].march_speed * DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].marh_time;
        }
        // A total distance of zero (no segments, or zero speeds) is replaced by 1 so the division
        // below cannot be by zero.
        All_Distance = (All_Distance > 0) ? All_Distance : 1;

        return (NewDistance / All_Distance);
    }

    /// <summary>
    /// 返回行军进度详细信息
    /// </summary>
    public static void Convert_march_Speed_info(uint marchid)
    {
        // The first pass sums the full path length and finds cur_count, the index of the segment
        // whose time range [start, end) holds the elapsed time. If no segment holds it, cur_count
        // stays 0.
        int Nowltime = DataMgr.Instance.marchingInfoDictionary[marchid].total_time - DataMgr.Instance.marchingInfoDictionary[marchid].left_time;
        int total_time = 0;
        int cur_count = 0;
        float All_Distance = 0;
        float Pass_Distance = 0;
        float Cur_Distance = 0;

        for (int i = 0; i < DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist.Count; i++)
        {
            total_time += DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].marh_time;
            All_Distance += DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].march_speed * DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].marh_time;
            if ((total_time > Nowltime) && (total_time - DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].marh_time <= Nowltime))
            {
                cur_count = i;
            }
        }


        // The waypoint list is reused when present, so repeated calls replace its contents instead
        // of appending to them.
        if (DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist == null)
        {
            DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist = new List<Vector2>();
        }
        else
        {
            DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist.Clear();
        }
        // The endpoints are converted from tile coordinates to plane positions, and each waypoint
        // is interpolated on the straight line between them.
        Vector2 Raw_Pos = GetGridPos(DataMgr.Instance.marchingInfoDictionary[marchid].SourceX, DataMgr.Instance.marchingInfoDictionary[marchid].SourceY);
        Vector2 End_Pos = GetGridPos(DataMgr.Instance.marchingInfoDictionary[marchid].TargetX, DataMgr.Instance.marchingInfoDictionary[marchid].TargetY);

        DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist.Add(Raw_Pos);
        // Each segment adds speed × time to the running distance and records the point at that
        // fraction of the whole path. So Positionlist[k] is the start of segment k and the last
        // entry is the end. Example: two equal segments give source, midpoint, target.
        for (int i = 0; i < DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist.Count; i++)
        {
            Vector2 NewCur_Pos = new Vector2(0, 0);
            march_speed_info Cur_Speed = DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i];
            Pass_Distance = Cur_Speed.march_speed * DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].marh_time;

            // The last segment of a march that is not a return march is shortened by
            // m_off_set_dis, so its final waypoint stops short of the target.
            if ((i == DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist.Count - 1) &&
                (!DataMgr.Instance.Judge_March_Back(DataMgr.Instance.marchingInfoDictionary[marchid].MType)))
            {
                // A last segment longer than the offset is simply shortened, and its waypoint is
                // added as usual.
                if (Pass_Distance > m_off_set_dis)
                {
                    Pass_Distance -= m_off_set_dis;
                    Cur_Distance += Pass_Distance;
                    NewCur_Pos.x = Mathf.Lerp(Raw_Pos.x, End_Pos.x, Cur_Distance / All_Distance);
                    NewCur_Pos.y = Mathf.Lerp(Raw_Pos.y, End_Pos.y, Cur_Distance / All_Distance);
                    DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist.Add(NewCur_Pos);
                }
                else if (i >= 1)
                {
                    Pass_Distance -= m_off_set_dis;
                    Cur_Distance += Pass_Distance;
                    NewCur_Pos.x = Mathf.Lerp(Raw_Pos.x, End_Pos.x, Cur_Distance / All_Distance);
                    NewCur_Pos.y = Mathf.Lerp(Raw_Pos.y, End_Pos.y, Cur_Distance / All_Distance);
                    DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist[i] = new Vector2(NewCur_Pos.x, NewCur_Pos.y);

                    march_speed_info Pre_Speedlist = DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i - 1];
                    int marhtime_1 = Pre_Speedlist.marh_time;

                    march_speed_info Cur_Speedlist = DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i];
                    int marhtime_2 = Cur_Speedlist.marh_time;

                    march_speed_info Add_Speedlist = new march_speed_info(DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i - 1].march_speed, marhtime_1 + marhtime_2);
                    DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i - 1] = Add_Speedlist;

                    DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist.RemoveAt(i);
                    // Keeps cur_count pointing at a segment that still exists after the removal.
                    if (cur_count == i)
                    {
                        cur_count--;
                    }
                }
                else
                {
                    // A single segment no longer than the offset adds no end waypoint, so
                    // Positionlist holds only the source.
                    Log.E("只有一段行军路线，而且还小于需要减掉的距离");
                }
            }
            else
            {
                Cur_Distance += Pass_Distance;
                NewCur_Pos.x = Mathf.Lerp(Raw_Pos.x, End_Pos.x, Cur_Distance / All_Distance);
                NewCur_Pos.y = Mathf.Lerp(Raw_Pos.y, End_Pos.y, Cur_Distance / All_Distance);
                DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist.Add(NewCur_Pos);
            }
        }
        // Stores the segment index found in the first pass, adjusted by any merge, on the march
        // record for other code to read.
        DataMgr.Instance.marchingInfoDictionary[marchid].cur_Speedlist_count = cur_count;
    }

    /// <summary>
    /// Staggered layout: columns are 6.75 apart (13.5 per pair), and odd columns sit half a row
    /// (3.895) higher. Example: (3, 2) → (13.5 + 6.75, 15.58 + 3.895) = (20.25, 19.475).
    /// </summary>
    public static Vector2 GetGridPos(int x, int y)
    {
        Vector2 ret;
        if (x % 2 == 0)
        {
            ret = new Vector2(13.5f * (x / 2), 7.79f * y);
        }
        else
        {
            ret = new Vector2(13.5f * ((x - 1) / 2) + 6.75f, 7.79f * y + 3.895f);
        }
        return ret;
    }

    /// <summary>
    /// 从战报的名字中反处理出战报Id()
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static uint Get_Email_id(string name)
    {
        // Parses everything before the last underscore: "1024_3" → 1024. A name without '_' makes
        // Substring throw, and "12_5_7" leaves "12_5", which uint.Parse rejects.
        uint id = 0;
        int result = 0;
        result = name.LastIndexOf("_");
        id = uint.Parse(name.Substring(0, result));
        return id;
    }
   
    /// <summary>
    /// 对Dictory中int类型的key进行排序
    /// </summary>
    /// <param name="dictionary"></param>
    public static void DictonarySort(Dictionary<string, UserTroopInfo> dictionary)
    {
        // Parses each string key as an int, bubble-sorts the ints, then clears the dictionary and
        // re-adds the entries in ascending numeric order. Any exception, such as a non-numeric key
        // or two keys like "1" and "01" that parse to the same int, is swallowed. Those failures
        // happen before Clear, so the dictionary is then left as it was.
        try
        {
            List<int> arrayOfInt = new List<int>();
            Dictionary<int, UserTroopInfo> ht = new Dictionary<int, UserTroopInfo>();
            string temp;
            foreach (string key in dictionary.Keys)
            {
                temp = key;
                arrayOfInt.Add(int.Parse(temp));
                ht.Add(int.Parse(temp), dictionary[temp]);
            }

            // isSorted is 1 while the previous pass swapped something. A pass with no swaps ends
            // the sort early, and already-sorted input costs one pass.
            int isSorted = 1;
            int p;

            int n = arrayOfInt.Count;
            for (p = 1; p < n && isSorted == 1; p++)
            {
                isSorted = 0;
                for (int i = 0; i < n - p; i++)
                {
                    int t;

                    int preValue = arrayOfInt[i];
                    int nextValue = arrayOfInt[i + 1];
                    if (preValue > nextValue)
                    {
                        isSorted = 1;

                        t = arrayOfInt[i];
                        arrayOfInt[i] = arrayOfInt[i + 1];
                        arrayOfInt[i + 1] = t;
                    }
                }
            }

            dictionary.Clear();

            // For each sorted key, scans ht for the match. ContainsKey stops an entry from being
            // added twice.
            for (int i = 0; i < n; ++i)
            {
                int tmp;

                foreach (int a in ht.Keys)
                {
                    tmp = a;
                    int temp1 = arrayOfInt[i];
                    if (tmp.Equals(temp1) && (!dictionary.ContainsKey(tmp.ToString())))
                    {
                        dictionary.Add(tmp.ToString(), ht[tmp]);
                    }
                }
            }
        }
        catch { }

    }

    /// <summary>
    /// float转为整形---》截去小数部分
    /// </summary>
    /// <param name="value"></param>
    public static int ConvertFloatToInt(float value)
    {
        // The (int) cast already truncates toward zero, so the result is that cast: 2.9 → 2, -2.9
        // → -2.
        string Val = ((int)value).ToString();
        if (Val.Contains("."))
        {
            Val = Val.Substring(0, Val.IndexOf('.'));
        }

        int temp = int.Parse(Val);
        return temp;

    }

    /// <summary>
    /// 数组初始化
    /// </summary>
    /// <param name="arr"></param>
    /// <param name="initvalue"></param>
    public static void InitIntArray(int[] arr,int initvalue)
    {
        // Overwrites every element in place. An empty array is left as is.
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = initvalue;
        }
    }

    /// <summary>
    /// The int value is widened to long for each element.
    /// </summary>
    public static void InitLongArray(long[] arr, int initvalue)
    {
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = initvalue;
        }
    }


    /// <summary>
    /// 计算两点之间的距离
    /// </summary>
    /// <param name="posA">位置A</param>
    /// <param name="posB">位置B</param>
    /// <returns>返回的距离要按4千米1个格子折算</returns>
    public static int GetKilometreBetweenPos(Vector3 posA, Vector3 posB)
    {
        // Height is zeroed so only the horizontal XZ distance counts. Dividing by 4 and truncating
        // gives whole grid cells, so 9.9 → 2.
        posA.y = 0;
        posB.y = 0;
        int ret = (int)(Vector3.Distance(posA, posB) / 4f);
        return ret;
    }    

   	//
   	// 过滤敏感词汇
   	// @words  用户输入的文本
	public static string FilterSensitiveWord(string words)
	{
		// Walks the input once. At each character that starts an indexed word, the candidates are
		// tried in length order, and the first exact match is emitted as the same number of
		// asterisks. Example: with words "ab" and "abc", "abcd" → "**cd", because the shorter word
		// wins.
		StringBuilder sb = new StringBuilder(words.Length); // 把要返回的文本转为StringBuilder
		string wordstr = I18N.F(); // 敏感词汇

		if (string.IsNullOrEmpty(wordstr)) // 如果敏感词汇为空，则直接返回用户输入的文本
		    return words;

        if( dicList == null ) //				创建字典(只创建1次)
		{
			dicList = new Dictionary<char, List<string>>();

			// Empty pieces from adjacent or trailing '|' are skipped by the length check below.
			// The index keeps the words from the first build.
			string[] arr = wordstr.Split('|');
			foreach(string word in arr)
			{
				if(word.Length > 0)
				{
                    char key = word[0];
					if(dicList.ContainsKey(key))
					{
						dicList[key].Add(word);
					}			
					else
					{
						dicList.Add(key, new List<string>(){word});
					}
				}
			}
		}
		
		int end = words.Length; //									用户输入文本的长度
		for(int i = 0; i < end; i++)
		{
            char first = words[i];
			if(dicList.ContainsKey(first)) // 找到敏感字的第一个敏感词
			{
				bool find = false;
				var words2 = dicList[first].OrderBy( g=> g.Length ); // 对敏感词进行排序，从短到长
				foreach(string word in words2) // 依次遍历这个长度的词汇
				{
					if(i + word.Length > end) // 如果查找的长度超过文本，则肯定不一样，不处理
						continue;

					string realsensitive = words.Substring( i, word.Length); // 对比后的文本

					if(realsensitive == word)
					{
						find = true;
						sb.Append(GetString(realsensitive)); // 如果敏感词比较，则替换成*
						// Moves i to the match's last character so the loop increment resumes
						// after the word, and matches never overlap.
						i = i+word.Length - 1;

                        break;
					}
				}

				if(!find)
					sb.Append(first); // 对比不一致，加入到字符池中
			}
			else
			{
				sb.Append(first);
			}
		}

		return sb.ToString();
	}

	/// <summary>
	/// 生成*字符串
	/// </summary>
    static string GetString( string value)
	{
		// One '*' per character, so "abc" → "***", keeping the masked text the same length as the
		// original.
		string ret = string.Empty;

        for( int i = 0; i < value.Length; ++i )
			ret += "*";

		return ret;
	}

    /// <summary>
    /// Fits a label's text into its area and marks cut-off text with an ellipsis. It returns early
    /// only when both the new value and the current text are empty. A non-empty value replaces the
    /// text first.
    /// </summary>
    public static void DisposeLabelClamp(UILabel clamp, string value = null)
    {
        if (string.IsNullOrEmpty(value) && string.IsNullOrEmpty(clamp.text))
        {
            return;
        }

        if (!string.IsNullOrEmpty(value))
        {
            clamp.text = value;
        }

        // UpdateNGUIText loads this label's font and size settings into NGUIText's static state.
        // WrapText measures with that state, so this call must come first.
        clamp.UpdateNGUIText();
        string outValue;
        NGUIText.WrapText(clamp.text, out outValue, true);
        // A wrapped result that differs from the full text means it did not fit. The last
        // character is dropped to make room for "...", and "...[-]" is used instead when the
        // output ends with an NGUI color close tag.
        if (!string.IsNullOrEmpty(outValue) && !outValue.Equals(clamp.text))
        {
            clamp.text = outValue.Remove(outValue.Length - 1);
            clamp.text += !outValue.EndsWith("[-]") ? "..." : "...[-]";
        }
    }
    /// <summary>
    /// Hides both icon children, then shows the one named "spr_icon" plus the skill's "atlas" table
    /// value and sets its sprite to the "icon" value. Only one of the two icons is visible
    /// afterwards.
    /// </summary>
    public static void Set_Magic_Card_Icon(Transform _Parent,uint _id)
    {
        UISprite spr = null;
        if (_Parent.FindChild("spr_icon1"))
        {
            _Parent.FindChild("spr_icon1").gameObject.SetActive(false);
        }
        if (_Parent.FindChild("spr_icon2"))
        {
            _Parent.FindChild("spr_icon2").gameObject.SetActive(false);
        }

        spr = _Parent.FindChild(string.Format("spr_icon{0}", FGetTableValue.Get_magic_skill_Str(_id, "atlas"))).GetComponent<UISprite>();
        if (spr != null)
        {
            spr.spriteName = FGetTableValue.Get_magic_skill_Str(_id, "icon");
            spr.gameObject.SetActive(true);
        }
        else
            Log.E("卡牌icon图集{0}为错误图集编号", FGetTableValue.Get_magic_skill_Str(_id, "atlas"));
    }

    /// <summary>
    /// Picks the child named "buff" plus the effect's "atlas" value, sets its icon, and sets the
    /// "Box" child's sprite from the effect's "color" value through Utils.GetQ. Other buff children
    /// are not hidden here.
    /// </summary>
    public static void Set_Magic_Buff_Icon(Transform _Parent, uint _id)
    {
        UISprite sp = null;
        sp = _Parent.FindChild(string.Format("buff{0}",FGetTableValue.Get_Buff_Effect_Str(_id,"atlas"))).GetComponent<UISprite>();
        if (sp != null)
        {
            sp.spriteName = FGetTableValue.Get_Buff_Effect_Str(_id, "icon");
            sp.gameObject.SetActive(true);
            UISprite sp_quality = sp.transform.FindChild("Box").GetComponent<UISprite>();
            sp_quality.spriteName = Utils.GetQ(FGetTableValue.Get_Buff_Effect_Str(_id,"color"));
        }
        else
            Log.E("卡牌icon图集{0}为错误图集编号", FGetTableValue.Get_Buff_Effect_Str(_id, "atlas"));
    }


    /// <summary>
    /// Maps a march type to a text key, and several types share one key: the ten return types in
    /// the first group all use march_type_7. Types with no case keep _dis as string.Empty.
    /// </summary>
    public static string Get_Army_Dis_By_Type(march_Type _Type, uint _id = 0)
    {
        string _dis = string.Empty;
        switch (_Type)
        { 
            /* 参照Excel 3march_type表 */
            case march_Type.attack_back:
            case march_Type.resource_back:
            case march_Type.station_back:
            case march_Type.trade_back:
            case march_Type.tribeCastle_back:
            case march_Type.transport_res_back:
            case march_Type.transport_army_back:
            case march_Type.aid_army_back:
            case march_Type.attack_league_back:
            case march_Type.excavate_relic_back:
                _dis = "march_type_7";
                break;
           
            case march_Type.resource_go:                
                    _dis = "march_type_6";
                break;
            case march_Type.resource_stay:
                {
                    _dis = "march_type_8";
                }
                break;
            case march_Type.station_go:
                {
                    _dis = "march_type_9";
                }
                break;
            case march_Type.station_stay:
                {
                    _dis = "march_type_10";
                }
                break;
            case march_Type.attack_go:
            case march_Type.attack_league_go:
                    _dis = "march_type_4";
                break;
            case march_Type.trade_go:
            case march_Type.transport_res_go:
                {
                    _dis = "march_type_11";
                }
                break;
            case march_Type.aid_army_go:
            case march_Type.aid_army_stay:
                _dis = "march_type_27";
                break;
            case march_Type.march_massing_stay:
                {
                    _dis = "march_type_12";
                }
                break;
            case march_Type.mass_prepare:            
            case march_Type.mass_go:             
                    _dis = "march_type_13";
                break;
            case march_Type.mass_back:
                {
                    _dis = "march_type_14";
                }
                break;
            case march_Type.march_massing_go:
                {
                    _dis = "march_type_15";
                }
                break;
            case march_Type.hero_go:
                {
                    _dis = "march_type_16";
                }
                break;
            case march_Type.hero_back:
                {
                    _dis = "march_type_17";
                }
                break;
            case march_Type.tribeCastle_go:
                {
                    _dis = "march_type_18";
                }
                break;
            case march_Type.hire_tribe_back:
                {
                    _dis = "march_type_19";
                }
                break;
            case march_Type.spy_go:
                {
                    _dis = "march_type_20";
                }
                break;
            case march_Type.spy_back:
                {
                    _dis = "march_type_21";
                }
                break;
            case march_Type.league_army_go:
                {
                    _dis = "march_type_22";
                }
                break;
            case march_Type.league_army_hire:
                {
                    _dis = "march_type_23";
                }
                break;
            case march_Type.league_donation_go:
                {
                    _dis = "march_type_24";
                }
                break;            
            case march_Type.league_donation_back:
                {
                    _dis = "march_type_25";
                }
                break;
            case march_Type.transport_army_go:
                {
                    _dis = "march_type_26";
                }
                break;
            case march_Type.excavate_relic_go:
            {
                _dis = "march_type_32";
            }
                break;
            case march_Type.excavate_relic_stay:
            {
                _dis = "march_type_33";
            }
                break;
        }

        // With a non-zero _id, the keyed text is used as a format string, and {0} is filled with
        // the item's key_name from the item-bag table, itself passed through I18N.T.
        if (_id != 0)
        {
            return string.Format(I18N.T(_dis), I18N.T((FGetTableValue.Get_item_bag_Str(_id, "key_name"))));
        }
        else
        {
            return I18N.T(_dis);
        }
    }

    /// <summary>
    /// Groups march types by the action they show: outbound and staying types share march_info_4,
    /// and most return types share march_info_5. aid_army_back has its own key here, though it is
    /// grouped with the other returns in Get_Army_Dis_By_Type.
    /// </summary>
    public static string Get_Army_ActionDis_By_Type(march_Type _Type)
    {
        string _dis = string.Empty;
        switch (_Type)
        { 
            case march_Type.resource_go:
            case march_Type.resource_stay:
            case march_Type.station_go:
            case march_Type.station_stay:
            case march_Type.attack_go:
            case march_Type.trade_go:
            case march_Type.tribeCastle_go:
            case march_Type.transport_res_go:
            case march_Type.transport_army_go:
            case march_Type.league_army_go:
            case march_Type.league_donation_go:
            case march_Type.aid_army_go:
            case march_Type.aid_army_stay:
            case march_Type.attack_league_go:
            case march_Type.excavate_relic_go:
            case march_Type.excavate_relic_stay:
                _dis = "march_info_4";
                break;
            case march_Type.resource_back:
            case march_Type.station_back:
            case march_Type.attack_back:
            case march_Type.trade_back:
            case march_Type.mass_back:
            case march_Type.tribeCastle_back:
            case march_Type.transport_res_back:
            case march_Type.transport_army_back:
            case march_Type.hire_tribe_back:
            case march_Type.league_army_hire:
            case march_Type.league_donation_back:
            case march_Type.attack_league_back:
            case march_Type.excavate_relic_back:
                    _dis = "march_info_5";
                break;
            case march_Type.mass_prepare:
                {
                    _dis = "march_info_6";
                }
                break;
            case march_Type.mass_go:
            case march_Type.march_massing_go:
            case march_Type.march_massing_stay:
                    _dis = "march_info_7";
                break;
            case march_Type.hero_go:
                {
                    _dis = "march_info_8";
                }
                break;
            case march_Type.hero_back:
                {
                    _dis = "march_info_9";
                }
                break;
            case march_Type.spy_go:
                {
                    _dis = "march_info_10";
                }
                break;
            case march_Type.spy_back:
                {
                    _dis = "march_info_11";
                }
                break;
            case march_Type.aid_army_back:
                {
                    _dis = "march_info_12";
                }
                break;
        }
        return I18N.T(_dis);
    }

    /// <summary>
    /// Builds the key from the id, so id 3 gives "King_name_3".
    /// </summary>
    public static string Get_KingName_ById(uint _id)
    {
        return I18N.T(string.Format("King_name_{0}", _id));
    }

    /// <summary>
    /// 显示 公用物品增加 ui界面
    /// </summary>
    /// <param name="_list"></param>
    public static void Open_Common_ReWard(List<Materialitem> _list)
    {
        // If the reward page is already open, the new items are sent to it as an event instead of
        // opening it a second time. Otherwise the page is opened with the list.
        if (UIMgr.Instance.GetPage(EUIPage.UI_CommonReWard) != null)
        {
            EventMgr.Instance.DispatchEvent<List<Materialitem>>(new CoreEvent<List<Materialitem>>(ECoreEventType.EID_Common_Reward_Items, _list));
        }
        else
        {
            UIMgr.Instance.Open(EUIPage.UI_CommonReWard, _list);
        }
    }

    /// <summary>
    /// Returns the index in the current castle's CityBuffList of the first entry equal to one of
    /// the four listed buff ids, or -1 if none is present. Callers test the result against -1 and
    /// do not read it as a boolean.
    /// </summary>
    public static int Judge_Peace_Buff()
    {
        UserCastleInfo _castle = DataMgr.Instance.GetCurCastleInfo();
        List<uint> _buff_list = _castle.CityBuffList;

        return _buff_list.FindIndex(x => x == 20101 || x == 20102 || x == 20103 || x == 20104);
    }
}
