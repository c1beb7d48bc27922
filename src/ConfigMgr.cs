/*
 * Loads comma-separated text tables into nested dictionaries, keyed by table name, then row id,
 * then column header, and answers lookups against them. InitConfig must run first: it creates
 * fresh dictionaries, clears the ready flag and picks a language suffix from the Android locale.
 * OnCallBack fills the tables from the config bundle, sets the ready flag, then notifies the
 * loading screen and several other managers. OnCallBack2 adds the hot-update keyword table without
 * setting the flag. Keyword tables named differently from app_keywords plus the current suffix are
 * skipped, and getTable, getLine, getValue and get_All_key return null or empty text until the
 * ready flag is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 读表管理器
/// </summary>
public class ConfigMgr
{
	/// <summary>
	/// Created on first read of Instance; ResetData replaces it.
	/// </summary>
	private static ConfigMgr m_Instance;
	/// <summary>
	/// Becomes true only at the end of a successful OnCallBack pass, and InitConfig sets it back to
	/// false.
	/// </summary>
	private bool Initdone;
	/// <summary>
	/// Table name -&gt; row id (text of column 0) -&gt; column header -&gt; cell text.
	/// </summary>
	public Dictionary<string, Dictionary<string, Dictionary<string, string>>> ConfigDictionary;
	/// <summary>
	/// Per-table count from getData: number of split lines minus (linestart + 1).
	/// </summary>
	public Dictionary<string, int> ConfigLongthDictionary;
	/// <summary>
	/// Rows 0 to 2 are header rows, and data starts at index 3; getData reads the column names from
	/// row 1.
	/// </summary>
	private int linestart = 3;
	/// <summary>
	/// Column 0 is the row key, so it is used as the outer key and is not stored in the row
	/// dictionary.
	/// </summary>
	private int rowstart = 1;
	/// <summary>
	/// Only the first character is used as the separator.
	/// </summary>
	private string splitword = ",";

	/// <summary>
	/// Suffix appended to language-specific table names, e.g. app_keywords + "_cn". It stays "_cn"
	/// until GetApplicationSystemLanguage runs.
	/// </summary>
	public static string CurLangKey = "_cn";
	public static ConfigMgr Instance
	{
		get
		{
			if(m_Instance == null){
				m_Instance = new ConfigMgr();
			}
			return m_Instance;
		}
	}

	//获取当前系统语言种类
	public static void GetApplicationSystemLanguage()
	{
		// Reads the default java.util.Locale through Unity's Android bridge.
		// getDisplayLanguage(Locale.US) gives the language name in English, which is then parsed
		// as a SystemLanguage enum name.
		AndroidJavaClass jc = new AndroidJavaClass("java/util/Locale");
		AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getDefault");
		AndroidJavaObject jo2 = jc.GetStatic<AndroidJavaObject>("US");
		string systemLanguage = jo.Call<string>("getDisplayLanguage", jo2);
		string systemLanguage2 = jo.Call<string>("getLanguage");
		string systemCountry = jo.Call<string>("getCountry");
		Log.W("GetApplicationSystemLanguage   systemLanguage:{0},  systemCountry:{1}, systemLanguage2:{2}", systemLanguage, systemCountry, systemLanguage2);

		try
		{
			// Enum.Parse throws when the name matches no SystemLanguage member, and the catch then
			// picks "_en". Example: "Chinese" with country "TW" gives "_tw", and with "CN" gives
			// "_cn".
			SystemLanguage lang = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), systemLanguage);
			if (lang == SystemLanguage.Chinese)
			{
				if (systemCountry.Contains("TW") || systemCountry.Contains("HK"))
					CurLangKey = "_tw";
				else
					CurLangKey = "_cn";
			}
			else if (lang == SystemLanguage.English)
			{
				CurLangKey = "_en";
			}
			else if (lang == SystemLanguage.ChineseSimplified)
			{
				CurLangKey = "_en";
			}
			else
			{
				CurLangKey = "_en";
			}
		}
		catch
		{

			// Any parse failure falls back to the English suffix.
			CurLangKey = "_en";
		}
	}

	//延时加载
	public void DelayLoadConfig()
	{
	}

	//热更新
	public void LoadHotUpdateConfig()
	{
		// Resets both dictionaries and the ready flag, so earlier tables are dropped, and lookups
		// return null until OnCallBack runs again.
		InitConfig();

		List<TextAsset> assets = new List<TextAsset>();
		string name = "hotupdate_keywords";
		TextAsset asset = Resources.Load(name, typeof(TextAsset)) as TextAsset;
		// OnCallBack2 keys tables by TextAsset.name, so the name is set to match the requested
		// resource.
		asset.name=name;
		assets.Add(asset);
		OnCallBack2(assets);
	}

	/// <summary>
	/// Resources目录下每次都初始化
	/// </summary>
	public void InitConfig()
	{
		// The language is chosen here, before any callback runs, because both callbacks filter
		// keyword tables by CurLangKey.
		Initdone = false;
		ConfigDictionary = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
		ConfigLongthDictionary = new Dictionary<string, int>();
		GetApplicationSystemLanguage();

		Log.W("ConfigMgr InitConfig() CurLangKey:  {0}", CurLangKey);
	}

	/// <summary>
	/// AssetBundle目录下初始化，现在Resources和Assets目录下都需要初始化配置
	/// </summary>
	public void InitAssetConfig()
	{
		// OnCallBack receives the bundle's text assets as a list. InitConfig must have run first
		// so that ConfigDictionary exists.
		AssetsMgr.Instance.GetAsset(OnCallBack, "config.ab");
	}

	//hotupdate_keywords
	private void OnCallBack2(List<TextAsset> txts)
	{
		// A null list is logged and nothing is added.
		if(txts == null)
		{
			Log.E("No Config Data");
			return;
		}
		
		int i1=0;
		string s1 = string.Empty;
		try
		{
			string fileMatchName = "app_keywords";
			// With CurLangKey "_en", "app_keywords_en" is kept and "app_keywords_cn" is skipped;
			// names without "app_keywords" are kept.
			string localSameNameMatch = string.Format("{0}{1}", fileMatchName, CurLangKey);
			
			for(int i=0; i<txts.Count; i++)
			{
				i1 = i;
				s1 = txts[i].name;         //txts是多个表之和;     一个表转为一个大字典，然后再转为小的分字典

				if(txts[i].name.Contains(fileMatchName) && !txts[i].name.Equals(localSameNameMatch)) {   //忽略非当前包使用语言的keyword表
					continue;
				}
				
				// A name already loaded is skipped without a log, so the first copy wins.
				if(ConfigDictionary.ContainsKey(txts[i].name))
				{
					continue;
				}

				Dictionary<string, Dictionary<string, string>> d = getData(txts[i]);

				ConfigDictionary.Add(txts[i].name, d);
			}
		
		}
		catch (Exception ex)
		{
			// An exception ends the loop; tables added before index i1 stay in place.
			Log.E("表:{0} 第{1}报错,{2}", s1, i1, ex.Message);
		}
	}
	
	private void OnCallBack(List<TextAsset> txts)
	{
		if(txts == null)
		{
			Log.E("No Config Data");
			return;
		}
		
		int i1=0;
		string s1 = string.Empty;
		try
		{
			string fileMatchName = "app_keywords";
			string localSameNameMatch = string.Format("{0}{1}", fileMatchName, CurLangKey);
			
			for(int i=0; i<txts.Count; i++)
			{
				i1 = i;
				s1 = txts[i].name;         //txts是多个表之和;     一个表转为一个大字典，然后再转为小的分字典

				if(txts[i].name.Contains(fileMatchName) && !txts[i].name.Equals(localSameNameMatch)) {   //忽略非当前包使用语言的keyword表
					continue;
				}
				
				if(ConfigDictionary.ContainsKey(txts[i].name))
				{
					// Duplicate names are logged and skipped; the first copy is kept.
					Log.E("======初始化配置文件名称重复：{0} {1}======", txts[i].name, ConfigDictionary.Count);
					continue;
				}
				Dictionary<string, Dictionary<string, string>> d = getData(txts[i]);
				ConfigDictionary.Add(txts[i].name, d);
			}
			// Reached only if no table threw, so after a failure the lookups keep returning null
			// or empty.
			Initdone = true;
			UIMgr.Instance.SetLodingPlayStart(lodingState.ConfigLoadDone);
		}
		catch (Exception ex)
		{
			Log.E("表:{0} 第{1}报错,{2}", s1, i1, ex.Message);
		}

        // Runs after the try whether or not a table failed, so these managers start even when
        // Initdone is still false.
        EventSysteam.Raises_configLoadingOK();
		ItemMgr.Instance.ItemMgrInst();
		HeroMgr.Instance.HeroMgrInst();
		reserveServiceMgr.Instance.ResSerInst();
		GuideMgr.Instance.InstLableData();
	}

	private Dictionary<string, Dictionary<string, string>> getData(TextAsset binAsset)
	{
		// Lines are separated by CRLF pairs: each pair becomes '@' and the text is split on it.
		string[] lines = binAsset.text.Replace("\r\n","@").Split('@');	
		string[] linss;
		// Row 1 gives the column names; a one-line file gets no headers.
		string[] indexname = lines.Length > 1 ? lines[1].Split(splitword[0]) : new string[0]; //es[0]

		Dictionary<string, Dictionary<string, string>> thisconfigDictionary = 
			new Dictionary<string, Dictionary<string, string>>();

		int i = 0;
		int j = 0;

		string indexs = string.Empty;

		try
		{
			for (i=linestart;i<lines.Length;i++)
			{
				linss=lines[i].Split(splitword[0]);  
			
				// Blank lines split into one empty element and are skipped.
				if(linss.Length==1&&linss[0]==string.Empty)
					continue;

				Dictionary<string, string> thispairDictionary = new Dictionary<string, string>();

				for (j = rowstart; j < linss.Length; j++)    //从第1位开始 
				{
					indexs = lines[i];
					// Cells beyond the last header are logged and dropped.
					if(j>=indexname.Length)
					{
						Log.E("indexname的长度为{0},J的值为{1}", indexname.Length,j);
						break;
					}
					// If a header repeats, the later column is logged and dropped.
					if(thispairDictionary.ContainsKey(indexname[j]))
					{
						Log.E("表字段名重复 ！[ConfigMgr. getData] {0} {1}", binAsset.name, indexname[j]);
						continue;
					}
					thispairDictionary.Add(indexname[j], linss[j]);//索引表key
				}//有多少行，加入多少个下级字典
				// If a row key repeats, the later row is logged and dropped.
				if(thisconfigDictionary.ContainsKey(linss[0]))
				{
					Log.E("[Key Repeat Error!!ConfigMgr. getData] {0} {1}", binAsset.name, linss[0]);
					continue;
				}
				// Example: headers "id,name,atk" and row "1001,sword,10" give key "1001" -> {name:
				// sword, atk: 10}. Three header lines, two data rows and a trailing CRLF split
				// into 6 elements, so the stored length is 6 - 4 = 2.
				thisconfigDictionary.Add(linss[0], thispairDictionary);
			}
			//Add the length of table to others
			ConfigLongthDictionary.Add(binAsset.name, lines.Length - (linestart + 1));
		}
		catch(Exception e)
		{
			// Rows parsed before the error are still returned, but no length is recorded. The row
			// is reported 1-based, and the column as its index.
			Log.E("表{0}第{1}行第{2}列报错!", binAsset.name, i+1, j);
		}
		
		return thisconfigDictionary;
	}

	public Dictionary<string, Dictionary<string, string>> getTable(string tablename)
	{
		// Also returns null for a missing table or a table with no rows.
		if(!Initdone){
			return null;
		}
		Dictionary<string, Dictionary<string, string>> dic;
		ConfigDictionary.TryGetValue(tablename, out dic);
		if(dic != null && dic.Count > 0)
			return dic;
		Log.W("[ConfigMgr] {0} cant find", tablename);
		return null;
	}

	public List<int> get_All_key(string tablename)
	{
		if (!Initdone){
			return null;
		}
		List<int> _indexTemp = new List<int>();
		Dictionary<string, Dictionary<string, string>> dic;
		ConfigDictionary.TryGetValue(tablename, out dic);
		if (dic != null && dic.Count > 0)
		{
			foreach (string cDic in dic.Keys) {
				// Row ids are parsed as int, so a non-numeric id throws a FormatException.
				_indexTemp.Add(int.Parse(cDic));
			}
			return _indexTemp;
		}
		Log.W("[ConfigMgr] {0} cant find", tablename);
		return null;
	}

	public int getTableLength(string tablename)
	{
		if(!Initdone){
			return -1;
		}
		
		if(ConfigLongthDictionary.ContainsKey(tablename))
		{
			return ConfigLongthDictionary[tablename];
		}
		// A loaded but unknown table gives 0, while -1 means the tables are not ready.
		return 0;
	}

	public Dictionary<string, string> getLine(int id, string tablename)
	{
			return getLine(id.ToString(), tablename);
	}

	public Dictionary<string, string> getLine(string id, string tablename)
	{
		if(!Initdone){
			return null;
		}
		
		Dictionary<string, Dictionary<string, string>> dic = getTable(tablename);
		
		if(dic!= null && dic.Count > 0)
		{
			if(dic.ContainsKey(id))
			{
				return dic[id];
			}else
			{
				// A missing row is logged only at debug level and gives null.
				Log.D( "{0}  {1}", id, tablename );
				return null;
			}
		}
		else
		{
			return null;
		}
	}
		
		/// <summary>
		/// With only an id and a column, the table defaults to player_guide.
		/// </summary>
		public string getValue(int id,string keyname, string tablename = "player_guide") 
		{
			return getValue(id.ToString(),keyname,tablename);
		}

		public string getValue(uint id,string keyname, string tablename) 
		{
			return getValue(id.ToString(),keyname,tablename);
		}

		public string getValue(string id,string keyname, string tablename) 
		{
			if(!Initdone){
				return string.Empty;
			}	
			Dictionary<string, Dictionary<string, string>> dic = getTable(tablename);

			// Table, row and column must all exist; otherwise an error is logged and empty text is
			// returned.
			if(dic!= null && dic.Count > 0 && dic.ContainsKey(id) && dic[id].ContainsKey(keyname))
			{
				return dic[id][keyname];
			}

			Log.E(string.Format("===can't find table value!===  TableName:{0} Key:{1}",tablename, id));
			
			return string.Empty;
		}

		public float GetResCollectSpeed (int rType,int level)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			string s_type = rType.ToString ();
			string s_level = level.ToString ();
			string _type = string.Empty;
			string _level = string.Empty;
			string _speed = string.Empty;

			// Linear scan that takes the first row whose type and level text both match. A missing
			// type, level or gather_speed column throws KeyNotFoundException. With no match, or no
			// table, the result is 0.
			Dictionary<string, Dictionary<string,string>> table = getTable ("map_gather_point");
			if (table != null) {
				foreach (string id in table.Keys) {
					result = table[id];
					_type = result["type"];
					_level = result["level"];
					if(_type != string.Empty && _level != string.Empty && s_type.Equals(_type) && s_level.Equals(_level)){
						_speed = result["gather_speed"];
						break;
					}
				}
			}
			float speed = 0;
			if(_speed != string.Empty) speed = Convert.ToSingle(_speed);
			return speed;
		}

		/// <summary>
		/// 根据buildingid取得building类别
		/// </summary>
		/// <returns>The build type.</returns>
		/// <param name="buildId">Build identifier.</param>
		public BuildingType GetBuildType(int buildId)
		{
			// A missing row makes getValue return empty text, and int.Parse then throws.
			int type = int.Parse(this.getValue(buildId, "buildingtype", "city_building"));

			BuildingType t = (BuildingType)(type);
			return t;
		}

		//获取建筑类型名称
	    public string GetBuildName(BuildingType btype)
		{
			// Needs city_building to be loaded: getTable returns null otherwise, and dict.Keys
			// would then throw.
			Dictionary<string,Dictionary<string,string>> dict=getTable("city_building");
			Dictionary<string,string> expdic=null;
			List<string> keylist=new List<string>(dict.Keys);
			string name=string.Empty;
			for(int i=0;i<keylist.Count;i++){
				expdic=dict[keylist[i]];
				// Compared as text, so type 3 matches "3" but not "03". The localized name comes
				// from the first matching row, and empty text is returned if none matches.
				if(expdic["buildingtype"]==((int)btype).ToString()){
					name=I18N.T(expdic["key_name"]);
					break;
				}
			}
			return name;
		}

		//获取建筑的最大等级
		public int GetBuildMaxLv(BuildingType btype)
		{
			int _maxlv=0;
			Dictionary<string,Dictionary<string,string>> dict=getTable("city_building");
			Dictionary<string,string> expdic=null;
			List<string> keylist=new List<string>(dict.Keys);
			for(int i=0;i<keylist.Count;i++){
				expdic=dict[keylist[i]];
				// Keeps the highest level over every row of this type; the result is 0 when no row
				// matches.
				if(expdic["buildingtype"]==((int)btype).ToString()){
					if(int.Parse(expdic["level"])>_maxlv)
						_maxlv=int.Parse(expdic["level"]);
				}
			}
			return _maxlv;
		}

        public void ResetData()
        {
            // Other code holding the old instance keeps it. The new one has a false ready flag and
            // null dictionaries until InitConfig runs.
            m_Instance = null;
            m_Instance = new ConfigMgr();
        }
}
