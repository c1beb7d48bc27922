/*
 * Draws a march route as a two-point line whose texture scrolls along it. StartWalk sets the ends,
 * tiling and scroll speed, and Update scrolls the texture every frame. Setting isDes destroys the
 * object after 0.2 s.
 */
using UnityEngine;
using System.Collections;

public class WalkRoad : MonoBehaviour {

    public LineRenderer line;

    float pointspeed = 0;
    public float Walkspeed;

    bool isInit = false;
    public bool isDes = false;

    void Awake()
    {
    }

    void Update()
    {
        if (isInit)
        {
            walkroad();
        }

        if(isDes)
        {
            StartCoroutine(rDestroy());
        }
    }

    public void StartWalk(Vector3 _start,Vector3 _end, float _walkspeed)
    {
        SetLineLength(_start,_end);
        // Speed is doubled, and a zero or negative value becomes 1, so the texture still moves.
        Walkspeed = _walkspeed *2;
        if (Walkspeed <= 0)
            Walkspeed = 1;
        isDes = false;
        isInit = true;
    }

    void SetLine()
    {
        line = GetComponent<LineRenderer>();
    }

    void SetLineLength(Vector3 start,Vector3 end)
    {
        float Distance = Mathf.Sqrt((start.x - end.x) * (start.x - end.x) + (start.y - end.y) * (start.y - end.y) + (start.z - end.z) * (start.z - end.z));
        // One texture repeat per 3 units of length, e.g. a 30-unit line tiles it 10 times.
        Vector2 uvcoord2 = new Vector2(Distance/3.0f, 1.0f);

        line.material.SetTextureScale("_MainTex", uvcoord2);
        line.SetPosition(0, start);  //设个头
        line.SetPosition(1, end);
    }


    void walkroad()
    {
        // Lerp from p to p - Walkspeed by deltaTime equals p - Walkspeed * deltaTime, so the
        // offset falls by Walkspeed per second while deltaTime stays under 1.
        pointspeed = Mathf.Lerp(pointspeed, pointspeed - Walkspeed, Time.deltaTime);
        Vector2 uvcoord = new Vector2(pointspeed, 0);
        line.material.SetTextureOffset("_MainTex", uvcoord);
    }

    IEnumerator rDestroy()
    {
        yield return new WaitForSeconds(0.2f);
        Destroy(gameObject);
    }
}
