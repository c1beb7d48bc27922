/*
 * Plain holder pairing a level number with a tip text string.
 */
using UnityEngine;

public class Tween_Circle : MonoBehaviour
{
    private float Idealxraw=0;//(x轴上的增量)
    private float Idealyraw=0;//(y轴上的增量)
    private float xraw = 0;
    private float yraw = 0;
    private float smoothOrbitSpeed = 4.0f;
    private void OnEnable()
    {
        FingerGestures.OnFingerDragMove += new FingerGestures.FingerDragMoveEventHandler(FingerGestures_OnDragMovecard);

    }
    private void OnDisable()
    {
        FingerGestures.OnFingerDragMove -= new FingerGestures.FingerDragMoveEventHandler(FingerGestures_OnDragMovecard);
    }
    private void FingerGestures_OnDragMovecard(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        // Axes are crossed: a vertical drag tilts around x and a horizontal drag tilts around y
        // (negated in LateUpdate). The target keeps the last delta until another drag event
        // arrives.
        Idealxraw = delta.y;
        Idealyraw = delta.x;
    }
    void LateUpdate()
    {
        //卡牌转操作
        xraw = Mathf.Lerp(xraw, Idealxraw, Time.deltaTime * smoothOrbitSpeed);
        yraw = Mathf.Lerp(yraw, Idealyraw, Time.deltaTime * smoothOrbitSpeed);
        // With a Time.deltaTime of 0.02 and speed 4, each frame closes 8% of the remaining gap to
        // the target angle.
        transform.localRotation = Quaternion.Euler(xraw, -yraw, 0);
    }
    public void reset_GO()
    {
        Idealxraw = 0;
        Idealyraw = 0;
        xraw = 0;
        yraw = 0;
        this.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }

    public void Reset_Des()
    {
        iTween t = this.transform.GetComponent<iTween>();
        if (null != t)
        {
            Destroy(t);
        }
        this.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }
}
