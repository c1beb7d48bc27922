using UnityEngine;

public class GuideCheckbox : MonoBehaviour
{
    public GameObject Collider;
    public UISprite mark;
    void Awake()
    {
        // The tick follows the stored flag at Awake.
        mark.gameObject.SetActive(GuideMgr.ISOpenGuide);
        UIEventListener.Get(this.Collider).onClick = this.ColliderFunc;
    }

    void ColliderFunc(GameObject ob)
    {
        GuideMgr.ISOpenGuide = !GuideMgr.ISOpenGuide;
        // The tick follows the flag on every click.
        mark.gameObject.SetActive(GuideMgr.ISOpenGuide);
    }
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = npcFUNC;
    }

    void npcFUNC(GameObject OB)
    {
        Debug.LogError("npcFUNC!");
    }
    void Update()
    {

    }
}
