/*
 * Opens the reserve service page when a press that starts on this object ends over an object named
 * flagPoint in the city scene. OnMouseDown sets Istouch. OnMouseDrag clears it as soon as the
 * pointer's ray hits nothing or hits another object. OnMouseUp acts only if Istouch is still set
 * and the final ray hits flagPoint.
 */
using UnityEngine;

public class flagPointTouch : MonoBehaviour {
    private bool Istouch;

	public  void OnMouseDown()
    {
       
        Istouch = true;
    }

    public void OnMouseDrag()
    {
        if(Istouch == false)
        {
            return;
        }
        Ray ray = GameMgr.Instance.m_mainCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitinfo;
        bool rethit = Physics.Raycast(ray, out hitinfo);
        if (rethit)
        {

            if (hitinfo.collider.gameObject.name != "flagPoint")
            {
                Istouch = false;
            }
        }
        else
        {
            Istouch = false;
        }
    }

    public void OnMouseUp()
    {
        if (Istouch == false)
        {
            return;
        }
        Ray ray = GameMgr.Instance.m_mainCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitinfo;
        bool rethit = Physics.Raycast(ray, out hitinfo);
        if ((rethit) && (hitinfo.collider.gameObject.name == "flagPoint") )
        {
            // Also requires NGUI's hovered object to be the UI camera's own object. The state
            // reset runs before the request so the response can mark the cities that are calling
            // up.
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && (UICamera.hoveredObject == UICamera.mainCamera.gameObject))
            {
                UIMgr.Instance.Open(EUIPage.UI_ReserveService, null);
                reserveServiceMgr.Instance.SetCallupingState();
                reserveServiceMgr.Instance.s2c_get_ReserveService_request();
            }
        }
        
    }
}
