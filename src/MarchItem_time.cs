using UnityEngine;

/// <summary>
/// Holds no state or logic; only the empty Unity hooks.
/// </summary>
public class MarchItem_time : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
