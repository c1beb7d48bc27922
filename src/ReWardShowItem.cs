/*
 * Plays a reward item's pop-up and fly-away animation, then destroys the object. Init stores the
 * path and calls Larger_item_Effect, which may start a grow from zero to full size and schedules
 * two delayed calls with Invoke. Smaller_item_Effect starts a shrink to 0.6 together with a move
 * from pos_from to pos_to. Init_Reward_item stops both and destroys the object. Update drives the
 * flagged tweens, timed from the shared start time ts.
 */
using UnityEngine;

/// <summary>
// 获得道具来自掉落后，动画逻辑
/// 小提示:模型掉落--->L形由大到小--->模型移动至物资兜
/// </summary>
public class ReWardShowItem : MonoBehaviour
{
    /// <summary>
    /// Flags read each frame by Update; each clears itself once elapsed time passes its duration.
    /// </summary>
    private bool Tween_scale = false;
    private bool Tween_pos = false;
    private Vector3 cur_Scale = Vector3.one;
    private Vector3 min_scale;
    private Vector3 max_scale;
    private Vector3 pos_from = Vector3.zero;
    private Vector3 pos_to;
    private Vector3 cur_pos;
    private float m_duration_S = 0;
    private float m_duration_P = 0;
    /// <summary>
    /// Start time shared by both tweens; Smaller_item_Effect resets it so scale and position
    /// restart together.
    /// </summary>
    private float ts;
    private bool isLocal = true;

    public void Init(bool large = true)
    {
        if (large)
        {
            transform.localScale = Vector3.zero;
        }
        Larger_item_Effect(large);
        pos_from = new Vector3(0f, 0f, 0f);
        // Positions are read only once the shrink starts, so setting them after scheduling is
        // still in time.
        pos_to = new Vector3(0, -700f, 0f);
    }


    public void Init(Vector3 posFrom, Vector3 posTo, bool large = true, bool islocal = true)
    {
        if (large)
        {
            transform.localScale = Vector3.zero;
        }
        isLocal = islocal;
        Larger_item_Effect(large);
        pos_from = posFrom;
        pos_to = posTo;
    }

    private void Larger_item_Effect(bool large = true)
    {
        if (large)
        {
            min_scale = Vector3.zero;
            max_scale = new Vector3(1f, 1f, 1f);
            m_duration_S = 0.4f;
            ts = Time.time;
            Tween_scale = true;
            // Invoke looks methods up by name, so renaming either target breaks these calls. With
            // a grow, the item holds full size from 0.4 s to 1.4 s, then shrinks and moves until
            // 1.8 s.
            Invoke("Smaller_item_Effect", 1.4f);
            Invoke("Init_Reward_item", 1.8f);
        }
        else
        {
            Invoke("Smaller_item_Effect", 0.1f);
            Invoke("Init_Reward_item", 0.6f);
        }
    }

    private void Smaller_item_Effect()
    {
        min_scale = Vector3.one;
        max_scale = new Vector3(0.6f, 0.6f, 1);
        m_duration_S = 0.3f;
        m_duration_P = 0.4f;
        ts = Time.time;
        Tween_pos = true;
        Tween_scale = true;
    }

    private void Init_Reward_item()
    {
        Tween_pos = false;
        Tween_scale = false;
        Destroy(gameObject);
    }

    void Update()
    {
        if (Tween_scale)
        {
            if ((Time.time - ts) <= m_duration_S)
            {
                // Only x and y are tweened; z keeps 1 from cur_Scale's start value. In the shrink,
                // 0.2 s in gives t ≈ 0.67 and x = Lerp(1, 0.6, 0.67) ≈ 0.73.
                cur_Scale.x = Mathf.Lerp(min_scale.x, max_scale.x, ((Time.time - ts) / m_duration_S));
                cur_Scale.y = Mathf.Lerp(min_scale.y, max_scale.y, ((Time.time - ts) / m_duration_S));
                transform.localScale = cur_Scale;
            }
            else
            {
                Tween_scale = false;
            }
        }

        if (Tween_pos)
        {
            if ((Time.time - ts) <= m_duration_P)
            {
                cur_pos.x = Mathf.Lerp(pos_from.x, pos_to.x, ((Time.time - ts) / m_duration_P));
                cur_pos.y = Mathf.Lerp(pos_from.y, pos_to.y, ((Time.time - ts) / m_duration_P));
                if (isLocal)
                {
                    transform.localPosition = cur_pos;
                }
                else
                {
                    transform.position = cur_pos;
                }
            }
            else
            {
                Tween_pos = false;
            }
        }
    }
}
