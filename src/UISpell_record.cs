/*
 * Shows the spell cast record for the current castle. fillContent binds the title, header labels
 * and a row template, then sends a Get_Magic_Record request. RespMagicRecord stores the returned
 * list in data and clones up to 25 rows into the grid. When the grid has a UIWrapContent, it
 * refills rows through GenRecord by index. An empty list, or a response for another castle, opens
 * the empty-state page with key buff_9. MagicRecordData is a plain field holder that this page
 * does not use.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using proto.new_message;

public class UISpell_record : UIBase
{
    #region Field

	//左上角返回按钮
	private Transform btnReturn;
	//Title
	private UILabel lblTitle;

	private UILabel lblNick;
	private UILabel lblMagicName;
	private UILabel lblReleaseTime;

	private Transform prefab;
	private UILabel lblItemName;
	private UILabel lblItemMagicName;
	private UILabel lblItemLv;
	private UILabel lblItemTime;

	private UIGrid grid;
	private UIWrapContent content;

	/// <summary>
	/// Filled by RespMagicRecord; GenRecord indexes into it, so it must be set before any row is
	/// built.
	/// </summary>
	private List<MagicRecordInfo> data;
	#endregion

    #region Private method

    private readonly string UIAssetName = "Spell_recordUI";

    #endregion

    public UISpell_record()
    {
    }

	#region override
    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {  
        // Closes any open empty-state page before building the list.
        if (UIMgr.Instance.GetPage(EUIPage.UI_Empty) != null)
        {
            UIMgr.Instance.Close(EUIPage.UI_Empty);
        }

		Transform Title = getChild("Title");
		btnReturn = getChild(Title, "btn_Close");
		lblTitle = getElement<UILabel>(Title, "lbl_Title");

		Transform titleInfo = getChild("Item_Title");
		lblNick = getElement<UILabel>(titleInfo, "lbl_name");
		lblMagicName = getElement<UILabel>(titleInfo, "lbl_magic");
		lblReleaseTime = getElement<UILabel>(titleInfo, "lbl_time");

		prefab = getChild("Item_info");
		lblItemName = getElement<UILabel>(prefab,"Lbl_name");
		lblItemMagicName = getElement<UILabel>(prefab,"Lbl_magicname");
		lblItemLv = getElement<UILabel>(prefab,"Lbl_LV");
		lblItemTime = getElement<UILabel>(prefab,"Lbl_time");

		grid = getElement<UIGrid>("Drag_panel/Panel/grid");
		content = grid.GetComponent<UIWrapContent>();

		UIEventListener.Get (btnReturn.gameObject).onClick = CloseWindow;

		ReqMagicRecord();
    }

	private void CloseWindow(GameObject go)
	{
		// On close, raises the buff list update so other views refresh.
		if (UIMgr.Instance.GetPage(EUIPage.UI_Empty) != null)
		{
			UIMgr.Instance.Close(EUIPage.UI_Empty);
		}
		EventSysteam.RaiseUpdateBuffList ();
		Close ();
	}

    protected override void handleLanguage()
    {
		// Uses the labels that fillContent binds.
		lblTitle.text = I18N.T("buff_5");
		lblNick.text = I18N.T("buff_6");
		lblMagicName.text = I18N.T("buff_7");
		lblReleaseTime.text = I18N.T("buff_8");
    }
    protected override void removeEventListener()
    {
    }
    protected override void afterFillContent()
    {
    }
    #endregion

    #region UI function

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

	/// <summary>
	/// 请求技能记录
	/// </summary>
	private void ReqMagicRecord()
	{
		c2s_Get_Magic_Record_Request requet = new c2s_Get_Magic_Record_Request ();
		// The response goes to RespMagicRecord and is accepted only if it carries this same castle
		// id.
		requet.castle_id = DataMgr.CCastleGuid;
		byte[] temp = Serialize.GetProtocolBuffer<c2s_Get_Magic_Record_Request> (requet);
		NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_Get_Magic_Record_Request, temp, RespMagicRecord);
	}

	/// <summary>
	/// 接收技能记录回应
	/// </summary>
	/// <param name="msg">Message.</param>
	private void RespMagicRecord(byte[] msg)
	{
		s2c_Get_Magic_Record_Response res = Serialize.Gamelogic_Deserialize<s2c_Get_Magic_Record_Response> (msg);
		if (res.castle_id == DataMgr.CCastleGuid) {
			data = res.record_list;
			if (data != null && data.Count > 0) {
				// Only the first 25 records get their own row object; for example, 40 records
				// create 25 rows, and the wrap content receives maxIndex 40.
				int count = 25;
				for (int i = 0; i < data.Count && i < count; i++) {
					GameObject obj = Instantiate(prefab.gameObject) as GameObject;
					if(obj==null) return;
					UIUsefulTool.SetGridChild(obj, grid.transform, true);
					GenRecord (obj, i);
				}
				grid.Reposition ();
				if (content) {
					content.onInitializeItem = (GameObject o, int index, int lastIndex)=>{
						// The index given here may be negative, so its absolute value is used as
						// the list position.
						GenRecord(o, Mathf.Abs(index));
					};
					content.itemSize = 11;
					content.cellHeight = Mathf.RoundToInt(grid.cellHeight);
					content.maxIndex = data.Count;
					content.ReStart();
				}
			} else {
				UIMgr.Instance.Close (EUIPage.UI_Empty);
				DataMgr.Instance.whetherOpenSpacePage (0, "buff_9",true, -50f);
			}
		} else {
			UIMgr.Instance.Close (EUIPage.UI_Empty);
			DataMgr.Instance.whetherOpenSpacePage (0, "buff_9",true, -50f);
		}
	}

	private void GenRecord(GameObject go, int i)
	{
		go.name = i.ToString();
		MagicRecordInfo recordInfo = data[i];
		// Maps magic_id through the magic_exp table to a skill id; the skill's magic_skill type
		// picks the NGUI color tag, with unknown types using the type-1 tag.
		string id = ConfigMgr.Instance.getValue (recordInfo.magic_id, "tpye", "magic_exp");
		string type = ConfigMgr.Instance.getValue(id, "type", "magic_skill");
		// A non-empty league tag is shown in parentheses before the role name.
		getElement<UILabel>(go.transform, "Lbl_name").text = (!string.IsNullOrEmpty (recordInfo.league_tag) ? "("+recordInfo.league_tag+")" : "") + recordInfo.role_name;
		string color = "[0a28b6]";
		switch (type) {
		case "1":
			color = "[0a28b6]";
			break;
		case "2":
			color = "[e032ff]";
			break;
		case "3":
			color = "[ffff00]";
			break;
		default:
			color = "[0a28b6]";
			break;

		}
		id = ConfigMgr.Instance.getValue(id,"key_name","magic_skill");
		// Each color tag is closed by [-] so the color stays within this text.
		getElement<UILabel>(go.transform, "Lbl_magicname").text = color + I18N.T (id)+ "[-]";
		getElement<UILabel>(go.transform, "Lbl_LV").text = color + "Lv " + ConfigMgr.Instance.getValue(recordInfo.magic_id, "lv", "magic_exp") + "[-]";
		// The magic_time value goes through its string form into DateTimeUtil and is shown as
		// month/day and 24-hour time.
		getElement<UILabel>(go.transform, "Lbl_time").text = DateTimeUtil.GetTime(recordInfo.magic_time.ToString()).ToString("MM/dd HH:mm:ss");
	}
    #endregion
}

public class MagicRecordData
{
	public string Leaguage;
	public string Nick;
	public uint MagicId;
	public uint Level;
	public long Time;
}
