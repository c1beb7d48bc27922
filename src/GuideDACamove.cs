/*
 * Runs a scripted camera sweep. Inst waits 2.5 seconds, then records the camera's start position
 * and disables CameraDrag. From then on, each frame swings the camera around that point, with x
 * following a sine and z a cosine, on radii that grow toward 10 and 25. Counted from that
 * recording, timed calls show the guide root at 5 s, stop the sweep and restore dragging at 6 s,
 * and close the mask at 8 s.
 */
using UnityEngine;

public class GuideDACamove : MonoBehaviour
{
    const float maxValue = 20;

    const float x_max = 10;

    const float z_max = 25;

    float Save_axis_Y;

    float Save_axis_X;
    float move_axis_X;

    float Save_axis_Z;
    float move_axis_Z;

    bool isMove;

    float x_value;
    float z_value;

    float speed = 0.6f;

    float sprrd_2 = 10;

    public void Inst()
    {
        Invoke("Inve", 2.5f);
    }
    private void Inve()
    {
        Save_axis_Y = this.gameObject.transform.localPosition.y;
        Save_axis_X = this.gameObject.transform.localPosition.x;
        move_axis_X = this.gameObject.transform.localPosition.x;
        Save_axis_Z = this.gameObject.transform.localPosition.z;
        move_axis_Z = this.gameObject.transform.localPosition.z;

        this.gameObject.GetComponent<CameraDrag>().enabled = false;
        isMove = true;
        Invoke("openCloud", 5);
        Invoke("CloseMove", 6);

        Invoke("closeCloud", 8);

    }

    void Update()
    {
        if (isMove)
        {
            // Both radii grow at 10 per second, so x reaches its cap after 1 s and z after 2.5 s.
            x_value += Time.deltaTime * sprrd_2;
            z_value += Time.deltaTime * sprrd_2;

            if (x_value >= x_max)
            { x_value = x_max; }
            if (z_value >= z_max)
            { z_value = z_max; }

            move_axis_X = move_axis_X + Time.deltaTime*speed;


            move_axis_Z = move_axis_Z + Time.deltaTime * speed;


            this.gameObject.transform.localPosition =
            new Vector3(Save_axis_X + x_value * Mathf.Sin(move_axis_X), Save_axis_Y, Save_axis_Z+z_value* Mathf.Cos(move_axis_Z));
        }
    }


    void openCloud()
    {
        GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);
    }

    void CloseMove()
    {
        isMove = false;
        this.gameObject.GetComponent<CameraDrag>().enabled = true;
        // Raising RemoveALL makes GuideDramaAmendMgr destroy its spawned armies and change the
        // scene.
        EventSysteam.RaiseRemoveALL();
    }

    void closeCloud()
    {
        GuideDramaAmendMgr.Instance.CloseMask();
    }
}
