using UnityEngine;

/// <summary>Keeps its object at target's position (plus offset) each frame; destroys itself when the target is gone.</summary>
public class Follow_Targert : MonoBehaviour
{
    public Transform target;
    public Vector3 offset = Vector3.zero;

    void LateUpdate()
    {
        if (target == null)
        {
            Destroy(gameObject);
            return;
        }
        transform.position = target.position + offset;
    }
}
