using UnityEngine;

/// <summary>Destroys its object seconds after Init (notices, map effects).</summary>
public class Delete_GameObj0 : MonoBehaviour
{
    public void Init(float seconds)
    {
        CancelInvoke("DestroySelf");
        Invoke("DestroySelf", Mathf.Max(0f, seconds));
    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }
}
