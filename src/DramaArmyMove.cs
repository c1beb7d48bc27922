/*
 * While IsMove is set, each frame slides this object's local position toward one of three fixed
 * points picked by direction, at 22 units per second.
 */
using UnityEngine;

public class DramaArmyMove : MonoBehaviour
{
    public int direction;
    public bool IsMove;
    float speed = 22;
    Vector3 left_target = new Vector3(20, 0, -25);
    Vector3 right_target = new Vector3(-20, 0, -25);
    Vector3 button_target = new Vector3(0, 0, 35);
    void Update()
    {
        if (IsMove)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, getdirection(direction), Time.deltaTime * speed);
        }
    }

    Vector3 getdirection(int m_direction)
    {
        Vector3 target_vec = new Vector3();
        if (m_direction == 1)
        { return left_target; }
        else if (m_direction == 2)
        { return right_target; }
        else if (m_direction == 3)
        { return button_target; }

        // Any direction other than 1, 2 or 3 gives the zero vector.
        return target_vec;
    }
}
