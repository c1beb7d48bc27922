/*
 * When clicked, hides every active child panel by zeroing its alpha and deactivating it, then
 * deactivates itself. Start and Update are empty.
 */
using UnityEngine;

public class TouchPanle : MonoBehaviour {


    void Start()
    {
    }

    void Update()
    {

    }

    void OnClick()
    {
        
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeInHierarchy)
            {
                // Each active child must carry a UIPanel, as its alpha is set without a check.
                transform.GetChild(i).GetComponent<UIPanel>().alpha = 0f;
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        gameObject.SetActive(false);
    }
}
