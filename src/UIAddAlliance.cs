/*
 * Makes its object a click target that opens the join-alliance popup. On Awake it moves the parent
 * to z 500, shrinks itself to 0.3 scale and widens the collider to 500 by 500 by 25 in local
 * units.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class UIAddAlliance : MonoBehaviour
{
    public UIAddAlliance()
    {

    }

    static private UIEventListener.VoidDelegate onClick;
    void Awake()
    {
        Vector3 pos = transform.parent.localPosition;
        transform.parent.localPosition = new Vector3(pos.x, pos.y, 500);
        transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        BoxCollider collider = GetComponent<BoxCollider>();
        if (collider != null)
        {
            collider.size = new Vector3(500, 500, 25);
        }

        UIEventListener.Get(gameObject).onClick += delegate(GameObject go)
        {
            // The entry point is stored before Open, so it is already set when the page opens.
            DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.MainMenu;
            UIMgr.Instance.Open(EUIPage.UI_Join_Alliance_Pop, null);
        };
    }
}
