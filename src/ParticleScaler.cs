using UnityEngine;

/// <summary>Scales an effect (the object and its particle sizes) and puts it in a render queue.</summary>
public class ParticleScaler : MonoBehaviour
{
    public float Scale = 1f;

    public void Init(float scale, int renderQueue)
    {
        Scale = scale;
        transform.localScale = Vector3.one * scale;
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.startSize *= scale;
            ps.startSpeed *= scale;
        }
        transform.SetMaterialRenderQueue(renderQueue);
    }
}
