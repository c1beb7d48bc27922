// The push notices page (EUIPage.UI_Push_Message, the More menu's push entry): the project's own missing page.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 推送设置: one switch per push_messages row, in the list of its SystemItem; a switch is on unless
/// push_cfg holds "1" for the row's key (DataMgr.GetPushConfig). The switches go to the server as
/// push_cfg, with set_config (2664), when the page is left through its return button.
/// </summary>
public class UIPushMessage : UIBase
{
    private readonly string UIAssetName = "Push_MessageUI";

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        getElement<UILabel>("Top/lbl_Title").text = I18N.T("city_interior_name_push_messages");
        UIEventListener.Get(getChild("Top/Btn_Return").gameObject).onClick = Btn_returnFunc;

        // The notice texts in the device's language, as JPushBinding sends them.
        SystemLanguage s = Application.systemLanguage;
        string lan = s == SystemLanguage.Chinese || s == SystemLanguage.ChineseSimplified || s == SystemLanguage.ChineseTraditional ? "Language_3" : "Language_2";
        SystemItem list = getElement<SystemItem>("ScrollView/Item");
        Dictionary<string, Dictionary<string, string>> table = ConfigMgr.Instance.getTable("push_messages");
        foreach (string key in table.Keys)
        {
            GameObject row = list.AddSubItem(table[key][lan], DataMgr.Instance.GetPushConfig((PushMessageType)int.Parse(key)));
            row.name = key;
            mSwitchButton sw = row.transform.FindChild("SwitchBtn").GetComponent<mSwitchButton>();
            EventDelegate ed = new EventDelegate(this, "OnClickSwitchBtn");
            ed.parameters[0] = new EventDelegate.Parameter(key);
            ed.parameters[1] = new EventDelegate.Parameter(sw);
            sw.onSwich.Add(ed);
        }
        list.Reposition();
    }

    private void OnClickSwitchBtn(string key, object bar)
    {
        DataMgr.Instance.PushConfigStr[key] = (bar as mSwitchButton).value ? "0" : "1";
    }

    private void Btn_returnFunc(GameObject ob)
    {
        proto.new_message.c2s_set_config_request req = new proto.new_message.c2s_set_config_request();
        req.type = "push_cfg";
        req.config = DataMgr.Instance.PushConfigStr.ToJson();
        byte[] arryMsg = Serialize.GetProtocolBuffer<proto.new_message.c2s_set_config_request>(req);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_set_config_request, arryMsg, OnSetOptionsResponse);
        Close();
    }

    private void OnSetOptionsResponse(byte[] msg)
    {
        proto.new_message.s2c_set_config_response rsp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_set_config_response>(msg);
        if (rsp.error_code != 0)
        {
            Log.W("UIPushMessage push_cfg not saved, error {0}", rsp.error_code);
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
}
