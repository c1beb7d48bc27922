using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the army model of a march on the kingdom map from Resources "march/ModelGroupIsGo" (the
/// prefab the guide drama uses too), and names the effect the model groups load.
/// </summary>
public class MarchMgr : MonoBehaviour
{
    public static MarchMgr Instance;

    public string ModelPath = "march/";
    public string ModelName = "ModelGroupIsGo";
    /// <summary>Resources folder and name of the fire effect a group leaves at its attack target.</summary>
    public string EffectPath = "march/";
    public string EffectName_a = "FX_AttackFire";

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The model group for info under root, facing from source to target; null when the march
    /// carries no troops or the prefab is missing.
    /// </summary>
    public GameObject CreatModelGroup(marchinfo info, Vector3 source, Vector3 target, Transform root, List<Army_Info> armies)
    {
        if (armies == null || armies.Count == 0) return null;
        GameObject prefab = Resources.Load(ModelPath + ModelName) as GameObject;
        if (prefab == null) return null;
        GameObject group = Instantiate(prefab) as GameObject;
        group.transform.parent = root;
        group.transform.localScale = Vector3.one;
        group.transform.position = source;
        Vector3 dir = target - source;
        dir.y = 0;
        if (dir.sqrMagnitude > 0.0001f) group.transform.rotation = Quaternion.LookRotation(dir);
        TemplargeModelGroup models = group.GetComponent<TemplargeModelGroup>();
        if (models != null)
        {
            models.AttackTarget = target;
            models.my_minfo = info;
        }
        return group;
    }
}
