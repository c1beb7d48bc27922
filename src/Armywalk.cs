/*
 * Steers this unit through armygather's shared waypoint list while IsShow is set, advancing Index
 * each time a point is reached. After the last point it raises the walk-complete event, but only
 * for the walker whose p_walkID is the last PosStart index and whose sequence and army type were
 * assigned, then destroys itself.
 */
using UnityEngine;
using System;
using proto.new_message;

public class Armywalk : MonoBehaviour {

    int walkID  ;
    public int p_walkID
    {
        get
        {
            return walkID;
        }
        set
        {
            walkID = value;
        }
    }

    public int Index;
    public int MyWalkSeQ = -1;
    public int ArmyType = -1;
    public float speed = 6.0f;//移动速度
    public bool IsShow = false;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        if (IsShow && Index < armygather.Instance.TargetPosGroup.Count)
        {
            // At speed 6 and a 0.02 s frame, each call moves at most 0.12 units toward the current
            // point.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, armygather.Instance.TargetPosGroup[Index].localPosition, Time.deltaTime * speed);

            //改变朝向
            transform.LookAt(armygather.Instance.TargetPosGroup[Index].position);
            float distance = Vector3.Distance(armygather.Instance.TargetPosGroup[Index].localPosition, transform.localPosition);
            //确定接近下一个点
            if (distance < 0.3) { Index = Index + 1; }

            if (Index == armygather.Instance.TargetPosGroup.Count)
            {
                if (p_walkID == armygather.Instance.PosStart.Count - 1 && MyWalkSeQ != -1 && ArmyType != -1)
                { EventSysteam.Raise_ArmywalkComplate(MyWalkSeQ, ArmyType); }
                IsShow = false;
                GameObject.Destroy(this.gameObject);
            }
        }

    }
}
