using UnityEngine;

/// <summary>One soldier model of a big army group: its slot, the point it fights at, and its animation speed.</summary>
public class AloneModel : MonoBehaviour
{
    public Transform MyFightPos;
    public int PosIndex;
    public float AttackSpeed = 1f;

    /// <summary>Plays this model's animations at speed (the group shares one random factor).</summary>
    public void SetAttackSpeed(float speed)
    {
        AttackSpeed = speed;
        foreach (Animator animator in GetComponentsInChildren<Animator>(true)) animator.speed = speed;
    }
}
