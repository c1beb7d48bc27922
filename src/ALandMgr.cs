/*
 * Turns a tap on an alliance-castle building into opening the touch panel for it. OnMouseDown
 * stores the pointer position and OnMouseUp compares against it, so a drag is ignored and a tap
 * while the panel is open only closes it. The building id is parsed from this GameObject's name
 * and its level is looked up in the player's own castle build dictionary.
 */
using UnityEngine;
using proto.new_message;

public class ALandMgr : MonoBehaviour
{
    public int m_LandId = 0;
    public int m_BuildId = 0;
    public int m_BuildLv = 0;
    public int m_LandName = 0;

    Vector3 MouseDownPos;//记录鼠标按下时的位置

    void OnMouseDown()
    {
        MouseDownPos = Input.mousePosition;
    }

    void OnMouseUp()
    {
        if (Vector3.Distance(Input.mousePosition, MouseDownPos) > UIMgr.Instance.TouchOffset) //判断偏移量
            return;
        if (UIMgr.Instance.isTouchPanelOpen)
        {
            UIMgr.Instance.CloseUITouchPanel();
        }
        else
        {
            // Opens only when the hovered object is the main camera's own GameObject, and not
            // while the UI camera is changing.
            if (null != UICamera.hoveredObject && UICamera.hoveredObject == UICamera.mainCamera.gameObject)
            {
                if(!UIMgr.Instance.UICamera_is_changing){
                if(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == (int)m_eZone_Status.eZoneStatus_Occupy 
                    && DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle != null){
                        GridInfo land = new GridInfo();
                        CityBuildInfo cityBuild = new CityBuildInfo();

                        // The object's name must be a plain integer, or int.Parse throws; the same
                        // number serves as both land id and build id.
                        cityBuild.LandID = int.Parse(this.name);
                        cityBuild.BuildID = int.Parse(this.name);
                        if(DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic != null && DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic.ContainsKey((uint)cityBuild.BuildID)){
                            cityBuild.BuildLv = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[(uint)cityBuild.BuildID];
                            
                            land.obj = this.gameObject;
                            land.Build = cityBuild;
                            UIMgr.Instance.Open(EUIPage.UI_TouchPanel, land);
                        }
                    }
                }
            }
        }
    }
}
