/*
 * Bridges the FenvebexBase SDK calls to the Android activity through Unity's Java interop. Init
 * stores the current UnityPlayer activity in jo, and LoginGuest and Pay then call Java methods on
 * it by name through CallMethod, so Init must run before either of them. The other overrides do
 * nothing, return fixed strings, or only log what they build.
 */
using UnityEngine;
using System.Text;
using System;
using System.Collections.Generic;

public class AndroidFenvebex : FenvebexBase
{
	AndroidJavaClass jc;
	AndroidJavaObject jo;
	
	
	/// <summary>
	/// With no arguments this uses the parameterless Call overload. Otherwise the array becomes the
	/// Java argument list, so Pay("a", "b") calls a two-argument Pay on the activity.
	/// </summary>
	void CallMethod(string methodName,params object[] args)
	{
		if (args != null && args.Length > 0)
		{
			jo.Call(methodName, args);
		}
		else
		{
			jo.Call (methodName);
		}

    }

    public override void Init(List<string> ids)
    {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");//引用Android工程       
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//取得Activity Object          
    }

    public override void LoginGuest()
    {
        Log.W("AndroidFenvebex LoginGuest() ");

        CallMethod("Login");
    }

    public override void ShowQuarorioSwitchAccountView()
    {

    }

    public override void LogOut()
    {

    }

    public override void Bind(FenvebexBindType bindType)
    {
    }

    public override void SendEvent(FenvebexEventType eventName, string[] values, string token)
    {
    }

    /// <summary>
    /// Both strings come from the base class's GetStringBuilder and are only written to the log.
    /// Nothing reaches the Java side.
    /// </summary>
    public override void ShowHelpShiftFAQ(Dictionary<FenvebexHelpMeta, string> metas, List<FenvebexHelpTag> tags)
    {
        StringBuilder sb1 = GetStringBuilder(metas);
        StringBuilder sb2 = GetStringBuilder(tags);
        string jsonValue1 = sb1.ToString();
        string jsonValue2 = sb2.ToString();
        Log.D("meta:" + jsonValue1);
		Log.D("tag:" + jsonValue2);
    }

    public override void ShowWebView(string url)
    {
    }

    public override string GetDeviceInfo()
    {
        string deviceinfo = "{}";
        Log.W("GetDeviceInfo :" + deviceinfo);
        return deviceinfo;
    }
	
    public override void Pay(string id, string ext)//充值
    {
        Log.W("AndroidFenvebex Payid:{0}, ext:{1}", id, ext);
        CallMethod("Pay", id, ext);
    }

    public override void RePay(string ext)
    {
    }

    public override void GetFbName()
    {
    }

    public override void GetGcName()
    {
    }

    public override string GetIAP()
    {
        return "IAP";
    }

    public override string GetPayTable()
    {
        return "gold_pay_point_google";
    }
}
