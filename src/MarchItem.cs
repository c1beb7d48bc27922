/*
 * Shows one row for another player's march, with its type, name, state sprite and a time bar, plus
 * info, go-to and jump buttons. SetShowInfo fills the texts and decides whether the time bar and
 * the info button appear. ShowTime and the change-time notification both give the bar its elapsed
 * time: seconds since a start time kept by ReconMgr, plus the part of the march already done when
 * the data arrived. The go-to button always closes the UI_Recon_Pasiva_Info page; the jump button
 * closes it only when it finds the marching army.
 */
using UnityEngine;
using System;

public class MarchItem : MonoBehaviour {
    public UInt32 m_CityID;
    public UInt32 MID;
    public UInt32 marchID;
    /// <summary>
    /// The notification handler reads march_id from this field, so it must be set before a
    /// notification arrives; ShowTime does not set it.
    /// </summary>
    public proto.new_message.OtherMarchInfo m_OtherMarchInfo;

    public UISprite headIcon;
    public UILabel marchType;
    public UILabel nameLable;
    public UISprite stateSp;
    public TimeBar TimeBar;
    public UILabel TimeLable;

    public UILabel timerLabel;
    public UILabel infoLabel;
    public UILabel gotoLabel;
    public UILabel jumpLabel;

    public GameObject InfoButton;
    public GameObject GotoButton;
    public GameObject JumpButton;
    public GameObject AllButtonGroup;

    public void Awake()
    {
        UIEventListener.Get(InfoButton).onClick = InfoButtonFunc;
        UIEventListener.Get(GotoButton).onClick = GotoButtonFunc;
        UIEventListener.Get(JumpButton).onClick = JumpButtonFunc;
        // Removed in OnDestroy so that a destroyed row no longer receives notifications.
        EventSysteam.Rechange_ChangeTimeNotify += Rechange_ChangeTimeNotifyFunc;

        timerLabel.text = string.Format("{0}:", I18N.T("union_battle_25"));
        infoLabel.text = I18N.T("research_21");
        gotoLabel.text = I18N.T("march_management_6");
        jumpLabel.text = I18N.T("btn_city_20");
    }

    public void OnDestroy()
    {
        EventSysteam.Rechange_ChangeTimeNotify -= Rechange_ChangeTimeNotifyFunc;
    }

    private void Rechange_ChangeTimeNotifyFunc(UInt32 maechID, UInt32 leftTime)
    {
        if (maechID == m_OtherMarchInfo.march_id)
        {
            // If no time is stored for this march, OldTime stays 0, and all of Time.time since
            // startup counts as elapsed.
            float OldTime = 0f;
            if (ReconMgr.Instance.changeTimeGroup.ContainsKey(maechID))
            {
                OldTime = ReconMgr.Instance.changeTimeGroup[maechID];
            }
            float changetime = Time.time - OldTime;
            // Example: total_time 100, leftTime 60, stored time 10 and Time.time 15 give 5 + 40 =
            // 45 seconds elapsed out of 100.
            changetime += (m_OtherMarchInfo.total_time - (long)leftTime);
            TimeBar.CreatTimeInfo(changetime, m_OtherMarchInfo.total_time, false);

        }
    }

