using System;
using UnityEngine;

/// <summary>
/// Added by GameMgr. Copies every engine log line (and so every Log call) into
/// persistentDataPath/Log/outLog.txt through FileMgr.WriteToLogFile; errors and exceptions keep
/// their stack trace.
/// </summary>
public class LogFile : MonoBehaviour
{
    void Awake()
    {
        Application.RegisterLogCallback(OnLog);
        FileMgr.WriteToLogFile("==== " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " start ====");
    }

    void OnDestroy()
    {
        Application.RegisterLogCallback(null);
    }

    void OnLog(string condition, string stackTrace, LogType type)
    {
        string line = DateTime.Now.ToString("HH:mm:ss ") + "[" + type + "] " + condition;
        if ((type == LogType.Error || type == LogType.Exception) && !string.IsNullOrEmpty(stackTrace))
        {
            line += "\n" + stackTrace;
        }
        FileMgr.WriteToLogFile(line);
    }
}
