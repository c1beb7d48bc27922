/*
 * Drives one row of the reserve service list. Start sets the consumption title and wires the
 * Btn_fire child of Line2 to open the firing popup, passing this component as the page data.
 */
using UnityEngine;
using proto.new_message;

public class reserveService_Item : MonoBehaviour
{
    public UISprite Icon;

    public UILabel ForceTypeName;
    public UILabel DefTypeTitle;
    public UILabel consumeTitle;
    public UILabel CountLable;
    public UILabel consumeShow;
    public UILabel reserveServiceShow;
    public GameObject Line1;
    public GameObject Line2;
    internal army_num_info Info;

    private Transform btnFire;

    void Start()
    {
        consumeTitle.text = I18N.T("resources_info_3");
        // Line2 must have a child named Btn_fire, or the next line fails on null.
        btnFire = Line2.transform.FindChild("Btn_fire");
        UIEventListener.Get(btnFire.gameObject).onClick = ClickFire;
    }

    private void ClickFire(GameObject go)
    {
        UIMgr.Instance.Open(EUIPage.UI_Firing_Troops_POP, this);
    }

    void Update()
    {
    }

    
}
