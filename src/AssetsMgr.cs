/*
 * Manages asset bundles for a Unity game: on first launch it copies every bundle from the packaged
 * assets URL into the user document folder, and afterwards it serves queued load requests from a
 * cache of opened bundles. Callers enqueue a LoadTask through GetAsset or GetAudioAsset, and
 * Update starts one loadAssetTask coroutine at a time, guarded by isLoading. Each task opens the
 * bundle from the document folder if a copy exists there, or else through Unity's versioned
 * download cache, and stores it in mBundlesLoaded. A typed loader then runs, chosen by the
 * callback's delegate type. A repeating timer unloads bundles that have been idle too long.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class AssetsMgr : MonoBehaviour
{
	/// <summary>
	/// Signature for the callbacks of CopyAssetBundle; on failure the WWW is still passed so its
	/// error text can be read.
	/// </summary>
	public delegate void HandleFinishCopy(WWW www, string fileName, bool isSucceed);
	/// <summary>
	/// Single-flight flag: set in Update when a task starts, and cleared on every exit path of
	/// loadAssetTask so the queue can move on.
	/// </summary>
	private bool isLoading = false;
	/// <summary>
	/// Cache of opened bundles keyed by bundle name; entries leave through InvokeReleaseGC,
	/// ClearAssetsbundle or the load-all GameObject loader.
	/// </summary>
	private Dictionary<string, BundleInstance> mBundlesLoaded = new Dictionary<string, BundleInstance>();
	/// <summary>
	/// Pending load requests, served first in first out, one per Update at most.
	/// </summary>
	private Queue<LoadTask> mTasks = new Queue<LoadTask>();
    /// <summary>
    /// Gate for the task queue, set by the update-finished event or by polling VersionMgr in
    /// Update.
    /// </summary>
    private bool isUpdateFileFinished = false;
    private float nextGCTime = 0;
	/// <summary>
	/// Used both as the period of the GC timer and as the idle time, in seconds, after which a
	/// cached bundle is unloaded.
	/// </summary>
	static readonly int DURATION_FOR_GC = 300;

    /// <summary>
    /// Bundle file names still to copy on first run; CopyALLAssetBundle consumes it from the front.
    /// </summary>
    private List<string> LocalResVersion = null;
    public bool firstRun = false;

	/// <summary>
	/// Set by the first AssetsMgr to run Awake; stays null until then.
	/// </summary>
	static AssetsMgr m_Instance = null;
	public static AssetsMgr Instance
	{
		get
		{
			return m_Instance;
		}
	}

	void Awake()
	{
        // A later AssetsMgr does not replace the stored instance, but it still runs the rest of
        // Awake.
        if(m_Instance == null)
        {
            m_Instance = this;
        }

		// The IsInvoking check keeps the repeating GC timer from being started twice on this
		// component.
		if(!IsInvoking("InvokeReleaseGC"))
		{
			nextGCTime = Time.realtimeSinceStartup + DURATION_FOR_GC;
			InvokeRepeating("InvokeReleaseGC", DURATION_FOR_GC, DURATION_FOR_GC);
		}

        //调试信息
        int startGameTimes = 0;
        // PlayerPrefs.GetInt returns 0 when the key is absent, so the first launch logs 1.
        startGameTimes = PlayerPrefs.GetInt("startGameTimes");
        startGameTimes += 1;

        PlayerPrefs.SetInt("startGameTimes", startGameTimes);
        Log.W("AssetsMgr Awake() startGameTimes:{0}", startGameTimes);

        string userDocumentPath = FileMgr.GetUserDocumentPath();
        string abURL = FileMgr.GetAssetbundlesURL();

        // The versioned copy-list file in the document folder marks a finished copy;
        // OnCopyABFileFinished writes it only after every bundle has been copied, so an
        // interrupted copy runs again on the next launch.
        if (!FileMgr.Exists(userDocumentPath + copyFiles))
        {
            firstRun = true;
            CopyFile();
        }
        else
        {
		    // Bundles are already in place, so the copy-finished event is raised at once.
		    EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_CopyFileFinish, true));
        }

		// The copy coroutines finish on later frames, so the event raised when CopyALLAssetBundle
		// ends reaches OnCopyABFileFinished registered here.
		EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_UpdateFileFinish, OnUpdateFileFinished);
		EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_CopyFileFinish, OnCopyABFileFinished);
	}
	
    /// <summary>
    /// Instance field initializers run before Awake, so the name is ready when Awake reads it.
    /// </summary>
    string copyFiles = VersionMgr.VERSION + "_copyFile.txt";
    /// <summary>
    /// Starts the first-run copy: the list file is downloaded but not written, and its text is
    /// parsed into LocalResVersion before the per-bundle copies begin.
    /// </summary>
    public void CopyFile()
    {
        // A fresh list each call, so parsing only fills it with this run's file names.
        LocalResVersion = new List<string>();

        //拷贝资源文件
        string sourceFilePath = FileMgr.GetAssetbundlesURL();
        StartCoroutine(CopyAssetBundle(sourceFilePath, copyFiles, delegate(WWW www, string filename, bool isSucceed)
        {
            if (isSucceed)
            {
                VersionMgr.ParseVersionFile2(www.text, LocalResVersion);
                Log.W("AssetsMgr Awake() Copy  LOCAL VersionFile succeed!!! copyFiles:{0}", sourceFilePath + copyFiles);
                CopyALLAssetBundle();
            }
            else
            {
                // On failure LocalResVersion stays empty and no copy-finished event is raised.
                Log.E("AssetsMgr Awake() Copy  LOCAL VersionFile error!!! copyFiles:{0}", sourceFilePath + copyFiles);
            }
        }, false));
    }

	/// <summary>
	/// asset/res目录下ab拷贝到document目录下 完成后的回调
	/// </summary>
	/// <param name="e"></param>
    void OnCopyABFileFinished(CoreEvent<bool> e)
	{
		// The list file is fetched again and, with writeFile true, saved into the document folder,
		// creating the marker that Awake checks; no callback follows.
		Log.W("AssetsMgr OnCopyABFileFinished:  true");
		
		// 拷贝
		StartCoroutine(CopyAssetBundle(FileMgr.GetAssetbundlesURL(), copyFiles, null, true));
    }

    /// <summary>
    /// Copies the bundles one at a time by calling itself again from each copy's success callback.
    /// For example, with the list [a, b] it copies a, then b, then finds the list empty and raises
    /// the copy-finished event.
    /// </summary>
    void CopyALLAssetBundle()
    {
		// 拷贝完了asset/res下所有ab到document
        if (LocalResVersion.Count == 0)
        {
            Log.W("CopyALLAssetBundle() Copy  Copy ALL AssetBundle succeed!!!");
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_CopyFileFinish, true));
            return;
        }
        // The head is removed before the copy starts, so a failed file is not retried in this run.
        string file = LocalResVersion[0];
        LocalResVersion.RemoveAt(0);
        {
            Log.W("CopyALLAssetBundle() Copy  Copy ALL AssetBundle LocalResVersion Count:{0}, copy file name:{1}", LocalResVersion.Count, file);
            string filePath = FileMgr.GetAssetbundlesURL();
            StartCoroutine(CopyAssetBundle(filePath, file, delegate(WWW www, string filename, bool isSucceed)
            {
                if (isSucceed)
                {
                    Log.W("CopyALLAssetBundle() Copy  LOCAL VersionFile succeed!!! copyFiles:{0}", filePath + file);
                    CopyALLAssetBundle();
                }
                else
                {
                    // A failed copy ends the chain here, so the copy-finished event is not raised.
                    Log.E("CopyALLAssetBundle() Copy  LOCAL VersionFile error!!! copyFiles:{0}", filePath + file);
                }
            }, true));
        }
    }

    /// <summary>
    /// Downloads url + fileName and, when writeFile is true, saves the bytes under the same file
    /// name in the user document folder before calling finishFun.
    /// </summary>
    IEnumerator CopyAssetBundle(string url, string fileName, HandleFinishCopy finishFun, bool writeFile = true)
    {
        Log.W("AssetsMgr.CopyAssetBundle url:{0}, fileName:{1}", url, fileName);
        WWW www = new WWW(url + fileName);

        // Yielding on the WWW suspends the coroutine until the request completes.
        yield return www;

        if (www != null && www.error == null)
        {
            string updatefilePath = FileMgr.GetUserDocumentPath() + fileName;
            Log.W("AssetsMgr.CopyAssetBundle :  UserDocumentPath:{0}", updatefilePath);

            if (writeFile)
            {
                // FileMode.Create replaces any existing file of the same name, so a rerun
                // overwrites partial copies.
                FileStream fileStream = new FileStream(updatefilePath, FileMode.Create);
                fileStream.Write(www.bytes, 0, www.bytes.Length);
                fileStream.Flush();
                fileStream.Close();
                Log.W("AssetsMgr.CopyAssetBundle :  copy AssetBundle succeed!!!!www.bytes.Length:{0}", www.bytes.Length);
            }

            if (finishFun != null)
            {
                // Reached only after the write, so a success callback can rely on the file
                // existing.
                finishFun(www, fileName, true);
            }
        }
        else
        {
            if (finishFun != null)
            {
                finishFun(www, fileName, false);
            }
            Log.E("AssetsMgr.CopyAssetBundle www error:{0}", www.error);
        }
    }

	//一旦scene中依赖的资源文件加载完毕后，则开始游戏
	private void OnUpdateFileFinished(CoreEvent<bool> e)
	{
	    // A false event sets the flag back and stops new tasks from starting until it is set
	    // again.
	    if(e.Data)
        {
		    Log.W("AssetsMgr OnUpdateFileFinished:  true");
            isUpdateFileFinished = true;
        }
        else
        {
            Log.W("AssetsMgr OnUpdateFileFinished:  false");
            isUpdateFileFinished = false;
        }
	}

	/// <summary>
	/// Every request made here uses the bgm.ab bundle, with assetName as the single asset to load
	/// from it; null or empty names are dropped without a callback.
	/// </summary>
	public void GetAudioAsset(string assetName, AudioClipLoadedCallback callback)
	{
        if (assetName == null || assetName == string.Empty) { return; }
		string bundleName = string.Format("bgm.ab", assetName);
		LoadTask task = new LoadTask(bundleName, new string[]{assetName}, callback);
		mTasks.Enqueue(task);
	}
	
	/// <summary>
	/// The GetAsset overloads only enqueue; loading happens later through Update, and the delegate
	/// type of the callback chooses which loader loadAssetTask runs.
	/// </summary>
	public void GetAsset(GameObjectLoadedCallback callback, string bundleName, params string[] assetNames)
	{
		LoadTask task = new LoadTask(bundleName, assetNames, callback);
		
		mTasks.Enqueue(task);
	}


	public void GetAsset(TextureLoadedCallback callback, string bundleName, params string[] textures)
	{
		LoadTask task = new LoadTask(bundleName, textures, callback);
		
		mTasks.Enqueue(task);
	}

	public void GetAsset(AudioClipLoadedCallback callback, string bundleName, params string[] audioclips)
	{
		LoadTask task = new LoadTask(bundleName, audioclips, callback);
		
		mTasks.Enqueue(task);
	}

	public void GetAsset(FontLoadedCallback callback, string bundleName, params string[] fonts)
	{
		LoadTask task = new LoadTask(bundleName, fonts, callback);
		
		mTasks.Enqueue(task);
	}

	public void GetAsset(TextAssetLoadedCallback callback, string bundleName, params string[] texts)
    {
        LoadTask task = new LoadTask(bundleName, texts, callback);
		
		mTasks.Enqueue(task);
    }

	/// <summary>
	/// No asset names are given here; the sprite loader takes every Sprite in the bundle.
	/// </summary>
	public void GetAsset(SpriteLoadedCallback callback, string bundleName)
    {
        LoadTask task = new LoadTask(bundleName, callback);
		
		mTasks.Enqueue(task);
    }

	public void GetAsset(UIAtlasLoadedCallback callback, string bundleName, params string[] texts)
	{
		LoadTask task = new LoadTask(bundleName, texts, callback);
		
		mTasks.Enqueue(task);
	}

	/// <summary>
	/// Opens or reuses the bundle, then calls the loader that matches the callback's exact delegate
	/// type. On a download error it logs, clears isLoading and ends without calling the callback.
	/// </summary>
	IEnumerator loadAssetTask(string bundleName, string[] assetNames, Delegate callback)
	{
		BundleInstance bundleIns = null;
		Type type = callback.GetType();

		if(!mBundlesLoaded.ContainsKey(bundleName))
		{
			WWW www = null;
			string localResPath = FileMgr.GetUserDocumentPath() + bundleName;
            // Bundles in the document folder are read through a URL form of that path, while the
            // Exists check uses the plain file path.
            string userDocumentURL = FileMgr.GetAssetbundlesDocumentPathURL();
			string localResURL = userDocumentURL + bundleName;
			if(FileMgr.Exists(localResPath))
			{
                Log.W("AssetsMgr.loadAssetTask bundleName:{0} Exist!!", localResPath);
                www = new WWW(localResURL);
                yield return www;

				if(www.error == null)
				{
					bundleIns = new BundleInstance(www.assetBundle);
					// Only successfully opened bundles are cached, so a failed name is tried again
					// on the next request.
					mBundlesLoaded.Add(bundleName, bundleIns);
					www.Dispose();
					www = null;
				}
				else {
                	if(assetNames != null && assetNames.Length > 0)
					    Log.E("[ GetAsset ]:error:{1}, path:{0}. {2}.", localResURL, www.error, assetNames[0]);
                    else
					    Log.E("[ GetAsset ]:error:{1}, path:{0}.", localResURL, www.error);
					isLoading = false;
					yield break;
				}
			}
			else
			{
				string url = string.Format("{0}{1}", FileMgr.GetAssetbundlesURL() , bundleName);
				Log.W("AssetsMgr.loadAssetTask bundleName:{0} not Exist!! use WWW!! GetAssetbundlesURL:{1}  LoadFromCacheOrDownload,  VersionMgr.ASSETS_VERSION:{2}", localResPath, url, VersionMgr.ASSETS_VERSION);
				// LoadFromCacheOrDownload keys Unity's cache on the URL and ASSETS_VERSION, so a
				// new version number makes the bundle download again.
				www = WWW.LoadFromCacheOrDownload(url, VersionMgr.ASSETS_VERSION);
				yield return www;
				if(www.error == null)
				{
					bundleIns = new BundleInstance(www.assetBundle);
					mBundlesLoaded.Add(bundleName, bundleIns);
					www.Dispose();
					www = null;
				}
				else {
                	if(assetNames != null && assetNames.Length > 0)
					    Log.E("[ GetAsset ]:error:{1}, path:{0}. {2}.", url, www.error, assetNames[0]);
                    else
					    Log.E("[ GetAsset ]:error:{1}, path:{0}.", url, www.error);

					isLoading = false;
					yield break;
				}
			}
		}
		else
		{
			bundleIns = mBundlesLoaded[bundleName];
		}
		
		// On this branch each matching callback type gets null instead of a list.
		if(bundleIns == null)
		{
			// This check is separate from the chain below, so both are tested for every callback.
			if(type == typeof(AssetsCallback<GameObject>))
			{
				callback.DynamicInvoke(new object[1]{null});
			}

            if (type == typeof(GameObjectLoadedCallback))
			{
				callback.DynamicInvoke(new object[1] { null });
			}
			else if(type == typeof(TextureLoadedCallback))
			{
				callback.DynamicInvoke(new object[1] { null });
			}
			else if(type == typeof(AudioClipLoadedCallback))
			{
				callback.DynamicInvoke(new object[1]{null});
			}
			else if(type == typeof(FontLoadedCallback))
			{
				callback.DynamicInvoke(new object[1]{null});
			}
			else if(type == typeof(TextAssetLoadedCallback))
			{
				callback.DynamicInvoke(new object[1]{null});
			}
			else if(type == typeof(SpriteLoadedCallback))
			{
				callback.DynamicInvoke(new object[1]{null});
			}
			else if(type == typeof(UIAtlasLoadedCallback))
			{
				callback.DynamicInvoke(new object[1]{null});
			}
			isLoading = false;
		}
		else {
			// Stamp read by InvokeReleaseGC to decide which bundles are idle.
			bundleIns.LastUsedTime = Time.realtimeSinceStartup;

			Type tmp = callback.GetType();
	        try
	        {
				// Delegate types are compared exactly; a callback of any type not listed gets no
				// call, though isLoading is still cleared.
				if(tmp == typeof(AssetsCallback<GameObject>))
				{
					AssetsCallback<GameObject> ca = callback as AssetsCallback<GameObject>;
					// With no names, every GameObject in the bundle is instantiated and the bundle
					// is then unloaded and dropped from the cache.
					if(assetNames == null || assetNames.Length <= 0)
						ca(loadGameObjects(bundleIns, bundleName));
					else
						ca(loadGameObjects(bundleIns, assetNames, bundleName));
				}
				else if(tmp == typeof(AssetsCallback<Texture2D>))
				{
					AssetsCallback<Texture2D> ca = callback as AssetsCallback<Texture2D>;
					ca(loadTextures(bundleIns, assetNames, bundleName));
				}
				
				if(tmp == typeof(GameObjectLoadedCallback))
				{
					GameObjectLoadedCallback ca = callback as GameObjectLoadedCallback;
					if(assetNames == null || assetNames.Length <= 0)
						ca(loadGameObjects(bundleIns, bundleName));
					else
						ca(loadGameObjects(bundleIns, assetNames, bundleName));
				}
				else if(tmp == typeof(TextureLoadedCallback))
				{
					TextureLoadedCallback ca = callback as TextureLoadedCallback;
					ca(loadTextures(bundleIns, assetNames, bundleName));
				}
				else if(tmp == typeof(AudioClipLoadedCallback))
				{
					AudioClipLoadedCallback ca = callback as AudioClipLoadedCallback;
					ca(loadAudioClips(bundleIns, assetNames, bundleName));
				}
				else if(tmp == typeof(FontLoadedCallback))
				{
					FontLoadedCallback ca = callback as FontLoadedCallback;
					ca(loadFonts(bundleIns, assetNames, bundleName));
				}
				else if(tmp == typeof(TextAssetLoadedCallback))
				{
					TextAssetLoadedCallback ca = callback as TextAssetLoadedCallback;
					ca(loadTextAssets(bundleIns, assetNames, bundleName));
				}
				else if(tmp == typeof(SpriteLoadedCallback))
				{
					SpriteLoadedCallback ca = callback as SpriteLoadedCallback;
					ca(loadSpriteAssets(bundleIns, bundleName));
				}
				else if(tmp == typeof(UIAtlasLoadedCallback))
				{
					UIAtlasLoadedCallback ca = callback as UIAtlasLoadedCallback;
					ca(loadUIAtlasAssets(bundleIns, assetNames, bundleName));
				}
	        }
	        catch(Exception e)
	        {
	            // An exception from a loader or from the caller's callback is logged and not
	            // rethrown, so the coroutine still ends normally.
	            Debug.LogException(e);
	        }
	        finally
	        {
	            // The finally block clears isLoading even when the callback throws, so the queue
	            // is not stuck.
	            isLoading = false;
	        }
		}
    }

    /// <summary>
    /// Loads prefabs by path with Resources.LoadAssetAtPath; for example, assetPath
    /// "Assets/Prefabs/" and name "Hero" give "Assets/Prefabs/Hero.prefab".
    /// </summary>
    List<GameObject> loadGameObjects(string[] assetNames, string assetPath)
    {
        List<GameObject> objects = new List<GameObject>();
		for(int i=0; i<assetNames.Length; i++)
		{
			string assetName = assetNames[i];
			string fullPath = assetPath + assetName + ".prefab";
			try
			{
				
				GameObject go = GameObject.Instantiate(Resources.LoadAssetAtPath(fullPath,typeof(GameObject))) as GameObject;
				go.name = assetName;
				objects.Add(go);
			}
			catch
			{
				// A missing prefab makes Instantiate or the name assignment throw, and that name
				// is skipped, so the list can be shorter than assetNames.
				Log.E("[ loadGameObjects ] Failed. No asset {0} in assetPath:{1}.", assetName, assetPath);
			}
		}
        return objects;
    }
	
	/// <summary>
	/// Instantiates each named asset from the bundle, or from Resources when bundle is null; failed
	/// names are skipped, so list positions need not match assetNames.
	/// </summary>
	List<GameObject> loadGameObjects(BundleInstance bundle, string[] assetNames, string bundleName)
    {
        List<GameObject> objects = new List<GameObject>();
		for(int i=0; i<assetNames.Length; i++)
		{
			string assetName = assetNames[i];
			try 
			{
				GameObject go;
				if (bundle != null)
					go = GameObject.Instantiate(bundle.Instance.Load(assetName)) as GameObject;
				else
					go = GameObject.Instantiate(Resources.Load(assetName)) as GameObject;
				// Renaming to the asset name drops the "(Clone)" suffix that Instantiate adds.
				go.name = assetName;
				objects.Add(go);
				
			}
			catch
			{
				Log.E("[ loadGameObjects ] Failed. No asset {0} in bundle:{1}.", assetName, bundleName);
			}
		}
        return objects;
    }

	List<GameObject> loadGameObjects(BundleInstance bundle, string bundleName)
	{
		List<GameObject> objects = new List<GameObject>();

		GameObject go;
		UnityEngine.Object[] asset = bundle.Instance.LoadAll();
        for(int i=0; i<asset.Length; i++)
		{
			try
			{
				// Objects in the bundle that are not GameObjects are passed over without a log
				// entry.
				if(asset[i] is GameObject) 
				{
					go = GameObject.Instantiate(asset[i]) as GameObject;
					go.name = asset[i].name;
					objects.Add(go);
				}
			}
			catch
			{
				Log.E("[ loadGameObjects ] Failed. No asset {0} in bundle:{1}.", this.name, bundleName);
			}
        }
        // Unload(false) frees the bundle's data but keeps the instances made above. The
        // BundleInstance is then dropped from mBundlesLoaded so a later request loads it again.
        bundle.Instance.Unload(false);
        mBundlesLoaded.Remove(bundleName);
        return objects;
	}

	/// <summary>
	/// Unlike the typed loaders, a null bundle adds a null entry, so positions stay aligned with
	/// assetNames.
	/// </summary>
	List<UnityEngine.Object> loadObjects(BundleInstance bundle, string[] assetNames, string bundleName)
	{
		List<UnityEngine.Object> objects = new List<UnityEngine.Object>();
		for(int i=0; i<assetNames.Length; i++)
		{
			string assetName = assetNames[i];
			try 
			{
				UnityEngine.Object obj;
				if (bundle != null)
					obj = bundle.Instance.Load(assetName);
				else
					obj = null;
				objects.Add(obj);
			}
			catch
			{
				Log.E("[ loadGameObjects ] Failed. No asset {0} in bundle:{1}.", assetName, bundleName);
			}
		}
		return objects;
	}

	/// <summary>
	/// A missing asset or one of another type gives null from the as cast, and setting its name
	/// throws; the catch logs at D level and skips it.
	/// </summary>
	List<Texture2D> loadTextures(BundleInstance bundle, string[] assetNames, string bundleName)
	{
		List<Texture2D> textures = new List<Texture2D>();
		for(int i=0; i<assetNames.Length; i++)
		{
			string assetName = assetNames[i];
			try 
			{
				Texture2D texture;
				if (bundle != null)
					texture = bundle.Instance.Load(assetName) as Texture2D;
				else
					texture = Resources.Load(assetName) as Texture2D;
				texture.name = assetName;
				textures.Add(texture);
			}
			catch
			{
				Log.D("[ loadTextures ] Failed. No asset {0} in bundle:{1}.", assetName, bundleName);
			}
		}
		return textures;
	}

	/// <summary>
	/// Works like loadTextures, for AudioClip assets.
	/// </summary>
	List<AudioClip> loadAudioClips(BundleInstance bundle, string[] assetNames, string bundleName) {
		List<AudioClip> clips = new List<AudioClip>();
		for(int i=0; i<assetNames.Length; i++)
		{
			string assetName = assetNames[i];
			try {
				AudioClip texture;
				if(bundle != null)
				    texture = bundle.Instance.Load(assetName) as AudioClip;
				else
				    texture = Resources.Load(assetName) as AudioClip;
				texture.name = assetName;
				clips.Add(texture);
			}
			catch
			{
				Log.E("[ loadAudioClips ] Failed. No asset {0} in bundle:{1}.", assetName, bundleName);
			}
		}
		return clips;
	}

	/// <summary>
	/// Works like loadTextures, for Font assets, logging at D level.
	/// </summary>
	List<Font> loadFonts(BundleInstance bundle, string[] assetNames, string bundleName) {
		List<Font> fonts = new List<Font>();
		for (int i = 0; i < assetNames.Length; i++) {
			string assetName = assetNames[i];
			try {
				Font font; 
				if (bundle != null)
					font = bundle.Instance.Load(assetName) as Font;
				else
					font = Resources.Load(assetName) as Font;
				font.name = assetName;
				fonts.Add(font);
			} catch {
				Log.D("[ loadFonts ] Failed. No asset {0} in bundle:{1}.", assetName, bundleName);
			}
		}
		return fonts;
	}

	/// <summary>
	/// Acts only when assetNames is empty: it loads every .csv file in assetPath through
	/// Resources.LoadAssetAtPath; with any names given it returns an empty list.
	/// </summary>
	List<TextAsset> loadTextAssets(string[] assetNames, string assetPath)
    {
        List<TextAsset> texts = new List<TextAsset>();
		if(assetNames.Length == 0)
		{
			foreach (string file in Directory.GetFiles(assetPath,"*.csv"))
			{
				string fileName = file.Substring(14);
				// Cuts the four characters of ".csv" so the asset is named without its extension.
				string fileNameWithoutEx = fileName.Substring(0,fileName.Length - 4);
				try
				{
					TextAsset text = GameObject.Instantiate(Resources.LoadAssetAtPath(file,typeof(TextAsset))) as TextAsset;
					text.name = fileNameWithoutEx;
					texts.Add(text);
				}
				catch
				{
					Log.E("[ loadTextAssets ] Failed. No asset {0} in assetPath:{1}.", fileName, assetPath);
				}
			}
		}
        return texts;
    }

	/// <summary>
	/// With no names it returns every object in the bundle cast to TextAsset; an object of another
	/// type is added as null. With names it loads each one and skips failures.
	/// </summary>
	List<TextAsset> loadTextAssets(BundleInstance bundle, string[] assetNames, string bundleName)
	{
		List<TextAsset> texts = new List<TextAsset>();
		if(assetNames.Length == 0)
		{
			try
			{
				UnityEngine.Object[] asset = bundle.Instance.LoadAll();
				if(asset.Length > 0)
				{
					for(int i=0; i<asset.Length; i++)
					{
						TextAsset text = asset[i] as TextAsset;
						texts.Add(text);
					}
				}
			}
			catch
			{
				Log.E("[ loadTextAssets ] Failed. No asset {0} in bundle:{1}.", this.name, bundleName.Length);
			}
		}
		else
		{
	        for(int i=0; i<assetNames.Length; i++)
			{
				string assetName = assetNames[i];
				try
				{
					TextAsset text;
					if (bundle != null)
						text = bundle.Instance.Load(assetName) as TextAsset;
					else
						text = Resources.Load(assetName) as TextAsset;
					text.name = assetName;
					texts.Add(text);
				}
				catch
				{
					Log.E("[ loadTextAssets ] Failed. No asset {0} in bundle:{1}.", assetName, bundleName);
				}
	        }
		}
        
        return texts;
	}

	/// <summary>
	/// Takes every Sprite in the bundle with no filtering by name; a null bundle gives an empty
	/// list.
	/// </summary>
	List<Sprite> loadSpriteAssets(BundleInstance bundle, string bundleName)
	{
		List<Sprite> textures = new List<Sprite>();
        try
		{
			if (bundle != null)
			{
				UnityEngine.Object[] asset = bundle.Instance.LoadAll(typeof(Sprite));
				foreach(var t in asset)
				{
					Sprite sp = t as Sprite;
					textures.Add(sp);
				}
			}
		}
		catch
		{
			Log.E("[ loadTextAssets ] Failed. No asset {0} in bundle:{1}.", this.name, bundleName);
		}
		return textures;
	}
	
	/// <summary>
	/// Works like the bundle version of loadTextAssets, but LoadAll and Load are filtered to the
	/// UIAtlas type.
	/// </summary>
	List<UIAtlas> loadUIAtlasAssets(BundleInstance bundle, string[] assetNames, string bundleName)
	{
		List<UIAtlas> UIAtlas = new List<UIAtlas>();
		if(assetNames.Length == 0)
		{
			try
			{
				UnityEngine.Object[] atlas = bundle.Instance.LoadAll(typeof(UIAtlas));
				if(atlas.Length > 0)
				{
					for(int i=0; i<atlas.Length; i++)
					{
						UIAtlas k = atlas[i] as UIAtlas;
						UIAtlas.Add(k);
					}
				}
			}
			catch
			{
				Log.E("[ loadAtlasAssets ] Failed. No asset {0} in bundle:{1}.", this.name, bundleName.Length);
			}
		}
		else
		{
	        for(int i=0; i<assetNames.Length; i++)
			{
				string assetName = assetNames[i];
				try
				{
					UIAtlas atlas;
					if (bundle != null)
						atlas = bundle.Instance.Load(assetName, typeof(UIAtlas)) as UIAtlas;
					else
						atlas = Resources.Load(assetName) as UIAtlas;
					atlas.name = assetName;
					UIAtlas.Add(atlas);
				}
				catch
				{
					Log.E("[ loadAtlasAssets ] Failed. No asset {0} in bundle:{1}.", assetName, bundleName);
				}
	        }
		}
		return UIAtlas;
	}
	
	/// <summary>
	/// Runs every DURATION_FOR_GC seconds and unloads bundles idle longer than that. For example, a
	/// bundle last used at 100 s is unloaded at a check at 450 s, since 350 is over 300.
	/// </summary>
	void InvokeReleaseGC()
	{
		float curTime = Time.realtimeSinceStartup;
		BundleInstance bundle;
		// Keys are gathered first because a Dictionary cannot be changed while it is being
		// enumerated.
		List<string> mNoUsedAssets = new List<string>();
		
		foreach(KeyValuePair<string , BundleInstance> pair in mBundlesLoaded)
		{
			bundle = pair.Value;
			if(curTime - bundle.LastUsedTime > DURATION_FOR_GC)
			{
				mNoUsedAssets.Add(pair.Key);
			}
		}
		
		for(int i=0; i<mNoUsedAssets.Count; i++)
		{
			bundle = mBundlesLoaded[mNoUsedAssets[i]];
			bundle.Unload();
			bundle = null;
			mBundlesLoaded.Remove(mNoUsedAssets[i]);
			bundle = null;
		}

		Log.W("AssetsMgr  InvokeReleaseGC");
		// The ReleaseMemory pass runs only after nextGCTime has passed, which limits it to once
		// per DURATION_FOR_GC seconds of real time.
		if(curTime > nextGCTime)
		{
			nextGCTime = Time.realtimeSinceStartup + DURATION_FOR_GC;
			UnityEngineExtends.ReleaseMemory();
		}
	}
	
	void Update()
	{
        // Polling VersionMgr opens the gate even when the update-finished event did not reach this
        // object.
        if (VersionMgr.Instance.updateFileSucceed)
        {
            if(!isUpdateFileFinished)
            {
                isUpdateFileFinished = true;
                Log.W("AssetsMgr Update  updateFileSucceed!!! start loading");
            }
        }
		if(VersionMgr.Instance.wait == false)
		{
            // Starts at most one task per frame, and only when none is running, so bundle loads
            // and callbacks happen one after another in request order.
            if (isUpdateFileFinished && !isLoading && mTasks.Count > 0)
			{
				isLoading = true;
				LoadTask task = mTasks.Dequeue();
				StartCoroutine(loadAssetTask(task.BundleName, task.AssetNames, task.Callback));
			}
		}
	}

	/// <summary>
	/// The key list is copied first so that entries can be removed while walking it. Afterwards the
	/// cache is empty.
	/// </summary>
	public void ClearAssetsbundle()
	{
		List<string> removeList = new List<string>(mBundlesLoaded.Keys);
		for(int i=0; i<removeList.Count; i++)
		{
			string s = removeList[i];
			mBundlesLoaded[s].Unload();
			mBundlesLoaded.Remove(s);
		}
		mBundlesLoaded = new Dictionary<string, BundleInstance>();
	}
}
