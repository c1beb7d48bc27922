/*
 * Runs the startup hot-update of resources as a singleton MonoBehaviour. IsNetworkReachable pings;
 * on success CheckPingNetworkFinished calls Init, which reads the local version.txt and then the
 * server one. If the local file is missing, AssetsMgr copies files, and EID_CopyFileFinish
 * restarts the flow. CompareVersion fills NeedDownFiles. Update then downloads one file at a time
 * with timeouts and retries, rewrites version.txt and dispatches EID_UpdateFileFinish. Coroutines
 * and Update share state through flags and tick timestamps, and isStopUpdateFile stops all of it.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class VersionMgr : MonoBehaviour {

	/// <summary>
	/// How many times the server version file may be requested again after a failed download.
	/// </summary>
	private const int ServerVersion_DownloadTimes = 10;
	/// <summary>
	/// Retry budget for file downloads: it goes down on each retry and goes back to this value
	/// after any successful file.
	/// </summary>
	private const int RepeatAllTimes = 10;
	/// <summary>
	/// Seconds to wait after a failure before trying again.
	/// </summary>
	private const int RepeatDownload_delTime = 5;
	/// <summary>
	/// Seconds. Timestamps are DateTime ticks (10,000,000 per second) and are compared by integer
	/// division, so "&gt; 5" only becomes true once 6 whole seconds have passed.
	/// </summary>
	private const int Download_OverTime = 5;
	/// <summary>
	/// Set once the server version has been compared; until then Update never touches the download
	/// queue.
	/// </summary>
	private bool startDownload;


	public static string LOCAL_RES_URL = string.Empty;

	public static readonly string VERSION = "V2.1";
	public static readonly int ASSETS_VERSION = 51043;
	public static readonly string VERSION_FILE = "version.txt";
	public static readonly string SERVER_RES_URL = "http://updates.example/updateFile_Android_5.1/";
	
	public static string LOCAL_RES_PATH = string.Empty;

	public bool Version_Check_Succeed = true;

	/// <summary>
	/// Both map a resource name to its version string, read from lines such as "ui.ab,12".
	/// </summary>
	private Dictionary<string, string> LocalResVersion;
	private Dictionary<string, string> ServerResVersion;
	private List<string> NeedDownFiles;
	private bool NeedUpdateLocalVersionFile = false;

	/// <summary>
	/// The file now being downloaded; kept so that a failed file can be put back at the front of
	/// the queue.
	/// </summary>
	private string downFileName = string.Empty;
	private bool isDownloadFile = false;
	private bool isDispatchEvent = false;
	private bool downloadError = false;

	public bool updateFileSucceed = false;

	/// <summary>
	/// Start of the overall update deadline checked at the top of Update.
	/// </summary>
	private long startUpdateFileTime = 0;

	int serverVersionDownloadTimes = ServerVersion_DownloadTimes;
	private bool isNeedRedownloadserverVersion = false;
	private long downloadserverVersionStartTime = 0;
	private long repeatdownloadserverVersionStartTime = 0;

	private long repeatDownloaddelTime = 0;
	private long downloadStartTime = 0;
	private int repeatDownloadTimes = RepeatAllTimes;
	/// <summary>
	/// One timeout extension for a slow download that has already passed half its progress; it is
	/// reset to 1 after it is used up.
	/// </summary>
	private int downloadContinue = 1;
	/// <summary>
	/// The latest WWW request; Update reads its progress and disposes it on a timeout.
	/// </summary>
	private WWW downloadwww = null;

	private static VersionMgr m_Instance;

	private bool isStopUpdateFile = false;

	public static VersionMgr Instance {
		get {
			return m_Instance;
		}
	}

	private UpdateResult _hotUpdateResult = UpdateResult.Nomar;
	public UpdateResult hotUpdateResult{
		get
		{
			return _hotUpdateResult;
		}

		// Every assignment dispatches EID_UpdatePingNetwork, even when the value has not changed,
		// so listeners see each step.
		set
		{
			_hotUpdateResult = value;
			EventMgr.Instance.DispatchEvent<UpdateResult>(new CoreEvent<UpdateResult>(ECoreEventType.EID_UpdatePingNetwork, _hotUpdateResult));
		}
	}

	bool isPingFinished = false;	
	/// <summary>
	/// tempTime counts failed pings against this limit, and in wait mode it also adds up seconds.
	/// </summary>
	float PingTotalReconnect = 4f;
	/// <summary>
	/// Seconds allowed for one ping, measured by adding up frame deltaTime.
	/// </summary>
	float PingOneTimeOut = 1.5f;
	int PingSpeedSlowLimitedTime = 500;
	public bool wait = false;
	float tempTime = 0;
	void Awake(){
		
		// The first instance becomes the singleton; later ones still run the rest of Awake.
		if (m_Instance == null) {
			m_Instance = this;
		}
		
		
		// The URL is for WWW reads and the path is for FileStream writes; both point at the same
		// folder.
		LOCAL_RES_URL = FileMgr.GetAssetbundlesDocumentPathURL();
		LOCAL_RES_PATH = FileMgr.GetUserDocumentPath();
		Log.W ("VersionMgr Start() LOCAL_RES_URL:{0}", LOCAL_RES_URL);
		Log.W ("VersionMgr Start() LOCAL_RES_PATH:{0}", LOCAL_RES_PATH);

        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_CopyFileFinish, OnCopyABFileFinished);

		hotUpdateResult = UpdateResult.Nomar;
	}

	void OnCopyABFileFinished(CoreEvent<bool> e){
		Log.W ("VersionMgr OnCopyABFileFinished:  true");
		// When the copy finishes, it is treated like a successful ping, so Init runs again and now
		// finds the copied local version file.
		CheckPingNetworkFinished();
	}

	public void IsNetworkReachable(){
		// With no network at all, failure is reported after a one-second countdown instead of
		// pinging.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Log.W("jdoe ping 1111111111111 ");
			TimerUtil.SetCountdown(1f, delegate(){
				Log.W("jdoe ping 33333333333 ");
				CheckPingNetworkFailed();
			});
		} else {
			Log.W("jdoe ping 222222222222222 ");
			StartCoroutine(PingConnect());
		}
	}

	IEnumerator PingConnect(){
		string pingIp = "115.239.210.27";
		Ping ping = new Ping(pingIp);
		float oneTimeDuration = 0;
		// Polls once per frame until the ping ends or PingOneTimeOut has passed; Ping.time is -1
		// when there was no reply.
		while (ping.isDone == false && oneTimeDuration <= PingOneTimeOut) {
			oneTimeDuration += Time.deltaTime;
			yield return 0;
		}
		yield return null;


		if (ping.isDone == true && ping.time != -1) {
			//连接完成
			Debug.Log ("连接成功 : " + ping.time);
			hotUpdateResult = UpdateResult.Nomar;
			Log.W("jdoe ping 连接成功 : " + ping.time);
			CheckPingNetworkFinished ();
			if (ping.time > PingSpeedSlowLimitedTime) {
				Debug.Log (string.Format ("网络速度缓慢:{0}/ms", ping.time));
			}
		} else {
			// Failed attempts push tempTime from 0 up to 4, so there are five attempts in all.
			// Each failure sets TimeOut, and a new coroutine does the retry.
			if (tempTime < PingTotalReconnect) {
				tempTime++;
				Debug.Log ("连接失败 : " + ping.time + pingIp);
				Log.W ("jdoe ping 连接失败");
				hotUpdateResult = UpdateResult.TimeOut;
				StartCoroutine (PingConnect());
			} else {
				Debug.Log("网络部不用");
				Log.W ("jdoe ping 网络部不用" );
				CheckPingNetworkFailed ();
			}
		}
	}



	void OnDestroy()
	{
		StopAllCoroutines();
		EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_CopyFileFinish, OnCopyABFileFinished);
		m_Instance = null;
	}

	void CheckPingNetworkFailed()
	{
		// Resetting tempTime lets a later IsNetworkReachable count its attempts from zero; true
		// shows the mask.
		isPingFinished = false;
		tempTime = 0;
		EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_UpdateMaskStatus, true));		
	}
	
	void CheckPingNetworkFinished()
	{
		Log.W("jdoe ping 完成");
		tempTime = 0;
		isPingFinished = true;
		EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_UpdateMaskStatus, false));		
		// Starts both the overall deadline and the per-download timer before any request is made.
		downloadStartTime = DateTime.Now.Ticks;
		startUpdateFileTime = DateTime.Now.Ticks;
		Init();
	}

	private void Init() {
		// New collections on every call, because Init runs again after the copy finishes.
		LocalResVersion = new Dictionary<string, string>();
		ServerResVersion = new Dictionary<string, string>();
		NeedDownFiles = new List<string>();

		//DownLoad
		StartCoroutine(DownLoad(LOCAL_RES_URL + VERSION_FILE,new HandleFinishDownload(mm)));
		
	}

	public delegate void HandleFinishDownload(WWW www);

	/// <summary>
	/// Has two modes. With a callback, it hands the finished WWW to the callback and resets the
	/// retry state. With null, it is a queued file download: it either writes the bytes or flags an
	/// error for Update to retry.
	/// </summary>
	private IEnumerator DownLoad (string url, HandleFinishDownload finishFun)
	{
		Log.W("IEnumerator DownLoad Start download! url:{0}", url);
		downloadStartTime = DateTime.Now.Ticks;
		Log.W("IEnumerator DownLoad Start download! downloadStartTime:{0}", downloadStartTime);
		var www = new WWW(url);
		downloadwww = www;
		yield return www;
		
		// Once the update has been stopped, a late result is dropped without touching any state.
		if(isStopUpdateFile){
			Log.W("IEnumerator DownLoad() isStopUpdateFile " + " true!!! ");
			yield break;
		}
		
		if (finishFun != null) {
			finishFun(www);

			downloadStartTime = 0;
			repeatDownloadTimes = RepeatAllTimes;
			yield break;
		}else{
			if(www.error == null){
				Log.W("IEnumerator DownLoad succeed! downFileName:{0},size:{1}", downFileName, www.bytes.Length);

				//更新文件
				ReplaceLocalRes(downFileName, www.bytes);
				isDownloadFile = false;
				repeatDownloadTimes = RepeatAllTimes;

				downloadStartTime = 0;
				repeatDownloaddelTime = 0;
				yield break;
			}else
			{
				Log.W("IEnumerator DownLoad error! downFileName:{0}", downFileName);
				downloadError = true;
				isDownloadFile = false;

				downloadStartTime = 0;
				// Starts the retry-delay clock that Update checks before putting the file back in
				// the queue.
				repeatDownloaddelTime = DateTime.Now.Ticks;
				yield break;
			}
		}
	}

	void mm (WWW localVersion)
	{
		if (localVersion.error == null) {
			ParseVersionFile(localVersion.text, LocalResVersion);
		}else{
			//本地没有 version.txt
			Log.W("Init() DownLoad LOCAL VersionFile error!!! startDownload = true！！ VERSION_FILE:{0}", LOCAL_RES_URL + VERSION_FILE);
			// Returns here; the flow goes on when AssetsMgr fires EID_CopyFileFinish.
			AssetsMgr.Instance.CopyFile();
			return;
		}
		
		//DownLoad
		downloadserverVersionStartTime = DateTime.Now.Ticks;
		// The rand query holds the current ticks, so each request URL is different.
		StartCoroutine(DownLoad(SERVER_RES_URL + VERSION_FILE + "?rand=" + DateTime.Now.Ticks,new HandleFinishDownload(serverVersionFinishDownload)));
	}

	public void serverVersionFinishDownload (WWW serverVersion)
	{
		if(isStopUpdateFile){
			Log.W("serverVersionFinishDownload() isStopUpdateFile " + " true!!! ");
			return;
		}

		if (serverVersion.error == null) {
			ParseVersionFile(serverVersion.text, ServerResVersion);
			if(CompareVersion())
			{
				startDownload = true;
				Log.W("Init() DownLoad Server VersionFile OK!!! startDownload = true！！ serverVersion:{0}", serverVersion.text);
				if(NeedUpdateLocalVersionFile)
				{
					hotUpdateResult = UpdateResult.NewRes;
				}else
				{
					hotUpdateResult = UpdateResult.NoNewRes;
				}
			}else
			{
				hotUpdateResult = UpdateResult.NoNewRes;
				Log.W("serverVersionFinishDownload CompareVersion() == false!!");
			}
		}else{
			Log.W("Init() DownLoad Server VersionFile error!!!  VERSION_FILE:{0}, Error:{1}", SERVER_RES_URL + VERSION_FILE, serverVersion.error);
			// Leaves the retry to Update, after RepeatDownload_delTime seconds.
			isNeedRedownloadserverVersion = true;
			repeatdownloadserverVersionStartTime = DateTime.Now.Ticks;
		}
	}
	
	void Update() {
		if(isStopUpdateFile){
			return;
		}

		// Wait mode: each time tempTime adds up to 5 seconds, it reports a timeout and calls
		// CheckPingNetworkFailed, which resets tempTime; so while wait stays true, this repeats
		// about every 5 seconds.
		if (wait) {
			if(tempTime >= 5) {
				hotUpdateResult = UpdateResult.TimeOut;
				CheckPingNetworkFailed();
			}
			tempTime += Time.deltaTime;
			return;
		}
			
		if (!isPingFinished) {
			return;
		}

		// Overall deadline: after more than Download_OverTime seconds, everything stops and finish
		// is dispatched with true, even if files are still waiting.
		if(startUpdateFileTime > 0 && (DateTime.Now.Ticks - startUpdateFileTime) / 10000000 > Download_OverTime) {
			updateFileSucceed = true;
			isStopUpdateFile = true;

			hotUpdateResult = UpdateResult.TimeOut;
			Log.W("超时");
			Log.W("Update() startUpdateFileTime OverTime!!! isStopUpdateFile = true!!!");

			EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_UpdateFileFinish, true));
			return;
		}
        //checkNewRes 超时
		if(downloadserverVersionStartTime > 0 && false == startDownload){
			//下载ServerVersion超时
			//ReDownload
			if(!isNeedRedownloadserverVersion){
				if((DateTime.Now.Ticks - downloadserverVersionStartTime) / 10000000 > Download_OverTime) {
                    //checkNewRes 超时
                    Log.W("Update() download  serverVersion OverTime error!!! ");
					downloadserverVersionStartTime = 0;
					hotUpdateResult = UpdateResult.TimeOut; 
					EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_UpdateFileFinish, false));
                    return;
				}
            }
			else{
				if((DateTime.Now.Ticks - repeatdownloadserverVersionStartTime) / 10000000 > RepeatDownload_delTime){
					//重启下载ServerVersion超时
					if(serverVersionDownloadTimes <= 0){
						Log.W("Update() Repeat download  serverVersion  error!!! ");
						repeatdownloadserverVersionStartTime = 0;
						downloadserverVersionStartTime = 0;
						isNeedRedownloadserverVersion = false;
						hotUpdateResult = UpdateResult.TimeOut; 
						EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_UpdateFileFinish, false));
                        return;
					}
					
					serverVersionDownloadTimes --;
					Log.W("Update() Repeat download  serverVersion  serverVersionDownloadTimes:{0}!!! ", serverVersionDownloadTimes);
					
					StartCoroutine(DownLoad(SERVER_RES_URL + VERSION_FILE + "?rand=" + DateTime.Now.Ticks,new HandleFinishDownload(serverVersionFinishDownload)));
					downloadserverVersionStartTime = DateTime.Now.Ticks;
					
					isNeedRedownloadserverVersion = false;
					repeatdownloadserverVersionStartTime = 0;
				}
			}
		}

		if(false == startDownload){
			return;
		}

		#region 下载文件

		// Per-file timeout. For example, at 6 s with progress 0.7 the file gets one extension
		// (downloadContinue goes from 1 to 0) and its timer restarts. The next timeout, or
		// progress below 0.5, counts as an error.
		if(downloadStartTime > 0 && ((DateTime.Now.Ticks - downloadStartTime) / 10000000) > Download_OverTime) {
			
			Log.W("Update() DownLoad OverTime error!!! downFileName:{0}， downloadwww.progress:{1}, downloadContinue:{2}", downFileName, downloadwww.progress, downloadContinue);

			if((downloadwww != null && downloadwww.progress < 0.5f)|| downloadContinue == 0){
				downloadContinue = 1;

				downloadError = true;
				isDownloadFile = false;

				downloadStartTime = 0;
				repeatDownloaddelTime = DateTime.Now.Ticks;
				if(downloadwww != null)
				{
					downloadwww.Dispose();
				}
				Log.W("VersionMgr.Update Repeat download!!! ");
			}else{
				if(downloadContinue > 0){
					downloadContinue --;
					downloadStartTime = DateTime.Now.Ticks;
					Log.W("VersionMgr.Update Continue download!!! downloadStartTime:{0}", downloadStartTime);
				}
			}
		}
		
		if(downloadError){
			// After the delay, the failed file goes back in the queue. Ten failures with no
			// success in between report TimeOut and false.
			if(repeatDownloaddelTime > 0 && ((DateTime.Now.Ticks - repeatDownloaddelTime) / 10000000) > RepeatDownload_delTime) {
				repeatDownloadTimes --;
				Log.W("VersionMgr.Update downloadError!!!!!!!!! downFileName:{0}, repeatDownloadTimes:{1}",downFileName, repeatDownloadTimes);
				if(repeatDownloadTimes == 0){
					Log.W("VersionMgr.Update downloadError!!! repeatDownloadTimes == 0}");
					hotUpdateResult = UpdateResult.TimeOut; 
					EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_UpdateFileFinish, false));
					repeatDownloadTimes = RepeatAllTimes;
					downloadError = false;
					return;
				}
				downloadError = false;
				repeatDownloaddelTime = 0;
				
				// Inserted at the front, so the same file is tried again before the others.
				NeedDownFiles.Insert(0, downFileName);
			}
		}


		// isDownloadFile keeps this to one download at a time; the coroutine clears it when the
		// download ends.
		if(!isDownloadFile && NeedDownFiles.Count > 0 && !downloadError) {
			Log.W("VersionMgr.Update NeedDownFiles.Count = {0}", NeedDownFiles.Count);
			downFileName = NeedDownFiles[0];
			NeedDownFiles.RemoveAt(0);
			Log.W("VersionMgr.Update DownLoad file name:{0}", downFileName);
			isDownloadFile = true;

			StartCoroutine(DownLoad(SERVER_RES_URL + downFileName + "?rand=" + DateTime.Now.Ticks,null));
			
		}else if(!isDownloadFile && NeedDownFiles.Count == 0 && !isDispatchEvent && !downloadError){
			isDispatchEvent = true;
			Log.W("VersionMgr.Update NeedDownFiles.Count == 0 DispatchEvent EID_UpdateFileFinish!!!");
			//更新本地version  若更新失败 则下次依然会更新
			UpdateLocalVersionFile();
			EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_UpdateFileFinish, true));
			updateFileSucceed = true;
			isStopUpdateFile = true;
			
		}

		#endregion
	}

	private static bool IsInsideResPath(string fileName)
	{
		if (string.IsNullOrEmpty(fileName)) {
			return false;
		}
		try {
			// Resolves the base folder and the candidate to absolute paths and accepts the name
			// only if it stays under the base folder plus a separator. Empty names, names such as
			// "../x", and names that make path resolution throw return false.
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(LOCAL_RES_PATH) ? "." : LOCAL_RES_PATH);
			if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString())) {
				basePath += Path.DirectorySeparatorChar;
			}
			string fullPath = Path.GetFullPath(LOCAL_RES_PATH + fileName);
			return fullPath.StartsWith(basePath, StringComparison.Ordinal);
		} catch (Exception) {
			return false;
		}
	}

	private void ReplaceLocalRes(string fileName, byte[] data)
	{
		if (!IsInsideResPath(fileName)) {
			Log.W("VersionMgr.ReplaceLocalRes invalid fileName:{0}", fileName);
			return;
		}
		Log.W("VersionMgr.ReplaceLocalRes fileName:{0}, fileLength:{1}", LOCAL_RES_PATH + fileName, data.Length);
		// FileMode.Create overwrites any existing file; any subfolders in fileName are not created
		// here.
		FileStream fs = new FileStream(LOCAL_RES_PATH + fileName, FileMode.Create);
		fs.Write(data, 0, data.Length);
		fs.Flush();
		fs.Close();
	}

	/// <summary>
	/// Writes only when a file was queued. The server list is written back as "name,value\n" lines,
	/// with the VERSION entry already removed by CheckVersion.
	/// </summary>
	private void UpdateLocalVersionFile() {
		if(NeedUpdateLocalVersionFile){
			hotUpdateResult = UpdateResult.Success;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (KeyValuePair<string, string> item in ServerResVersion) {
				sb.Append(item.Key).Append(",").Append(item.Value).Append("\n");
			}
			Log.W("VersionMgr.UpdateLocalVersionFile LOCAL_RES_PATH + VERSION_FILE:{0}",LOCAL_RES_PATH + VERSION_FILE);
			FileStream fs = new FileStream(LOCAL_RES_PATH + VERSION_FILE, FileMode.Create);
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
			fs.Write(bytes, 0, bytes.Length);
			fs.Flush();
			fs.Close();
		}
	}


	/// <summary>
	///  对比各个模块的版本是否一致
	///  false 更新失败  当成功处理
	/// </summary>
	/// <returns></returns>
	private bool CompareVersion() {

		// 1 means the VERSION entries match, 0 means they differ, and -1 means the server file has
		// no VERSION line.
		int checkres = CheckVersion ();

		Log.W ("CompareVersion()  checkres:{0}", checkres);
		// In both cases the update ends and reports false; Version_Check_Succeed becomes false
		// only for a real mismatch.
		if (checkres <= 0)
		{
			if(checkres == 0)
			{
				Log.W("CompareVersion()  checkres == 0!    Version_Check_Succeed = false");
				Version_Check_Succeed = false;
			}
			else{
				Log.W("CompareVersion()  checkres == -1!   Exception happen!!! Version_Check_Succeed = true");
				Version_Check_Succeed = true;
			}

			updateFileSucceed = true;
			isStopUpdateFile = true;
			EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_UpdateFileFinish, false));
			return false;
		}

		// Queues a name that is missing locally or whose version string differs by ordinal
		// compare. For example, server "ui.ab,3" against local "ui.ab,2" gets queued.
		foreach (KeyValuePair<string, string> item in ServerResVersion) {
			string key = item.Key;
			string serValue = item.Value;
			if (!IsInsideResPath(key)) {
				Log.W("CompareVersion() invalid file name:{0}", key);
				continue;
			}
			if (false == LocalResVersion.ContainsKey(key)) {
				NeedDownFiles.Add(key);
			}else{
				string locValue;
				LocalResVersion.TryGetValue(key, out locValue);
				if (false == serValue.Equals(locValue)) {
					NeedDownFiles.Add(key);
				}
			}
		}
		
		//存在新的资源需要下载 需要更新本地version文件
		NeedUpdateLocalVersionFile = NeedDownFiles.Count > 0 ? true : false;
		
		return true;
	}

	private int CheckVersion() {
		if (ServerResVersion.ContainsKey("VERSION")) {
			string server = ServerResVersion["VERSION"];
			Log.W("VersionMgr.CheckVersion ServerResVersion:{0}, LocalResVersion:{1}",server, VERSION);
			// Removed so that the compare loop and the rewritten version file do not treat VERSION
			// as a resource name.
			ServerResVersion.Remove("VERSION");
			if (string.Compare(server, VERSION) == 0) {
				return 1;
			}
			else
			{
				return 0;
			}
		}else {
			Log.W("VersionMgr.CheckVersion ServerResVersion not exist!");
			return -1;
		}
	}

	public static void ParseVersionFile(String content, Dictionary<string, string> dict) {
		if (content == null || content.Length == 0) {
			return;
		}
		// Splits on '\n' only and keeps lines with exactly one comma. A trailing '\r' stays in the
		// value, and a repeated name makes Dictionary.Add throw.
		string[] lines = content.Split('\n');
		foreach (string line in lines) {
			string[] tmp = line.Split(',');
			if (tmp != null && tmp.Length == 2) {
				dict.Add(tmp[0], tmp[1]);
			}
		}
	}

	/// <summary>
	/// Same line rules as ParseVersionFile, but only names are collected, and repeated names are
	/// kept.
	/// </summary>
	public static void ParseVersionFile2(String content, List<string> filelist) {
		if (content == null || content.Length == 0) {
			return;
		}
		string[] lines = content.Split('\n');
		foreach (string line in lines) {
			string[] tmp = line.Split(',');
			if (tmp != null && tmp.Length == 2) {
				filelist.Add(tmp[0]);
			}
		}
	}

}
