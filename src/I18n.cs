/*
 * Looks up localized text in the app_keywords table for the current language suffix, reading its
 * info column. It returns the key itself when nothing is found, including before the tables are
 * ready. T turns ^ and & into commas and | into a CRLF line break. F builds the filter words from
 * shielding_words_1 and caches them in a static string.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 多语言处理机
/// </summary>
public class I18N
{
    const string AppKey = "app_keywords";
    const string FilterKey = "shielding_words_1";

    static string m_tableName = string.Empty;

    static string result = string.Empty;

    static string TableName(string key)
    {
        // Format order {1}{0} puts the key first, e.g. "app_keywords" + "_en" gives
        // "app_keywords_en".
        return m_tableName = string.Format("{1}{0}",ConfigMgr.CurLangKey, key);
    }

    public static string T(string key)
    {
        string tmp = key;//be default,if not find in config,output the code
        if(ConfigMgr.Instance != null)
        {
            string config = ConfigMgr.Instance.getValue(key, "info", TableName(AppKey));

            if(config != null && config != string.Empty)
            {
                tmp = config.Replace("^", ",");
                tmp = tmp.Replace("&", ",");
                tmp = tmp.Replace("|", "\r\n");
            }
            else
            {
                Log.W("[ I18N.T ]ConfigMgr.cant find the key keyword in null!!!");
            }
        }
        return tmp;
    }


    //--------------------JUST USE IN STOP KEYWORD--------------------

    public static string F()
    {
        // The cache counts only once it is non-empty; while the table is missing or has no rows,
        // the list is rebuilt on every call.
        if (string.IsNullOrEmpty(result) && ConfigMgr.Instance != null)
        {
            List<int> temp_list = ConfigMgr.Instance.get_All_key(TableName(FilterKey));
            if (temp_list != null)
            {
                int temp_listCount = temp_list.Count;
                for (int i = 0; i < temp_listCount; i++)
                {
                    // Each word gets a trailing pipe, so words "a" and "b" give "a|b|".
                    result = result.Insert(result.Length, 
                        string.Format("{0}|", ConfigMgr.Instance.getValue(temp_list[i], "shielding_words", TableName(FilterKey)).Replace("^", ",").Replace("&", "@")));
                }
            }
            else
            {
                Log.W("[ I18N.F ]ConfigMgr.cant find the key keyword in null!!!");
            }
        }
        return result;
    }
}
