/*
 * Renders one row of a block list for a player or an alliance and drives its shield button. The
 * caller fills the public fields first, because setShow reads name, tag and blockType, and the
 * button handlers send optType, blockType and _id. SetSelf, SetShielEvent and SetCancelShielEvent
 * each put the button into a different state, and the last one called decides what a click does.
 */
using UnityEngine;
using proto.new_message;

public class Shield_Item : MonoBehaviour
{
    public string league_tag = string.Empty;
    public string m_name = string.Empty;
    public GameObject Icon;
    public UILabel IDLable;
    public UILabel Info;
    public GameObject ShieldButton;
    public ulong _id = 0;
    public int optType = 0;
    public int blockType = 0;
    public bool IsShielState = false;
    /// <summary>
    /// Shows the shield label but disables both the button and its collider, so the row cannot be
    /// clicked at all.
    /// </summary>
    public void SetSelf()
    {
        ShieldButton.GetComponent<UIButton>().isEnabled = false;
        ShieldButton.transform.collider.enabled = false;
        UILabel label = ShieldButton.transform.Find("Lbl-shield").GetComponent<UILabel>();
        label.text = I18N.T("union_133");
    }

    public void SetShielEvent()
    {
        // When the target is already shielded, the button stays disabled and shows the shielded
        // label; otherwise it is enabled and wired to send the request.
        if (IsShielState)
        {
            ShieldButton.GetComponent<UIButton>().isEnabled = false;
            ShieldButton.transform.collider.enabled = false;
            UILabel label = ShieldButton.transform.Find("Lbl-shield").GetComponent<UILabel>();
            label.text = I18N.T("union_134");
            
        }
        else
        {
            ShieldButton.GetComponent<UIButton>().isEnabled = true;
            ShieldButton.transform.collider.enabled = true;
            UILabel label = ShieldButton.transform.Find("Lbl-shield").GetComponent<UILabel>();
            label.text = I18N.T("union_133");
            // Assigning onClick with "=" replaces any earlier handler, so calling this again never
            // stacks duplicate requests.
            UIEventListener.Get(ShieldButton).onClick = ShieldButtonFunc;
        }
    }
	
	public void SetCancelShielEvent()
	{
		ShieldButton.GetComponent<UISprite>().spriteName = "Btn_Green_1";
		UILabel label = ShieldButton.transform.Find("Lbl-shield").GetComponent<UILabel>();
		label.text = I18N.T("union_138");
		// This rewires the same button to the cancel handler, replacing a shield handler set
		// earlier.
		UIEventListener.Get(ShieldButton).onClick = CancelShieldButtonFunc;
	}
	
	private void CancelShieldButtonFunc(GameObject ob)
	{
        // The button stays enabled after the request, and optType and blockType are passed exactly
        // as the caller set them.
        NetMgr.Instance.UINetAlliaceMsg.c2s_block_player_or_league_request(this.optType,this.blockType, _id);
    }
	
    private void ShieldButtonFunc(GameObject ob)
    {
        // The button is disabled before the request goes out, so a second click cannot send it
        // again, and the label switches to the shielded text.
        ShieldButton.GetComponent<UIButton>().isEnabled = false;
        ShieldButton.transform.collider.enabled = false;
        UILabel label = ShieldButton.transform.Find("Lbl-shield").GetComponent<UILabel>();
        label.text = I18N.T("union_134");
        NetMgr.Instance.UINetAlliaceMsg.c2s_block_player_or_league_request(this.optType,this.blockType, _id);
    }

    public void setShow(string m_Info)
    {
		string str =string.Empty;
        // Any blockType other than 1 or 2 leaves IDLable unchanged and sets Info to an empty
        // string.
        if (blockType == 1)
        {
            IDLable.text = m_name.ToString();
            str = string.Format(I18N.T("player_info_2"), m_Info);
        }
        if (blockType == 2)
        {
            // For example, tag "ABC" and name "Foo" give "[ABC]Foo".
            string temp = string.Format("{0}{1}{2}{3}","[", league_tag, "]",m_name);
            IDLable.text = temp.ToString();
            str = string.Format(I18N.T("alliance_11"), m_Info);
        }
        Info.text = str;
    }
}
