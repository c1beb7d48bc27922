/*
 * Settings panel with five on/off switches: music, effect sound, task tips, auto translate and
 * auto follow. fillContent reads the labels, icons and defaults from the player_set table, and the
 * saved state from DataMgr.RoleConfigStr: five 0/1 digits in the order of the ID constants. Each
 * switch change rewrites its digit in values. Music and sound changes also take effect at once
 * through the audio manager and PlayerPrefs. The return button sends the full string to the server
 * and closes the panel, and a successful reply stores the string again.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISysteamSet : UIBase
{
	/// <summary>
	/// The ids are also player_set row ids, and id - 1 is the position in values and in the config
	/// string.
	/// </summary>
	public const int IDMusic = 1;
	public const int IDSound = 2;
	public const int IDTaskTip = 3;
	public const int IDAutoTranslate = 4;
	public const int IDAutoFollow = 5;
	private UILabel TopTitle;
	private GameObject Btn_return;
	private mSwitchButton SwitchPanel_voiceM;
	private mSwitchButton SwitchPanel_voiceE;


	///////////////////
	private UISprite sprMusic;
	private UISprite sprSound;
	private mSwitchButton btnMusic;
	private mSwitchButton btnSound;
	private mSwitchButton btnTaskTip;
	private mSwitchButton btnAutoTrans;
	private mSwitchButton btnAutoFollow;
	private UILabel lblMusic;
	private UILabel lblSound;
	private UILabel lblTaskTip;
	private UILabel lblAutoTrans;
	private UILabel lblAutoFollow;
	private UILabel titleSet;
	private UILabel titleTip;
	private UILabel titleTranslate;
	private UILabel titleFollow;

	private bool blMusic;
	private bool blSound;
	private bool blTaskTip;
	private bool blAutoTrans;
	private bool blAutoFollow;
	/// <summary>
	/// One "1" or "0" per switch, at index id - 1; filled in fillContent.
	/// </summary>
	private readonly List<string> values = new List<string>();

	#region The components

    private readonly string UIAssetName = "Personal_settingsUI";

	#endregion

	#region life cycle

	public override void Open(UIData uidata, System.Object data = null)
	{
		base.Open(uidata, data);

        // Requests the panel asset named UIAssetName from ui.ab, with onLoadRes as the callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}

	protected override void addEventListener()
	{
	}

	protected override void fillContent()
	{
		TopTitle = this.getElement<UILabel>("Top/lbl_Title");
		TopTitle.text = I18N.T ("player_set_name_6");
		Btn_return = getChild("Top/Btn_Return").gameObject;
		UIEventListener.Get(Btn_return).onClick = Btn_returnFunc;


		#region//勾选声音
		string configStr = DataMgr.Instance.RoleConfigStr;
		Debug.LogError(configStr);

        // Rows "1" to "5" must exist with the columns icon, key_name, key_type_name and initial.
        // Before the config tables are loaded, getTable returns null and the indexing below
        // throws.
        Dictionary<string, Dictionary<string, string>> settext = ConfigMgr.Instance.getTable("player_set");

		sprMusic = this.getElement<UISprite>("Item1/Item1/Icon");
		sprSound = this.getElement<UISprite>("Item1/Item2/Icon");
		lblMusic = this.getElement<UILabel>("Item1/Item1/lbl_Exp");
		lblSound = this.getElement<UILabel>("Item1/Item2/lbl_Exp");
		lblTaskTip = this.getElement<UILabel>("Item2/Item3/lbl_Exp");
		lblAutoTrans = this.getElement<UILabel>("Item3/Item3/lbl_Exp");
		lblAutoFollow = this.getElement<UILabel>("Item4/Item3/lbl_Exp");



		titleSet = this.getElement<UILabel>("Item1/Titel_bg/Label");
		titleTip = this.getElement<UILabel>("Item2/Titel_bg/Label");
		titleTranslate = this.getElement<UILabel>("Item3/Titel_bg/Label");
		titleFollow = this.getElement<UILabel>("Item4/Titel_bg/Label");

		btnMusic = this.getElement<mSwitchButton>("Item1/Item1/SwitchBtn");
		btnSound = this.getElement<mSwitchButton>("Item1/Item2/SwitchBtn");
		btnTaskTip = this.getElement<mSwitchButton>("Item2/Item3/SwitchBtn");
		btnAutoTrans = this.getElement<mSwitchButton>("Item3/Item3/SwitchBtn");
		btnAutoFollow = this.getElement<mSwitchButton>("Item4/Item3/SwitchBtn");



		sprMusic.spriteName = settext[IDMusic.ToString()]["icon"];
		sprSound.spriteName = settext[IDSound.ToString()]["icon"];

		lblMusic.text = I18N.T (settext[IDMusic.ToString()]["key_name"]);
		lblSound.text = I18N.T (settext[IDSound.ToString()]["key_name"]);
		lblTaskTip.text = I18N.T (settext[IDTaskTip.ToString()]["key_name"]);
		lblAutoTrans.text = I18N.T (settext[IDAutoTranslate.ToString()]["key_name"]);
		lblAutoFollow.text = I18N.T (settext[IDAutoFollow.ToString()]["key_name"]);

		// There are only four section titles: music and sound share the title from row 1.
		titleSet.text = I18N.T (settext[IDMusic.ToString()]["key_type_name"]);
		titleTip.text = I18N.T (settext[IDTaskTip.ToString()]["key_type_name"]);
		titleTranslate.text = I18N.T (settext[IDAutoTranslate.ToString()]["key_type_name"]);
		titleFollow.text = I18N.T (settext[IDAutoFollow.ToString()]["key_type_name"]);




		// Needs exactly five characters; any nonzero digit means on. Example: "10110" gives music
		// on, sound off, task tip on, translate on, follow off. A non-digit character makes
		// int.Parse throw.
		if (configStr.Length == 5)
		{
			blMusic = int.Parse(configStr[0].ToString()) == 0 ? false : true;
			blSound = int.Parse(configStr[1].ToString()) == 0 ? false : true;
			blTaskTip = int.Parse(configStr[2].ToString()) == 0 ? false : true;
			blAutoTrans = int.Parse(configStr[3].ToString()) == 0 ? false : true;
			blAutoFollow = int.Parse(configStr[4].ToString()) == 0 ? false : true;
		}
		//第一次登陆,默认选项
		else
		{
			// An initial value of 2 means off, and any other number means on.
			blMusic = (int.Parse(settext[IDMusic.ToString()]["initial"]) == 2) ? false : true;
			blSound = (int.Parse(settext[IDSound.ToString()]["initial"]) == 2) ? false : true;
			blTaskTip = (int.Parse(settext[IDTaskTip.ToString()]["initial"]) == 2) ? false : true;
			blAutoTrans = (int.Parse(settext[IDAutoTranslate.ToString()]["initial"]) == 2) ? false : true;
			blAutoFollow = (int.Parse(settext[IDAutoFollow.ToString()]["initial"]) == 2) ? false : true;
		}
		// The order must match the ID constants, because OnClickSwitchBtn writes values[id - 1].
		values.Add(blMusic ? "1" : "0");
		values.Add(blSound ? "1" : "0");
		values.Add(blTaskTip ? "1" : "0");
		values.Add(blAutoTrans ? "1" : "0");
		values.Add(blAutoFollow ? "1" : "0");

		// The initial states are set before the onSwich handlers below are attached.
		btnMusic.value = blMusic;
		btnSound.value = blSound;
		btnTaskTip.value = blTaskTip;
		btnAutoTrans.value = blAutoTrans;
		btnAutoFollow.value = blAutoFollow;

		// NGUI EventDelegate binds to the method by name. parameters[0] receives the id and
		// parameters[1] the switch, so renaming OnClickSwitchBtn or changing its parameters breaks
		// the binding.
		EventDelegate musicP = new EventDelegate(this, "OnClickSwitchBtn");
		musicP.parameters[0] = new EventDelegate.Parameter(IDMusic);
		musicP.parameters[1] = new EventDelegate.Parameter(btnMusic);	
		btnMusic.onSwich.Add(musicP);

		EventDelegate SoundP = new EventDelegate(this, "OnClickSwitchBtn");
		SoundP.parameters[0] = new EventDelegate.Parameter(IDSound);
		SoundP.parameters[1] = new EventDelegate.Parameter(btnSound);	
		btnSound.onSwich.Add(SoundP);

		EventDelegate TaskTipP = new EventDelegate(this, "OnClickSwitchBtn");
		TaskTipP.parameters[0] = new EventDelegate.Parameter(IDTaskTip);
		TaskTipP.parameters[1] = new EventDelegate.Parameter(btnTaskTip);	
		btnTaskTip.onSwich.Add(TaskTipP);

		EventDelegate AutoTransP = new EventDelegate(this, "OnClickSwitchBtn");
		AutoTransP.parameters[0] = new EventDelegate.Parameter(IDAutoTranslate);
		AutoTransP.parameters[1] = new EventDelegate.Parameter(btnAutoTrans);	
		btnAutoTrans.onSwich.Add(AutoTransP);

		EventDelegate AutoFollowP = new EventDelegate(this, "OnClickSwitchBtn");
		AutoFollowP.parameters[0] = new EventDelegate.Parameter(IDAutoFollow);
		AutoFollowP.parameters[1] = new EventDelegate.Parameter(btnAutoFollow);	
		btnAutoFollow.onSwich.Add(AutoFollowP);

		// Stores the normalized string, so on first login the table defaults become the saved
		// local state.
		DataMgr.Instance.RoleConfigStr = GetConfigString();
		#endregion
	}

	private string GetConfigString()
	{
		return string.Join(string.Empty, values.ToArray());
	}

	private void OnClickSwitchBtn(int id, object bar)
	{
		bool value = (bar as mSwitchButton).value;
		// Example: turning sound off with "11111" stored makes values "10111".
		values[id - 1] = value ? "1" : "0";

		//MainMusic
		if (id == 1)
		{
			// RoleConfigStr is updated first so that GetConfig reads the new music flag.
			DataMgr.Instance.RoleConfigStr = GetConfigString();
            bool music = DataMgr.Instance.GetConfig(RoleConfigType.Music);
			if (music)
			{
				// PlayerPrefs uses 1 for on and 2 for off, the same coding as the initial column.
				PlayerPrefs.SetInt("Voice_M_str",1);
                GameMgr.Instance.mAudioMgr.SetCanPlayBgMusic(true);
                //cur_scene
                if(SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
                {
                    Log.D("OnClickSwitchBtn city_BGMusic");
                    GameMgr.Instance.mAudioMgr.PlayBGMusic("city_BGMusic");
                }
                else if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
                {
                    Log.D("OnClickSwitchBtn Kingdom_BGMusic");
                    GameMgr.Instance.mAudioMgr.PlayBGMusic("Kingdom_BGMusic");

                }
                else if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance)
                {
                    Log.D("OnClickSwitchBtn city_BGMusic");
                    GameMgr.Instance.mAudioMgr.PlayBGMusic("city_BGMusic");
                }
			}
			else
			{
				PlayerPrefs.SetInt("Voice_M_str",2);
				GameMgr.Instance.mAudioMgr.SetCanPlayBgMusic(false);
			}


		}
		//Effects sound
		else if (id == 2)
		{
			// Ids 3 to 5 only change values and are sent when the return button is pressed.
			DataMgr.Instance.RoleConfigStr = GetConfigString();
            bool ret = DataMgr.Instance.GetConfig(RoleConfigType.Sound);
			Debug.LogError(ret);
			if (ret)
			{
				PlayerPrefs.SetInt("Voice_E_str",1);
				GameMgr.Instance.mAudioMgr.SetCanPlayEffectSound(true);
			}
			else
			{
				PlayerPrefs.SetInt("Voice_E_str",2);
				GameMgr.Instance.mAudioMgr.SetCanPlayEffectSound(false);
			}
		}
	}

	private void OnSetOptionsResponse(byte[] msg)
	{
        proto.new_message.s2c_set_config_response rsp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_set_config_response>(msg);
        // error_code 0 means the server accepted the config.
        if (rsp.error_code == 0)
        {
            // Stores the current values, which may include changes made after the request was
            // sent.
            DataMgr.Instance.RoleConfigStr = GetConfigString();
            Debug.LogError("设置成功");
        }
        else
        {
            Debug.LogError("设置失败");
        }
        
	}

	protected override void handleLanguage()
	{
	}
	protected override void removeEventListener()
	{
	}

	protected override void afterFillContent()
	{
	}

	public override void Dispose()
	{
		TopTitle = null;
		Btn_return = null;
		SwitchPanel_voiceM = null;
		SwitchPanel_voiceE = null;

		base.Dispose();
	}

	#endregion


	#region event 

	private void Btn_returnFunc(GameObject ob)
	{
		// Sends the digits as a role_cfg config under message id 2664. The panel closes without
		// waiting, and OnSetOptionsResponse runs when the reply arrives.
		string configStr = GetConfigString();
		Debug.LogError(configStr);

        proto.new_message.c2s_set_config_request req = new proto.new_message.c2s_set_config_request();
        req.type = "role_cfg";
        req.config = configStr;
        byte[] arryMsg = Serialize.GetProtocolBuffer<proto.new_message.c2s_set_config_request>(req);
        NetMgr.Instance.SendMessageToGameSvr(2664,arryMsg,OnSetOptionsResponse);

		Close();
	}
	#endregion
}