    /// <summary>
    /// 情报按钮
    /// </summary>
    /// <param name="ob"></param>
    private void InfoButtonFunc(GameObject ob)
    {
        ReconMgr.Instance.c2s_March_Spy_Info_Request(m_CityID, m_OtherMarchInfo.march_id);
    }
    /// <summary>
    /// 追踪按钮
    /// </summary>
    /// <param name="ob"></param>
    private void GotoButtonFunc(GameObject ob)
    {
        // A marchID of 0 jumps to this city's castle position in the player's own kingdom.
        // Otherwise the jump uses the target of the matching entry in the castle's march queue.
        if (marchID == 0)
        {
            UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, DataMgr.Instance.GetCastleInfoByGuid(m_CityID).PosX, DataMgr.Instance.GetCastleInfoByGuid(m_CityID).PosY, true);
        }
        else
        {
            BarInfo m_Time = null;
            UserCastleInfo USInfo = DataMgr.Instance.GetCastleInfoByGuid(m_CityID);
            if (USInfo != null)
            {
                TimeQueueData timedata = USInfo.GetTimeQueue(TimeQueueType.March);
                UInt64[] Keys = new UInt64[timedata.UIBars.Keys.Count];
                timedata.UIBars.Keys.CopyTo(Keys, 0);
                // The loop has no break, so every bar whose marchID matches triggers a go-to.
                for (int i = 0; i < Keys.Length; i++)
                {
                    m_Time = timedata.UIBars[Keys[i]];
                    marchinfo minfo = m_Time.MarchBarInfo;
                    if (minfo.marchID == marchID)
                    {
                        UnityEngineExtends.Click_Btn_GotoTar(minfo.Kingdom_id, (int)minfo.TargetX, (int)minfo.TargetY, true);
                    }
                }
            }
        }
        // Runs whether or not a target was found, including when the castle lookup returns null.
        UIMgr.Instance.Close(EUIPage.UI_Recon_Pasiva_Info);
    }
    /// <summary>
    /// 跳转按钮
    /// </summary>
    /// <param name="ob"></param>
    private void JumpButtonFunc(GameObject ob)
    {
        // If MID has no entry, or its army has no armyWalk, nothing happens and the page stays
        // open.
        if (KindomSceneMgr.Instance.RoadArmyInfo_GO.ContainsKey(MID))//找到对应的行军士兵
        {
            if (KindomSceneMgr.Instance.RoadArmyInfo_GO[MID].armyWalk != null)//找到对应的行军士兵
            {
                // Simulates a tap on the army's MarchCollider child through its MarchTouch
                // component.
                KindomSceneMgr.Instance.RoadArmyInfo_GO[MID].armyWalk.transform.FindChild("MarchCollider").GetComponent<MarchTouch>().OnClickGameObject();
                UIMgr.Instance.Close(EUIPage.UI_Recon_Pasiva_Info);
            }
        }
    }

    /// <summary>
    /// 显示信息
    /// </summary>
    /// <param name="HeadIconStr"></param>
    /// <param name="str_marchType"></param>
    /// <param name="Strname"></param>
    public void SetShowInfo(bool IsShowTime, string HeadIconStr, string str_marchType, string Strname, string staSP, bool Istrade)
    {
        // The info button is hidden when the time bar is hidden, or when the bar is shown and
        // Istrade is true.
        if (IsShowTime) 
        {
            TimeBar.gameObject.SetActive(true);
            if (Istrade == true)
            {
                SetInfoButton();
            }
        }
        else 
        { 
            TimeBar.gameObject.SetActive(false); 
            SetInfoButton();
        }
        marchType.text = str_marchType;
        nameLable.text = Strname;
        stateSp.spriteName = staSP;
    }
    /// <summary>
    /// 显示时间
    /// </summary>
    /// <param name="m_OtherMarchInfo"></param>
    public void ShowTime(proto.new_message.OtherMarchInfo m_OtherMarchInfo)
    {
        // The parameter shadows the field, so this reads only the passed message and leaves
        // m_OtherMarchInfo unchanged. It reads the start time from GetTimeByMarchID, while the
        // notification handler uses changeTimeGroup.
        if (ReconMgr.Instance.GetTimeByMarchID.ContainsKey(m_OtherMarchInfo.march_id))
        {
            float OldTime = ReconMgr.Instance.GetTimeByMarchID[m_OtherMarchInfo.march_id];
            float changetime = Time.time - OldTime;
            changetime += (m_OtherMarchInfo.total_time - m_OtherMarchInfo.left_time);
            TimeBar.CreatTimeInfo(changetime, m_OtherMarchInfo.total_time, false);
        }
        else
        {
            // With no recorded start time the bar is left as it was.
            Debug.LogError("No find this Key+" + m_OtherMarchInfo.march_id);
        }
    }

    public void UpdateTime()
    {

    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void SetInfoButton()
    {
        InfoButton.SetActive(false);
        // Keeps the current y, sets x to -75 and z to 0 once the info button is hidden.
        AllButtonGroup.transform.localPosition = new Vector3(-75f, AllButtonGroup.transform.localPosition.y, 0f);
    }
}
