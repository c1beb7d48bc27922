/*
 * Stacks elements vertically, each placed below the previous one by that element's NextElemePosY.
 */
using UnityEngine;
using System.Collections.Generic;

public class AsUIWidget : MonoBehaviour
{
    public List<AsUIEleme> Elemegroup = new List<AsUIEleme>();
    public float FristTab_Y = 0;
    float CurrentPosY = 0;
    public  void Updata_ElemePos()
    {
        for (int i = 0; i < Elemegroup.Count; i++)
        {
            if (i == 0)
                CurrentPosY = FristTab_Y;
            else
                CurrentPosY -= Elemegroup[i - 1].NextElemePosY;
            Elemegroup[i].transform.localPosition = new Vector3(0, CurrentPosY, 0);

        }
    }

}
