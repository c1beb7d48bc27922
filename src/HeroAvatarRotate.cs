/*
 * Lets the player spin the hero model by dragging across its collider, and opens the model-change
 * page on a tap that lands on that collider. Each frame handles rotation first. It then compares
 * any button release with the press position stored on an earlier button-down frame.
 */
using UnityEngine;

public class HeroAvatarRotate : MonoBehaviour
{ 
    /// 旋转速度值
    float speed = 100f;
    //旋转值储存
    private float y;

    bool clicked = false;

    private Vector3 MouseDownPos;

    void Awake()
    {
        // Every click on this object logs its name at error level.
        UIEventListener.Get(gameObject).onClick += delegate(GameObject go)
        {
            Debug.LogError(go.name);
        };
    }
    /// <summary>
    /// True only while the mouse button is held, at least one touch exists and the first touch is
    /// moving, so a stationary finger does not rotate the model.
    /// </summary>
    public static bool TouchIng()
    {
        if (Input.GetMouseButton(0) && Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                return true;
            }

        }
        return false;
    }

    static UIEventListener.VoidDelegate sv;


    void Update()
    {
        #region 旋转
        if (TouchIng())
        {
            Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.name == "modelCollider")
                {
                    // The rotation is horizontal pointer movement scaled by frame time. For
                    // example, an axis value of 2 at 0.02 s with speed 100 gives 4, which turns
                    // the model 4 degrees the opposite way around Y.
                    y = Input.GetAxis("Mouse X") * Time.deltaTime * speed;
                    //围绕Y轴旋转
                    transform.Rotate(new Vector3(0, -y, 0));
                }
            }
        }
        #endregion
        #region 换装
        if (Input.GetMouseButtonUp(0))
        {
            var ray = GameMgr.Instance.m_mainUICamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.name == "modelCollider")
                {
                    if (GuideMgr.Instance.IsGuideing)
                    {
                        return;
                    }
                    if (GuideMgr.Instance.IsGuideing && GuideMgr.Instance.IsMaskCenter)
                    {
                        return;
                    }
                    // A release more than TouchOffset pixels from the press counts as a drag, not
                    // a tap, so rotating the model does not open the change page.
                    if (Vector3.Distance(Input.mousePosition, MouseDownPos) > UIMgr.Instance.TouchOffset)
                    {
                        return;
                    }
                    Utils.SetCameraVisible(false);
                    UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
                    UIMgr.Instance.Open(EUIPage.UI_Change_Hero_Model, null);
                }
            }
        }
        // This is stored after the release check, so that check always reads a position recorded
        // on an earlier frame.
        if (Input.GetMouseButtonDown(0))
        {
            MouseDownPos = Input.mousePosition;
        }
        #endregion
    }
}
