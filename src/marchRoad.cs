/*
 * Draws a straight march road between start and target markers and moves a troop marker along it
 * once per second. SetRoadPath places the markers, rotates the road and sizes it to their
 * distance, and sets a speed so the trip takes the given seconds. StartMove runs a coroutine that
 * tweens the troop one step per second until it lands on the target. BackWards turns the path
 * around so the troop heads to the old start from where it stands.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class marchRoad : MonoBehaviour {

    public GameObject start;
    public GameObject target;
    public GameObject road;
    public GameObject troop;
    public int marchID;

    /// <summary>
    /// Distance per one-second step, road width divided by seconds.
    /// </summary>
    public float Speed = 0;

    /// <summary>
    /// Z rotation in degrees applied to the road.
    /// </summary>
    private float Anger = 0 ;

    bool Ismoving = false;

    int Seconds = 0;

    int PassSed = 0;

    void PathView()
    {
        start.transform.LookAt(target.transform, Vector3.right);

        Anger = CalculateAngle(start.transform, target.transform);

        road.transform.localRotation = Quaternion.Euler(0, 0, Anger);
        road.GetComponent<UIWidget>().width = (int)Vector3.Distance(start.transform.localPosition, target.transform.localPosition);

    }

    public void SetRoadPath(Vector3 fromPos,Vector3 toPos,int seconds,int marchID)
    {
        this.marchID = marchID;

        start.transform.localPosition = fromPos;
        target.transform.localPosition = toPos;
        Seconds = seconds;

        Anger = CalculateAngle(start.transform, target.transform);

        road.transform.localPosition = start.transform.localPosition;
        road.transform.localRotation = Quaternion.Euler(0, 0, Anger);

        road.GetComponent<UIWidget>().width = (int)Vector3.Distance(start.transform.localPosition, target.transform.localPosition);

        // The float cast keeps the fraction: width 100 over 30 seconds gives 3.33, not 3. Zero
        // seconds gives an infinite speed.
        Speed = (float)road.GetComponent<UIWidget>().width / Seconds;

        troop.transform.localPosition = start.transform.localPosition;
    }

    public void StartMove()
    {
        Ismoving = true;

        PassSed = 0;

        StartCoroutine(TroopMove());
    }

    public void BackWards()
    {
        target.transform.localPosition = start.transform.localPosition;
        // target must take the old start before start is overwritten with the troop position.
        // Speed is not recomputed, so the old one is reused.
        start.transform.localPosition = troop.transform.localPosition;

        Anger = CalculateAngle(start.transform, target.transform);

        road.transform.localPosition = start.transform.localPosition;
        road.transform.localRotation = Quaternion.Euler(0, 0, Anger);

        road.GetComponent<UIWidget>().width = (int)Vector3.Distance(start.transform.localPosition, target.transform.localPosition);

        troop.transform.localPosition = start.transform.localPosition;
    }

    IEnumerator TroopMove() {

        while (Ismoving) {

            {

                PassSed += 1;

                // Each tick tweens the troop for one second towards a point at most Speed closer,
                // so the last step stops exactly on the target.
                DOTween.To(() => troop.transform.localPosition, x => troop.transform.localPosition = x, Vector3.MoveTowards(troop.transform.localPosition, target.transform.localPosition, Speed), 1.0f).SetEase(Ease.Linear);
            
            }

            // This check runs right after the tween starts, so it sees where the troop stood
            // before this tick's move; Unity's Vector3 equality allows a small tolerance.
            if (troop.transform.localPosition == target.transform.localPosition)
            {
                Arrive();
            }
            yield return new WaitForSeconds(1.0f);
        }
    }

    float CalculateAngle(Transform start, Transform target)
    {
        float tempAngel = 0;
        
        // After LookAt the x euler angle gives the slope. Example: with x at 30 and the target to
        // the right the result is -30; with the target to the left it is -(180 - 30) = -150.
        start.transform.LookAt(target.transform, Vector3.right);

        if (start.transform.localPosition.x < target.transform.localPosition.x)
        {
            var tempRotation = start.transform.localRotation;
           
            tempAngel = -tempRotation.eulerAngles.x;
        }
        else
        {
            tempAngel = -(180 - start.transform.localRotation.eulerAngles.x);
        }

        return tempAngel;
    }

    void Arrive() {
        // Ends the while loop; the coroutine stops after its current one-second wait.
        Ismoving = false;
    }
}
