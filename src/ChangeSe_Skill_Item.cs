/*
 * Raises the skill-change item-selected event with skillID whenever this object is clicked; Awake
 * registers the click handler.
 */
using UnityEngine;

public class ChangeSe_Skill_item : MonoBehaviour {

    public int skillID;
    public UISprite Icon;
    public UISprite Hight;
    public UISprite CurSkillState;
	void Awake () {
        UIEventListener.Get(gameObject).onClick = ItemOnClick;
	}

    void ItemOnClick(GameObject ob)
    {
        EventSysteam.RaiseskillChange_ItemSele(skillID);
    }
	void Start () {
	
	}
    void Update()
    { }
}
