using System;
using UnityEngine;

/// <summary>
/// The game's logger. W is a plain trace line, E an error, G a guide (tutorial) trace that is also
/// kept in the guide log file, D a debug line. Each takes a string.Format pattern; a pattern whose
/// braces do not match its arguments is written as it stands.
/// </summary>
public static class Log
{
    /// <summary>Off turns every level into a no-op.</summary>
    public static bool Enabled = true;

    public static void W(string format, params object[] args)
    {
        if (Enabled) Debug.Log(Format(format, args));
    }

    public static void E(string format, params object[] args)
    {
        if (Enabled) Debug.LogError(Format(format, args));
    }

    public static void G(string format, params object[] args)
    {
        if (!Enabled) return;
        string line = Format(format, args);
        Debug.Log("[Guide] " + line);
        FileMgr.WriteGuideLogFile(DateTime.Now.ToString("HH:mm:ss ") + line);
    }

    public static void D(string format, params object[] args)
    {
        if (Enabled) Debug.Log(Format(format, args));
    }

    public static string Format(string format, object[] args)
    {
        if (format == null) return string.Empty;
        if (args == null || args.Length == 0) return format;
        try
        {
            return string.Format(format, args);
        }
        catch (FormatException)
        {
            return format + " " + string.Join(", ", Array.ConvertAll(args, a => a == null ? "null" : a.ToString()));
        }
    }
}
