using UnityEngine;

/// <summary>
/// The mountains of a kingdom map block. Init records the land offset the block is laid out with
/// and gathers the block's mesh renderers (the engine batches them; nothing is merged by hand).
/// </summary>
public class combineMesh : MonoBehaviour
{
    public float Offset;
    public MeshRenderer[] Meshes = new MeshRenderer[0];

    public void Init(float offset)
    {
        Offset = offset;
        Meshes = GetComponentsInChildren<MeshRenderer>(true);
    }
}
