/*
 * Builds the paths and URLs that the asset-bundle and version code reads from, and does the file
 * work on them: appending log lines, keeping a JSON cache under persistentDataPath, and listing a
 * folder. All members are static. Init stores the document path in documentPath so the log writers
 * can reuse it. Both log writers build their file path in the one shared logStr buffer, so two log
 * writes must not run at the same time.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class FileMgr {

	/// <summary>
	/// Scratch buffer shared by both log writers; each write clears it first, and 225 is only its
	/// starting capacity.
	/// </summary>
	private static System.Text.StringBuilder logStr = new System.Text.StringBuilder(string.Empty, 225);
	private static string documentPath = string.Empty;

	public static string GetAssetbundlesPath()
	{		
		string path = null;
		// On Android, dataPath is the package file, and "!/assets/" names the assets folder inside
		// it, so this result is only usable inside the jar: URL that GetAssetbundlesURL builds.
		path = Application.dataPath + "!/assets" + "/";
		return path;
	}
	
	
	public static string GetAssetbundlesURL()
	{
		string path = GetAssetbundlesPath();
		path = "jar:file://" + path;
		return path;
	}
	
	
	public static string GetAssetbundlesDocumentPathURL()
	{
		string path = GetUserDocumentPath();
		path = "file://" + path;
		return path;
	}
	
	public static string GetAssetbundlesWWWURL()
	{
		string path = GetAssetbundlesURL();
		return path;
	}
	
	public static string GetUserDocumentPath()
	{
		string path = null;
		// Always uses the Android path. The result ends in a separator, so callers append file
		// names straight onto it.
		path = GetAndroidDocumentsPath();
		return path;
	}

	public static bool Exists(string file_path) {
		bool isExists = false;
		isExists = File.Exists(file_path);
		return isExists;
	}

	
	private static string GetiPhoneDocumentsPath()
	{
		return Application.persistentDataPath + "//";
	}
	
	private static string GetAndroidDocumentsPath()
	{
		return Application.persistentDataPath + "//";
	}
	
	private static string GetWindowsDocumentsPath()
	{
		string path = Application.dataPath + "/../";
		return path;
	}
	
	public static void Init()
	{
		// Until this runs, documentPath is empty and every log write works out the path again.
		documentPath = GetUserDocumentPath();
	}
	
	
	public static bool WriteToLogFile(string fileContent)
	{
		string path = string.Empty;

		// The length test sends the empty, not-yet-initialised value to the fallback.
		if(documentPath.Length > 1) {
			path = documentPath;
		}else {
			path = GetUserDocumentPath();
		}

		// Rebuilds the path from scratch, giving documentPath + "Log" for the folder and then +
		// "/outLog.txt" for the file.
		logStr.Remove(0, logStr.Length);
		logStr.Append(path);
		logStr.Append("Log");

		// The folder has to exist first, or CreateText would throw and the call would return
		// false.
		if(!Directory.Exists(logStr.ToString()))
		{
			Directory.CreateDirectory(logStr.ToString());
		}
		
		logStr.Append("/outLog.txt");

		bool result = true;
		try
		{
			var tempFile = new FileInfo(logStr.ToString());
			StreamWriter fileWriter;
			// A new file is created and an existing one is appended to, so lines pile up across
			// runs.
			if (!tempFile.Exists)
			{
				fileWriter = tempFile.CreateText();
			}else {
				fileWriter = tempFile.AppendText();
			}

			fileWriter.WriteLine(fileContent);
			fileWriter.Close();
			fileWriter.Dispose();

		}
		catch (Exception ex)
		{
			var tempstring = ex.Message;
			// Any I/O failure is reported only as false; the caller gets no details.
			result = false;
		}
		return result;
	}

	
	//guideLog_dayOfYear
	public static bool WriteGuideLogFile(string fileContent)
	{
		string path = string.Empty;

		if(documentPath.Length > 1) {
			path = documentPath;
		}else {
			path = GetUserDocumentPath();
		}

		logStr.Remove(0, logStr.Length);
		logStr.Append(path);
		logStr.Append("Log");
		
		if(!Directory.Exists(logStr.ToString()))
		{
			Directory.CreateDirectory(logStr.ToString());
		}
		
		// One file per day of the year: on day 45 this is guideLog_45.txt. The same day in a later
		// year appends to that same file.
		logStr.Append("/guideLog_" + DateTime.Now.DayOfYear + ".txt");
		
		bool result = true;
		try
		{
			var tempFile = new FileInfo(logStr.ToString());
			StreamWriter fileWriter;
			if (!tempFile.Exists)
			{
				fileWriter = tempFile.CreateText();
			}else {
				fileWriter = tempFile.AppendText();
			}
			
			fileWriter.WriteLine(fileContent);
			fileWriter.Close();
			fileWriter.Dispose();
			
		}
		catch (Exception ex)
		{
			var tempstring = ex.Message;
			result = false;
		}
		return result;
	}

	//cache
	public static string CacheFileDir (string cacheType = "")
	{
		// An empty cacheType gives persistentDataPath/cache// and the folder is created on demand,
		// so callers never have to create it.
		string dir = UnityEngine.Application.persistentDataPath + "/cache/" + cacheType + "/";
		if (!Directory.Exists (dir)) {
			Directory.CreateDirectory (dir);
		}
		return dir;
	}
	
	public static string CacheFilePath (string cacheType = "", string fileCacheBreaker = "")
	{
		// For example, cacheType "shop" and fileCacheBreaker "v3" give
		// persistentDataPath/cache/shop/v3.json.
		return FileMgr.CacheFileDir (cacheType) + fileCacheBreaker + ".json";
	}
	
	public static bool CacheFileExists (string filePath)
	{
		return File.Exists (filePath);
	}
	
	public static bool WriteToCacheFile (string cacheType, string filePath, string fileContent)
	{
		try {
			// Clears every file in that type's folder before writing, so each cache type keeps one
			// file at most; if the clearing throws, nothing is written.
			FileMgr.CleanCacheDir (FileMgr.CacheFileDir (cacheType));
			File.WriteAllText (filePath, fileContent, System.Text.Encoding.UTF8);
			return true;
		} catch (Exception) {
			return false;
		}
	}

	public static string ReadAllText(string filePath){
		return File.ReadAllText(filePath, System.Text.Encoding.UTF8);
	}
	
	public static bool CleanCacheDir (string cacheDir)
	{
		try {
			// Only files directly in cacheDir are deleted; subfolders stay.
			string[] files = Directory.GetFiles (cacheDir);
			foreach (string f in files) {
				File.Delete (f);
			}
			return true;
		} catch (Exception) {
			return false;
		}
	}
	
	public static bool CleanCache ()
	{
		try {
			DirectoryInfo cacheDir = new DirectoryInfo (UnityEngine.Application.persistentDataPath + "/cache/");
			if (cacheDir.Exists) {
				// Recursive delete of the whole cache tree; a missing folder still counts as
				// success.
				cacheDir.Delete (true);
			}
			return true;
		} catch {
			return false;
		}
	}
	
	public static bool CleanAllCache ()
	{
		try {
			DirectoryInfo cacheDir = new DirectoryInfo (UnityEngine.Application.persistentDataPath);
			if (cacheDir.Exists) {
				// Deletes all of persistentDataPath, including version.txt, downloaded resources,
				// logs and the cache.
				cacheDir.Delete (true);
			}
			return true;
		} catch {
			return false;
		}
	}

	/// <summary>
	///  获取文件夹下所有文件的文件名
	/// </summary>
	/// <param name="folderFullName">文件夹目录</param>
	public static List<string> GetAllFileName(string folderFullName)
	{
		List<string> listContent=new List<string> ();

		DirectoryInfo dir = new DirectoryInfo(folderFullName);

		// GetFiles throws if the folder is missing; only bare names are returned, without the
		// folder path.
		FileInfo[] files = dir.GetFiles();
		foreach (FileInfo file in files)
		{
			listContent.Add(file.Name);
		}
		return listContent;
	}


}
