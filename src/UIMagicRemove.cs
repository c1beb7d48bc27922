/*
 * A confirmation dialog for deleting one MagicCard, which is passed as the open data. InitFields
 * names the card in the prompt, builds a smaller preview of it in the card grid, and wires the
 * background and Back button to close the dialog and the Delete button to send a delete request
 * with the card id.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMagicRemove : UIBase
{
    private readonly string UIAssetName = "MagicRemoveUI";
    private MagicCard m_info;
    public UIMagicRemove()
    {

    }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    protected override void addEventListener()
    {
    }
    protected override void fillContent()
    {
        // m_Data must be a MagicCard; any other type gives null here, and InitFields then reads
        // m_info.id.
        m_info = m_Data as MagicCard;
        InitFields();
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
        base.Dispose();
    }
    //-------------------------------------
    private void InitFields()
    {
	    getChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("magic_name_12");
        getChild("lbl_Des0").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_13"), I18N.T(FGetTableValue.Get_magic_skill_Str(m_info.id, "key_name")));
        // The warning phrase gets its own NGUI colour tags and is placed inside the description,
        // which is wrapped in a second colour, so it shows in a different colour from the text
        // around it.
        string red = string.Format("[FF3A66]{0}[-]", I18N.T("magic_name_15"));
        string _desT = string.Format(I18N.T("magic_name_14"), red);
        getChild("lbl_Des1").GetComponent<UILabel>().text = string.Format("[DCB291]{0}[-]", _desT);
        setButtonClickEvent(getChild("bg0").GetComponent<UIButton>(), this, "OnClosePanel");
        setButtonClickEvent(getChild("Btn_Back").GetComponent<UIButton>(), this, "OnClosePanel");
        getChild("Btn_Back/lbl_btn").GetComponent<UILabel>().text = I18N.T("magic_name_17");
        setButtonClickEvent(getChild("Btn_Delete").GetComponent<UIButton>(), this, "On_Delete");
        getChild("Btn_Delete/lbl_btn").GetComponent<UILabel>().text = I18N.T("magic_name_16");
        // Copies the shared card prefab at this dialog's position and fills it from the card.
        // Removing its BoxCollider means the preview takes no NGUI clicks, and it is then put into
        // the grid at scale 0.32.
        GameObject card = Instantiate(KindomSceneMgr.Instance.mCardsItem, transform.position, transform.rotation) as GameObject;
        card.AddComponent<UICardsItem>().Init(m_info);
        Destroy(card.GetComponent<BoxCollider>());
        UIUsefulTool.SetGridChild(card, getChild("cardgrid"),0.32f, true);
    }

    private void On_Delete(GameObject go)
    {
        // Sends only the delete request for this card id; nothing here closes the dialog or
        // changes local data.
        NetMgr.Instance.UINetMagicMsg.Send_Delete_Card_From_Ready_Request(m_info.id);
    }
    //-------------------------------------
    private void OnClosePanel(GameObject go)
    {
        Close();
    }
}
