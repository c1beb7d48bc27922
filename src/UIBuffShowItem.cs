/*
 * Fills a buff row from a skill id and counts its remaining time down once per second on a slider
 * and a label. Init subtracts the time already elapsed since _runTime, then starts the repeating
 * Update_Fill. When the time reaches zero, the row stops repeating, asks its parent UIGrid to
 * reposition and destroys itself.
 */
using UnityEngine;

public class UIBuffShowItem : MonoBehaviour {

	UISprite m_spr;
    float ts = 0;
    float m_leftTime;
    float m_totalTime = 0;
    UILabel m_time = null;
	public void Init(uint id, int lefttime, int totaltime, float _runTime, bool isDeBuff)
	{
        UILabel  Lbl_name= transform.FindChild("lbl_name").GetComponent<UILabel>();
        Lbl_name.text =I18N.T( FGetTableValue.Get_magic_skill_Str(id, "key_name"));

        if (isDeBuff)
            transform.FindChild("bg_pic").GetComponent<UISprite>().spriteName = "Pro_Violet_BUFF";

        m_time = transform.FindChild("lbl_time").GetComponent<UILabel>();
        m_bar = this.GetComponent<UISlider>();

        // Example: a lefttime of 30 that started 5 s ago leaves 25 s, so the slider starts at 25 /
        // totaltime.
        m_leftTime = lefttime - (Time.time - _runTime);
        m_totalTime = totaltime;

        m_bar.value = (m_leftTime / m_totalTime);

        InvokeRepeating("Update_Fill", 1f, 1f);
	}

    //进度调
    void Update_Fill()
    {
        // A fractional remainder such as 0.5 ticks down to -0.5, and the row is removed on the
        // next tick.
        if (m_leftTime > 0)
        {
            m_leftTime -= 1;
        }
        else
        {
            CancelInvoke("Update_Fill");
            // The parent must carry a UIGrid for the remaining rows to close the gap.
            gameObject.transform.parent.GetComponent<UIGrid>().Reposition();//重新排列
            Destroy(gameObject);
        }
        m_bar.value = (m_leftTime / m_totalTime);
        UnityEngineExtends.Convert_time((int)m_leftTime, m_time);
    }

    private UISlider m_bar=null;
}
