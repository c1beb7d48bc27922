// Stand-in for the native (Java) side of the Android build: the platform SDK's sign-in and billing service that
// AndroidFenvebex reaches through AndroidJavaClass("com.unity3d.player.UnityPlayer").currentActivity, the push
// bridge that JPushBinding opens, and the java/util/Locale lookup in ConfigMgr. It answers as the native side
// does: later (next frame), through UnitySendMessage(callbackObject, method, json) to the object holding
// FenvebexSDK. Login gives a guest account made from the device id; Pay keeps the store product it was asked for
// (PayAsked) and answers "not paid", always, unless a test sets PayApprovedForTests; the other calls answer
// nothing; the push bridge goes nowhere; the locale is en_US. Plain C# in the Plugins folder (compiled with the
// game code) so the host example and tests share it; a host calls NativeSdk.Install() before the game starts.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class NativeSdk
{
    /// <summary>Name of the object the native side sends its answers to (the one holding FenvebexSDK).</summary>
    public static string callbackObject = "GameMgr";
    /// <summary>Only a test sets this: Pay then answers "paid". The shipped answer is "not paid".</summary>
    public static bool PayApprovedForTests;
    /// <summary>The store products Pay was asked for (its first argument), in order.</summary>
    public static readonly List<string> PayAsked = new List<string>();

    const string Player = "com.unity3d.player.UnityPlayer", Activity = "com.unity3d.player.UnityPlayerActivity";
    const string LocaleClass = "java/util/Locale", Locale = "java.util.Locale";
    static readonly Queue<KeyValuePair<string, string>> s_pending = new Queue<KeyValuePair<string, string>>();
    static Func<string, string, object[], Type, object> s_next;
    static AndroidJavaObject s_activity, s_locale;
    static bool s_installed;

    public static void Install()
    {
        if (!s_installed)
        {
            s_installed = true;
            s_next = AndroidJavaObject.Handler;
            AndroidJavaObject.Handler = Handle;
        }
        if (GameObject.Find("NativeSdk") == null) UnityEngine.Object.DontDestroyOnLoad(new GameObject("NativeSdk", typeof(NativeSdkPump)));
    }

    static object Handle(string cls, string method, object[] args, Type returnType)
    {
        if (cls == Player && method == "get:currentActivity") return s_activity ?? (s_activity = new AndroidJavaObject(Activity));
        if (cls == Activity)
        {
            if (method == "Login") Post("OnAuthLoginResp", GuestAccount(SystemInfo.deviceUniqueIdentifier));
            else if (method == "Pay")
            {
                PayAsked.Add(args != null && args.Length > 0 ? args[0] as string : null);
                Post("OnPayResp", PayApprovedForTests ? "{\"err\":0}" : "{\"err\":1}");
            }
            return null;
        }
        if (cls == LocaleClass && (method == "getDefault" || method == "get:US")) return s_locale ?? (s_locale = new AndroidJavaObject(Locale));
        if (cls == Locale)
        {
            if (method == "getDisplayLanguage") return "English";
            if (method == "getLanguage") return "en";
            if (method == "getCountry") return "US";
            return null;
        }
        return s_next != null ? s_next(cls, method, args, returnType) : null; // e.g. the push bridge: nowhere
    }

    /// <summary>The sign-in answer for a guest: ids and token derived from the device id (hex only, so the
    /// answer never contains the "err" that FenvebexSDK reads as a failure).</summary>
    public static string GuestAccount(string deviceId)
    {
        byte[] h;
        using (SHA256 sha = SHA256.Create()) h = sha.ComputeHash(Encoding.UTF8.GetBytes("guest:" + deviceId));
        string hex = BitConverter.ToString(h).Replace("-", "").ToLowerInvariant();
        return "{\"account_id\":\"" + (BitConverter.ToUInt32(h, 0) & 0x7fffffff) + "\",\"unid\":\"g" + hex.Substring(0, 16)
            + "\",\"token\":\"" + hex.Substring(16, 32) + "\"}";
    }

    static void Post(string method, string json) { s_pending.Enqueue(new KeyValuePair<string, string>(method, json)); }

    internal static void Deliver()
    {
        while (s_pending.Count > 0)
        {
            KeyValuePair<string, string> m = s_pending.Dequeue();
            GameObject go = GameObject.Find(callbackObject);
            if (go == null) Debug.LogWarning("UnitySendMessage: no object " + callbackObject + " for " + m.Key);
            else go.SendMessage(m.Key, m.Value, SendMessageOptions.DontRequireReceiver);
        }
    }
}

/// <summary>Delivers the native side's queued answers on the main thread, one frame after the call.</summary>
public class NativeSdkPump : MonoBehaviour
{
    void Update() { NativeSdk.Deliver(); }
}
