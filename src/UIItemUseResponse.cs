using UnityEngine;

public class UIItemUseResponse : MonoBehaviour {

    void Awake() {
        // A click anywhere on this object hides the reward panel. UIItemMain activates it again
        // for the next use.
        UIEventListener.Get(this.gameObject).onClick = CloseFunc;
    }

    void CloseFunc(GameObject ob)
    {
        gameObject.SetActive(false);
    }
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
