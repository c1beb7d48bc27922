/*
 * Places a world-space label above the parent of a given object and writes a level into it, plus a
 * name for castles. Both init methods set the same fixed height, tilt and scale before looking up
 * their child labels, so either can be called on a freshly created label.
 */
using UnityEngine;

public class MCastleLableItem: MonoBehaviour {
    UILabel m_lv;
    UILabel m_Name;

    readonly string UIAssetName = "xxx";

    public void InitCastle(string name,int lv, GameObject go)
    {
        // Only the parent's x and z are used, and the height is pinned to a constant, so every
        // label sits at one level.
        transform.position = new Vector3(go.transform.parent.position.x, 1.6936624f, go.transform.parent.position.z);
        transform.localRotation = Quaternion.Euler(80, 0, 0);
        transform.localScale = new Vector3(15, 15, 1);
        m_lv = transform.FindChild("Lv").GetComponent<UILabel>();
        m_Name = transform.FindChild("LName").GetComponent<UILabel>();
        m_lv.text = lv.ToString();
        m_Name.text = name;
     
    }

    public void InitNongTian(int lv,GameObject go)
    {
        transform.position = new Vector3(go.transform.parent.position.x, 1.6936624f, go.transform.parent.position.z);
        transform.localRotation = Quaternion.Euler(80, 0, 0);
        transform.localScale = new Vector3(15, 15, 1);
        m_lv = transform.FindChild("Lv").GetComponent<UILabel>();
        m_lv.text = lv.ToString();
    }
}
