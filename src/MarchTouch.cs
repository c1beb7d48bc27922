using UnityEngine;

/// <summary>
/// Click target of a march's army model (child "MarchCollider" of the model named by march id):
/// opens the march touch panel for that march.
/// </summary>
public class MarchTouch : MonoBehaviour
{
    public void OnClickGameObject()
    {
        uint marchId;
        Transform army = transform.parent != null ? transform.parent : transform;
        if (!uint.TryParse(army.name, out marchId)) return;
        UIMgr.Instance.Open(EUIPage.UI_MarchTouchPanel, marchId);
    }

    void OnClick()
    {
        OnClickGameObject();
    }
}
